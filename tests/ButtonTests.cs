/*
 * Exercises the button handlers of the main, setting, gameplay, levelup, gameover, yourscore and
 * highscore scenes. Each test loads a scene through the host, clicks named objects, then reads the
 * loaded scene name, PlayerPrefs, slider, sprite and transform values. Stored progress is set
 * after Play.Fresh and before the load, so the scene reads it.
 */
using UnityEngine;
using Xunit;

public class ButtonTests
{
	static void Load(string scene)
	{
		Play.Fresh();
		Play.Run("load " + scene);
	}

	[Fact]
	public void A_click_punches_the_button_and_acts_only_when_the_punch_completes()
	{
		Load("main");
		GameObject button = GameObject.Find("btn_setting");
		Assert.Equal(new Vector3(160, 60), button.GetComponent<BoxCollider>().size);
		// OnClick is sent directly, and the action waits for the punch tween: one frame later the
		// scene is still main while the scale has left one.
		button.SendMessage("OnClick");
		Engine.Frame();
		Assert.Equal("main", Play.Scene);
		Assert.NotEqual(Vector3.one, button.transform.localScale);
		// Half a second lets the punch finish, and only then does the setting scene open.
		Play.Run("wait 0.5");
		Assert.Equal("setting", Play.Scene);
	}

