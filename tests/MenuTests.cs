/*
 * Drives the MainMenu, LoadSeason and LoadLevel scenes through the host from a fresh state,
 * setting screen size or stored progress first where needed. Assertions read printed output, the
 * loaded scene, PlayerPrefs, volume and widget state.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void Main_menu_draws_full_screen_keeps_one_music_object_and_stores_the_scale()
	{
		Play.Fresh();
		Screen.width = 720;
		Screen.height = 1200;
		string printed = Play.Run("load MainMenu", "click playBtn", "key escape");
		Assert.Equal("MainMenu", Play.Scene);
		// The background covers the whole 720 by 1200 screen, and that screen stores 1.5 as both
		// scale factors.
		Assert.Contains("draw menu_background at Rect { x = 0, y = 0, width = 720, height = 1200 }", printed);
		Assert.Single(Engine.Objects, o => o.tag == "music");
		Assert.Equal(1.5f, PlayerPrefs.GetFloat("scaleX"));
		Assert.Equal(1.5f, PlayerPrefs.GetFloat("scaleY"));
		var scales = new HashSet<Vector3>();
		// Five samples 0.1 s apart must show more than one scale for the play button.
		for (int i = 0; i < 5; i++)
		{
			Play.Run("wait 0.1");
			scales.Add(GameObject.Find("playBtn").transform.localScale);
		}
		Assert.True(scales.Count > 1, "the play button pulses");
	}

	[Fact]
	public void Music_button_mutes_and_unmutes_and_the_choice_outlives_the_scene()
	{
		Play.Fresh();
		Play.Run("load MainMenu");
		// A fresh load stores sound 1; muting stores 0, and after a reload the toggle is checked
		// with the volume still 0.
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Play.Run("click musicBtn");
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Play.Run("load MainMenu");
		Assert.True(Play.Get<UIToggle>("musicBtn").value);
		Assert.Equal(0f, AudioListener.volume);
		Play.Run("click musicBtn");
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
	}

	[Fact]
	public void Menu_buttons_open_their_scenes_and_escape_asks_for_the_exit_dialog()
	{
		Play.Fresh();
		Play.Run("load MainMenu", "click playBtn");
		Assert.Equal("LoadSeason", Play.Scene);
		Play.Run("load MainMenu", "click hightScoreBtn");
		Assert.Equal("HightScore", Play.Scene);
		Assert.Contains("activity: showDialogGame", Play.Run("load MainMenu", "key escape"));
	}

	[Fact]
	public void World_select_shows_the_furthest_world_and_locks_those_past_it()
	{
		Play.Fresh();
		// Furthest level 60 and stored season 1 open on the second world, Desert.
		PlayerPrefs.SetInt("player_level", 60);
		PlayerPrefs.SetInt("player_season", 1);
		Play.Run("load LoadSeason");
		UIButton world = Play.Get<UIButton>("btn_season");
		UILabel name = Play.Get<UILabel>("lbl_season");
		Assert.Equal("2. Desert", name.text);
		Play.Run("click btn_next");
		// The third world shows the lock sprite and is disabled, and clicking it keeps the scene.
		Assert.Equal(("3. Mountain", "level_lock", false), (name.text, world.normalSprite, world.isEnabled));
		Play.Run("click btn_season");
		Assert.Equal("LoadSeason", Play.Scene);
		Play.Run("click btn_prev");
		Assert.Equal(("2. Desert", "2.desert", true), (name.text, world.normalSprite, world.isEnabled));
		Play.Run("click btn_season");
		// Choosing an open world stores its sprite name as season_name.
		Assert.Equal(("LoadLevel", "2.desert"), (Play.Scene, PlayerPrefs.GetString("season_name")));
		Play.Run("load LoadSeason", "key escape");
		Assert.Equal("MainMenu", Play.Scene);
		Play.Run("load LoadSeason", "click btn_back_season");
		Assert.Equal("MainMenu", Play.Scene);
	}

	[Fact]
	public void Level_select_opens_the_worlds_unlocked_levels_and_pages_by_swipes()
	{
		Play.Fresh();
		PlayerPrefs.SetInt("player_level", 60);
		PlayerPrefs.SetString("season_name", "2.desert");
		Play.Run("load LoadLevel");
		// With furthest level 60, Desert enables level buttons up to 12 and disables 13.
		Assert.True(Play.Get<UIButton>("btn_12").isEnabled);
		Assert.Equal("12", Play.Get<UILabel>("lbl_12").text);
		Assert.False(Play.Get<UIButton>("btn_13").isEnabled);
		// A left swipe brings the second page box to the origin and the page marker onto its dot.
		Play.Run("swipe left");
		Assert.Equal(Vector3.zero, GameObject.Find("Level_box2").transform.position);
		Assert.Equal(GameObject.Find("Sprite_2").transform.position, GameObject.Find("Sprite_page").transform.position);
		Play.Run("click btn_13");
		Assert.Equal("LoadLevel", Play.Scene);
		// After the swipe, the locked btn_13 changed nothing, while btn_5 stores level 53 and
		// opens GamePlay.
		Play.Run("click btn_5");
		Assert.Equal(("GamePlay", 53), (Play.Scene, PlayerPrefs.GetInt("level")));
		Play.Run("load LoadLevel", "key escape");
		Assert.Equal("LoadSeason", Play.Scene);
		Play.Run("load LoadLevel", "click btn_back_level");
		Assert.Equal("LoadSeason", Play.Scene);
	}
}
