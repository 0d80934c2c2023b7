// The example host's scenes, built in code: each makes the objects, names, tags, components and
// inspector values that the game's scripts look up, and nothing else. No art: sprite names only.
using System;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.Register("MainMenu", MainMenuScene);
		Engine.Register("LoadSeason", LoadSeasonScene);
		Engine.Register("LoadLevel", LoadLevelScene);
		Engine.Register("GamePlay", GamePlayScene);
		Engine.Register("HightScore", HightScoreScene);
		var names = new cls_public();
		var buttonScenes = new[]
		{
			(names.Sc_main, "btn_medium btn_hard btn_setting btn_highscore"),
			(names.Sc_setting, "btn_music btn_mainmenu btn_play"),
			(names.Sc_game_play, "btn_music btn_pause btn_resume btn_replay btn_menu"),
			(names.Sc_level_up, "btn_mainmenu btn_next btn_replay"),
			(names.Sc_game_over, "btn_save btn_clear btn_replay"),
			(names.Sc_high_score, "btn_loadmore btn_back btn_exit"),
			(names.Sc_your_score, "btn_yes"),
		};
		foreach (var (scene, buttons) in buttonScenes) Engine.Register(scene, () => ButtonScene(scene, buttons.Split(' ')));
	}

	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		if (parent) go.transform.parent = parent.transform;
		return go;
	}

	static T Make<T>(string name, GameObject parent = null, string tag = "Untagged") where T : Component, new()
	{
		return Make(name, parent, tag).AddComponent<T>();
	}

	/// <summary>A button wired to a method, as NGUI's inspector wires it.</summary>
	static void Button(string name, GameObject parent, Action onClick)
	{
		Make<UIButton>(name, parent).onClick = onClick;
	}

	static void MainMenuScene()
	{
		Make<MainMenu>("Background").backgroundTextture = new Texture { name = "menu_background" };
		GameObject music = Engine.Prefab("Music");
		music.tag = "music";
		music.AddComponent<Music>();
		Make<Cls_Move>("Move")._music = music;
		GameObject panel = Make<UIPanel>("UI Root", null, "panel").gameObject;
		Make<Btn_Menu_Clicked>("playBtn", panel);
		Make<Btn_Menu_Clicked>("hightScoreBtn", panel);
		Make<UIToggle>("musicBtn", panel).gameObject.AddComponent<Btn_Menu_Clicked>();
		Make<Resize>("Anchor");
	}

	static void LoadSeasonScene()
	{
		Make<Move_Season>("btn_prev");
		Make<Move_Season>("btn_next");
		Make<UIButton>("btn_season").gameObject.AddComponent<Btn_BackLoadlevel_Clicked>();
		Make<UILabel>("lbl_season");
		Make<Btn_BackLoadlevel_Clicked>("btn_back_season");
		Make<Btn_Back_Season>("Back");
	}

	/// <summary>Three boxes of 16 level buttons; every button's Move_Level holds all 48 labels.</summary>
	static void LoadLevelScene()
	{
		var boxes = new GameObject[3];
		for (int k = 0; k < 3; k++)
		{
			boxes[k] = Make("Level_box" + (k + 1));
			boxes[k].transform.position = new Vector3(480 * k, 0);
			Make("Sprite_" + (k + 1)).transform.position = new Vector3(50 * k - 50, -300);
		}
		Make<UISprite>("Sprite_page").transform.position = new Vector3(-50, -300);
		var labels = new UILabel[48];
		var buttons = new GameObject[48];
		for (int i = 0; i < 48; i++)
		{
			buttons[i] = Make<UIButton>("btn_" + (i + 1), boxes[i / 16]).gameObject;
			labels[i] = Make<UILabel>("lbl_" + (i + 1), buttons[i]);
		}
		foreach (GameObject button in buttons)
		{
			Move_Level level = button.AddComponent<Move_Level>();
			for (int i = 0; i < 48; i++) typeof(Move_Level).GetField("lbl_lv" + (i + 1)).SetValue(level, labels[i]);
		}
		Make<Btn_BackLoadlevel_Clicked>("btn_back_level");
		Make<Btn_Back_Level>("Back");
	}

	static void GamePlayScene()
	{
		GameObject bg = Make<UISprite>("Bg").gameObject;
		GamePlay play = bg.AddComponent<GamePlay>();
		play.prefab = Engine.Prefab("tile");
		play.prefab.AddComponent<UISprite>();
		play.prefab.AddComponent<Item_Controller>();
		play.hint = Engine.Prefab("hint");
		play.hint.AddComponent<UISprite>().spriteName = "arrow";
		play.effect = Engine.Prefab("effect");
		play.effect.AddComponent<UISprite>().spriteName = "effect";
		play.bg = bg;
		play.bg_top = Make<UISprite>("bg_top", bg).gameObject;
		play.lbl_move = Make<UILabel>("lbl_move", bg).gameObject;
		play.lbl_hint = Make<UILabel>("lbl_hint", bg).gameObject;
		play.lbl_level = Make<UILabel>("lbl_level", bg).gameObject;
		UIGrid grid = Make<UIGrid>("Grid", bg);
		grid.maxPerLine = 7;
		grid.cellWidth = grid.cellHeight = 92;
		play.Grid = grid.gameObject;
		play._clip = new AudioClip { name = "clear" };
		play.winSound = new AudioClip { name = "win" };
		play.loseSound = new AudioClip { name = "lose" };
		play.pannel_complete = Panel("pannel_complete");
		play.pannel_score = Panel("pannel_score");
		Make<UILabel>("lbl_score", play.pannel_score, "score_lbl_score");
		Make<UILabel>("lbl_bestscore", play.pannel_score, "score_lbl_bestscore");
		Button("btn_hint", bg, play.OnClick);
		Button("btn_replay_win", play.pannel_complete, play.OnClick_Replay_Win);
		Button("btn_next", play.pannel_complete, play.OnClick_Next);
		Button("btn_menu", play.pannel_complete, play.OnClick_Menu);
		Button("btn_replay_lose", play.pannel_score, play.OnClick_Replay_Lose);
		Button("btn_save", play.pannel_score, play.OnClick_Save_Apend);
	}

	/// <summary>Parked off screen until iTween moves it to the origin.</summary>
	static GameObject Panel(string name)
	{
		GameObject panel = Make<UIPanel>(name).gameObject;
		panel.transform.position = new Vector3(0, 2000);
		return panel;
	}

	static void HightScoreScene()
	{
		HighScoreList();
		Make<Btn_HightScore_Clicked>("btn_back").transform.localPosition = new Vector3(-180, 360);
		Make<btn_loadmore>("btn_loadmore");
	}

	/// <summary>The list of top players: a scroll view whose grid gets one item of three labels a player.</summary>
	static void HighScoreList()
	{
		Make<UILabel>("lbl_loading", null, "loading");
		GameObject view = Make<UIPanel>("ScrollView", null, "scollview").gameObject;
		UIGrid grid = Make<UIGrid>("Grid", view);
		grid.maxPerLine = 1;
		grid.cellHeight = 60;
		GameObject item = Engine.Prefab("item");
		foreach (string label in new[] { "name", "score", "rank" }) Engine.Prefab(label, item).AddComponent<UILabel>();
		cls_highscore_ctrl list = view.AddComponent<cls_highscore_ctrl>();
		list._go_root_grid = grid.gameObject;
		list._go_item = item;
	}

	/// <summary>A scene of cls_buttons_ctrl's: each button has a BoxCollider and a first child holding its sprite.</summary>
	static void ButtonScene(string scene, string[] buttons)
	{
		if (scene == "setting") Make<UISlider>("slider", null, "slider_volumn");
		if (scene == "gameplay") Make("Buttons").transform.localScale = Vector3.zero;
		if (scene == "highscore") HighScoreList();
		foreach (string name in buttons)
		{
			GameObject button = Make<BoxCollider>(name).gameObject;
			UISprite sprite = Make<UISprite>(name + "_sprite", button);
			sprite.spriteName = name;
			sprite.localSize = new Vector2(160, 60);
			button.AddComponent<cls_buttons_ctrl>();
		}
	}
}