	[Fact]
	public void Main_buttons_store_the_difficulty_and_open_their_scenes()
	{
		Load("main");
		// A fresh load of main stores 1 as the maximum level of both difficulties; the medium key
		// has no leading underscore.
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("_level_max_hard"), PlayerPrefs.GetInt("level_max_medium")));
		Play.Run("click btn_hard");
		// _muc_do records the difficulty: 1 after btn_hard, 0 after btn_medium.
		Assert.Equal(("gameplay", 1), (Play.Scene, PlayerPrefs.GetInt("_muc_do")));
		Play.Run("load main", "click btn_medium");
		Assert.Equal(("gameplay", 0), (Play.Scene, PlayerPrefs.GetInt("_muc_do")));
		Play.Run("load main", "click btn_highscore");
		Assert.Equal("highscore", Play.Scene);
	}

	[Fact]
	public void Setting_music_turns_the_volume_slider_full_then_off()
	{
		Load("setting");
		UISlider slider = GameObject.FindWithTag("slider_volumn").GetComponent<UISlider>();
		Play.Run("click btn_music");
		Assert.Equal(1f, slider.value);
		Play.Run("click btn_music");
		Assert.Equal(0f, slider.value);
		Play.Run("click btn_play");
		Assert.Equal("gameplay", Play.Scene);
		Play.Run("load setting", "click btn_mainmenu");
		Assert.Equal("main", Play.Scene);
	}

	[Fact]
	public void Gameplay_music_gives_back_the_volume_it_had_resume_keeps_the_level_and_replay_reloads_it()
	{
		Load("gameplay");
		// A volume other than 0 or 1 shows that unmuting gives back the earlier volume, not a
		// fixed one.
		AudioListener.volume = 0.7f;
		UISprite sprite = Play.Get<UISprite>("btn_music_sprite");
		Play.Run("click btn_music");
		Assert.Equal((0f, Color.grey), (AudioListener.volume, sprite.color));
		Play.Run("click btn_music");
		Assert.Equal((0.7f, Color.white), (AudioListener.volume, sprite.color));
		Play.Run("click btn_music", "click btn_pause");
		Assert.Equal(Vector3.one, GameObject.Find("Buttons").transform.localScale);
		Play.Run("click btn_resume");
		// Resume hides the Buttons panel again at scale zero and keeps the grey muted sprite;
		// replay reloads the scene with the sprite white.
		Assert.Equal((Vector3.zero, Color.grey), (GameObject.Find("Buttons").transform.localScale, Play.Get<UISprite>("btn_music_sprite").color));
		Play.Run("click btn_pause", "click btn_replay");
		Assert.Equal(("gameplay", Vector3.zero), (Play.Scene, GameObject.Find("Buttons").transform.localScale));
		Assert.Equal(Color.white, Play.Get<UISprite>("btn_music_sprite").color);
		Play.Run("click btn_menu");
		Assert.Equal("main", Play.Scene);
	}

	[Fact]
	public void Levelup_replay_takes_back_the_level_and_the_score_of_the_difficulty()
	{
		Play.Fresh();
		PlayerPrefs.SetInt("_muc_do", 1);
		// Hard at level 5 with temp score 1200: replay steps the hard maximum back to 4 and
		// replaces the score 3000 with the temp score.
		PlayerPrefs.SetInt("_level_max_hard", 5);
		PlayerPrefs.SetInt("_temp_score_hard", 1200);
		PlayerPrefs.SetInt("_score_hard", 3000);
		Play.Run("load levelup", "click btn_replay");
		Assert.Equal(("gameplay", 4, 1200), (Play.Scene, PlayerPrefs.GetInt("_level_max_hard"), PlayerPrefs.GetInt("_score_hard")));
		PlayerPrefs.SetInt("_muc_do", 0);
		// With medium chosen, replay lowers only the medium maximum, 3 to 2, and the hard one
		// stays 4.
		PlayerPrefs.SetInt("level_max_medium", 3);
		Play.Run("load levelup", "click btn_replay");
		Assert.Equal((2, 4), (PlayerPrefs.GetInt("level_max_medium"), PlayerPrefs.GetInt("_level_max_hard")));
		Play.Run("load levelup", "click btn_next");
		Assert.Equal("gameplay", Play.Scene);
		Play.Run("load levelup", "click btn_mainmenu");
		Assert.Equal("main", Play.Scene);
	}

	[Fact]
	public void Gameover_save_and_yourscore_yes_post_the_difficultys_high_score_and_clear_forgets_all()
	{
		ScoreServer server = Scores.Fresh();
		Play.Fresh();
		PlayerPrefs.SetInt("_high_score_medium", 4200);
		PlayerPrefs.SetInt("_high_score_hard", 900);
		// With no difficulty stored, save posts the medium high score 4200; yourscore yes with
		// _muc_do 1 then posts the hard one, 900, both as Player.
		Play.Run("load gameover", "click btn_save");
		Assert.Equal("main", Play.Scene);
		PlayerPrefs.SetInt("_muc_do", 1);
		Play.Run("load yourscore", "click btn_yes");
		Assert.Equal("main", Play.Scene);
		Assert.Collection(server.Entries,
			e => Assert.Equal((4200, "Player"), (e.score, e.name)),
			e => Assert.Equal((900, "Player"), (e.score, e.name)));
		Play.Run("load gameover", "click btn_clear");
		Assert.False(PlayerPrefs.HasKey("_high_score_medium"));
		Play.Run("click btn_replay");
		Assert.Equal("gameplay", Play.Scene);
	}

	[Fact]
	public void Highscore_lists_players_loads_more_and_goes_back_to_the_stored_scene()
	{
		Scores.Fresh(31);
		Play.Fresh();
		Play.Run("load main", "click btn_highscore");
		Transform grid = GameObject.Find("Grid").transform;
		// Thirty of the 31 players show at first; load more brings in the 31st.
		Assert.Equal(30, grid.childCount);
		Play.Run("click btn_loadmore");
		Assert.Equal(new[] { "p1", "1", "31" }, Scores.Item(31));
		Play.Run("click btn_back");
		Assert.Equal("main", Play.Scene);
		Play.Run("load highscore", "click btn_exit");
		Assert.Equal("main", Play.Scene);
	}

	[Fact]
	public void Public_tables_give_their_value_inside_and_their_formula_or_zero_outside_and_the_device_has_no_account()
	{
		var tables = new cls_public();
		// Inside a table the value comes from it (_target 1 to 40, _hard 1 to 15, _bonus 0 to 10);
		// past it _target gives level times 7500, _hard level times 2400 and _bonus 0, and
		// _target(0) gives 0.
		Assert.Equal((3000, 65500, 290100, 41 * 7500, 0), (tables._target(1), tables._target(15), tables._target(40), tables._target(41), tables._target(0)));
		Assert.Equal((1000, 34000, 16 * 2400), (tables._hard(1), tables._hard(15), tables._hard(16)));
		Assert.Equal((2000, 900, 0), (tables._bonus(0), tables._bonus(10), tables._bonus(11)));
		Assert.Equal(("", ""), (cls_public.getName(), constant.name));
		Assert.Equal(("", ""), (cls_public.getEmail(), constant.email));
	}
}
