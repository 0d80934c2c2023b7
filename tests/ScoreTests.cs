/*
 * Hosts the score server on a loopback port and checks how the game posts and lists scores. A
 * module initializer picks the port and sets SCORE_URL before any test runs; Scores.Fresh swaps in
 * a server on that port with seeded players.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

/// <summary>The score server's stand-in on a free loopback port, set as SCORE_URL before cls_public is first used.</summary>
static class Scores
{
	static int port;
	public static ScoreServer Server;

	[ModuleInitializer]
	internal static void Start()
	{
		// Binding port 0 lets the system pick a free port, which is read and released so
		// ScoreServer can bind it; every later server reuses it.
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Server = new ScoreServer(port);
		Environment.SetEnvironmentVariable("SCORE_URL", "http://127.0.0.1:" + port + "/sc/");
	}

	/// <summary>A server holding players p1..pN, scoring 1..N.</summary>
	public static ScoreServer Fresh(int players = 0)
	{
		// The old server stops first so the new one can take the same port.
		Server.Stop();
		Server = new ScoreServer(port);
		for (int i = 1; i <= players; i++) Server.Entries.Add(new ScoreServer.Entry(i, "p" + i, i, "", ""));
		return Server;
	}

	public static string[] Item(int rank)
	{
		return GameObject.Find("item" + rank).GetComponentsInChildren<UILabel>().Select(l => l.text).ToArray();
	}
}

public class ScoreTests
{
	[Fact]
	public void Saving_after_a_lost_level_posts_the_highest_level_reached_then_opens_the_menu()
	{
		ScoreServer server = Scores.Fresh();
		Play.Fresh();
		PlayerPrefs.SetInt("level", 1);
		PlayerPrefs.SetInt("player_level", 3);
		// Losing level 1 with furthest level 3, then saving, posts 3, an empty name and the device
		// id as mark.
		Play.Run("load GamePlay", "drag 8 1 left", "click btn_save");
		Assert.Equal("MainMenu", Play.Scene);
		ScoreServer.Entry entry = Assert.Single(server.Entries);
		Assert.Equal((3, "", SystemInfo.deviceUniqueIdentifier), (entry.score, entry.name, entry.mark));
	}

	[Fact]
	public void High_scores_list_the_best_first_and_load_more_stops_at_the_last_page()
	{
		Scores.Fresh(31);
		Play.Fresh();
		PlayerPrefs.SetFloat("scaleX", 1.5f);
		PlayerPrefs.SetFloat("scaleY", 2f);
		Play.Run("load HightScore");
		Transform grid = GameObject.Find("Grid").transform;
		Assert.Equal(30, grid.childCount);
		// Item labels read name, score, rank: the best player p31 ranks first, p1 last.
		Assert.Equal(new[] { "p31", "31", "1" }, Scores.Item(1));
		Play.Run("click btn_loadmore");
		Assert.Equal(31, grid.childCount);
		Assert.Equal(new[] { "p1", "1", "31" }, Scores.Item(31));
		Play.Run("click btn_loadmore");
		// A second load more past the last page adds nothing.
		Assert.Equal(31, grid.childCount);
		Transform back = GameObject.Find("btn_back").transform;
		// The back button takes the stored scales as x and y, with z 0.
		Assert.Equal((new Vector3(-270, 720), new Vector3(1.5f, 2, 0)), (back.localPosition, back.localScale));
		Play.Run("click btn_back");
		Assert.Equal("MainMenu", Play.Scene);
		Play.Run("load HightScore", "key escape");
		Assert.Equal("MainMenu", Play.Scene);
	}

	[Fact]
	public void High_scores_show_the_error_when_the_server_is_down()
	{
		// The finally block restores an empty running server for the tests that follow.
		Scores.Server.Stop();
		try
		{
			Play.Fresh();
			string printed = Play.Run("load HightScore");
			Assert.Contains("tooltip: There was an error getting the high score: ", printed);
			Assert.Equal(0, GameObject.Find("Grid").transform.childCount);
		}
		finally { Scores.Fresh(); }
	}
}
