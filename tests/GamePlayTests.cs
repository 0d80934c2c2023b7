/*
 * Plays GamePlay levels through the host. Start stores level, furthest level and hints before the
 * load; Drag turns a solution step from GetData into a swipe. Assertions compare the board's tile
 * names with the level data and read labels, panels and PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GamePlayTests
{
	/// <summary>
	/// Indexed by a hint's direction digit: 1 up, 2 right, 3 down, 4 left.
	/// </summary>
	static readonly string[] Directions = { "", "up", "right", "down", "left" };

	static GamePlay Start(int level, int playerLevel, int hints = 5)
	{
		Play.Fresh();
		PlayerPrefs.SetInt("level", level);
		PlayerPrefs.SetInt("player_level", playerLevel);
		PlayerPrefs.SetInt("hint_moves", hints);
		Play.Run("load GamePlay");
		return Play.Get<GamePlay>("Bg");
	}

	/// <summary>A hint "RC_D" as the host's drag of that tile.</summary>
	static string Drag(string hint) { return "drag " + hint[0] + " " + hint[1] + " " + Directions[hint[3] - '0']; }

	static void AssertArrow(GamePlay play, int row, int column, Vector3 toward)
	{
		// The arrow's tween must start on the hinted tile and end one 100-unit step toward the
		// move.
		TweenPosition arrow = Play.Get<TweenPosition>("hint(Clone)");
		Assert.Equal(play.map[row, column].transform.localPosition, arrow.from);
		Assert.Equal(arrow.from + toward, arrow.to);
	}

	[Fact]
	public void Every_shipped_level_starts_from_its_data_and_its_solution_clears_the_board()
	{
		Vector3[] toward = { Vector3.zero, new Vector3(0, 100), new Vector3(100, 0), new Vector3(0, -100), new Vector3(-100, 0) };
		for (int level = 1; level <= 6; level++)
		{
			// Starting each level as the furthest one makes the win raise player_level to level +
			// 1.
			GamePlay play = Start(level, level);
			Dictionary<string, string> data = new GetData().GetDic(level);
			Assert.Equal(Play.Board(data, ""), Play.Board());
			Assert.Equal("bg_city", Play.Get<UISprite>("Bg").spriteName);
			string first = data["hint1"];
			AssertArrow(play, first[0] - '0', first[1] - '0', toward[first[3] - '0']);
			// Plays hint1, hint2 and on until a key is missing; a step "73_3" becomes "drag 7 3
			// down".
			for (int step = 1; data.ContainsKey("hint" + step); step++) Play.Run(Drag(data["hint" + step]));
			Assert.Equal(Play.Board(new Dictionary<string, string>(), ""), Play.Board());
			Assert.Equal(Vector3.zero, GameObject.Find("pannel_complete").transform.position);
			Assert.Equal("0", Play.Get<UILabel>("lbl_move").text);
			Assert.Equal(level + 1, PlayerPrefs.GetInt("player_level"));
		}
	}

	[Fact]
	public void A_win_unlocks_only_from_the_furthest_level_and_every_fifth_gives_two_hints()
	{
		Start(4, 4);
		Play.Run("drag 7 3 down");
		// Winning level 4 as the furthest raises player_level and level to 5 and adds two hints, 5
		// to 7.
		Assert.Equal((5, 5, 7), (PlayerPrefs.GetInt("player_level"), PlayerPrefs.GetInt("level"), PlayerPrefs.GetInt("hint_moves")));
		Play.Run("click btn_replay_win");
		Assert.Equal(("GamePlay", "4"), (Play.Scene, Play.Get<UILabel>("lbl_level").text));
		// A win below the furthest level leaves player_level at 5 but still moves level on to 2.
		Start(1, 5);
		Play.Run("drag 8 1 right");
		Assert.Equal((5, 2), (PlayerPrefs.GetInt("player_level"), PlayerPrefs.GetInt("level")));
		Play.Run("click btn_next");
		Assert.Equal("2", Play.Get<UILabel>("lbl_level").text);
		Play.Run("click btn_menu");
		Assert.Equal("LoadLevel", Play.Scene);
	}

	[Fact]
	public void A_swipe_off_the_edge_costs_nothing_and_a_wrong_last_move_loses()
	{
		Start(1, 1);
		// This swipe spends nothing: the single move remains.
		Play.Run("drag 8 1 down");
		Assert.Equal("1", Play.Get<UILabel>("lbl_move").text);
		// Using the last move without clearing the board loses: lose sound, score panel shown,
		// complete panel away, player_level unchanged.
		string printed = Play.Run("drag 8 1 left");
		Assert.Equal("0", Play.Get<UILabel>("lbl_move").text);
		Assert.Contains("sound: lose", printed);
		Assert.Equal(Vector3.zero, GameObject.Find("pannel_score").transform.position);
		Assert.NotEqual(Vector3.zero, GameObject.Find("pannel_complete").transform.position);
		Assert.Equal(1, PlayerPrefs.GetInt("player_level"));
		Play.Run("click btn_replay_lose");
		Assert.Equal(Play.Board(new GetData().GetDic(1), ""), Play.Board());
		Play.Run("key escape");
		Assert.Equal("LoadLevel", Play.Scene);
	}

	[Fact]
	public void Each_hint_costs_one_stored_hint_and_replays_the_next_step_of_the_solution()
	{
		// With two stored hints, a wrong drag then a hint resets the board to its start, gives
		// back move count 2 and points at step one.
		GamePlay play = Start(5, 5, 2);
		Dictionary<string, string> data = new GetData().GetDic(5);
		Play.Run("drag 8 0 right", "click btn_hint");
		Assert.Equal(Play.Board(data, ""), Play.Board());
		Assert.Equal(("2", "1", 1), (Play.Get<UILabel>("lbl_move").text, Play.Get<UILabel>("lbl_hint").text, PlayerPrefs.GetInt("hint_moves")));
		AssertArrow(play, 6, 3, new Vector3(100, 0));
		Play.Run("click btn_hint");
		// The second hint plays step one itself, so the board matches the h1_ data and the arrow
		// points at step two.
		Assert.Equal(Play.Board(data, "h1_"), Play.Board());
		Assert.Equal(("1", "0"), (Play.Get<UILabel>("lbl_move").text, Play.Get<UILabel>("lbl_hint").text));
		AssertArrow(play, 7, 1, new Vector3(0, -100));
		// With no hints left the click changes nothing.
		Play.Run("click btn_hint");
		Assert.Equal(Play.Board(data, "h1_"), Play.Board());
		Assert.Equal(0, PlayerPrefs.GetInt("hint_moves"));

		Start(1, 1);
		// On level 1 two clicks cost only one of five stored hints.
		Play.Run("click btn_hint", "click btn_hint");
		Assert.Equal(4, PlayerPrefs.GetInt("hint_moves"));
	}
}
