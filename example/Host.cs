// The example host: plays Unity's part over the engine stand-in, turning each command into
// NGUI's clicks, the touches and keys of one frame each, or a scene load, then runs the frames
// that its coroutines and tweens need.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Host
{
	static Host() { Scenes.Register(); }

	public static void Run(string command)
	{
		string[] words = command.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		switch (words[0])
		{
		case "click": Click(words[1]); break;
		case "drag": Drag(int.Parse(words[1]), int.Parse(words[2]), Direction(words[3])); break;
		case "swipe": Swipe(Input.mousePosition = new Vector3(240, 400), Direction(words[1])); break;
		case "key": Input.keyDown = words[1]; Engine.Frame(); break;
		case "load": Application.LoadLevel(words[1]); break;
		case "wait":
			for (float t = 0; t < float.Parse(words[1], CultureInfo.InvariantCulture); t += Engine.deltaTime) Engine.Frame();
			break;
		case "show": Show(); break;
		default: Console.WriteLine("unknown command: " + words[0]); return;
		}
		// Until two frames in a row have nothing left to do: a finished coroutine's flag is read by the next Update.
		for (int i = 0, quiet = 0; quiet < 2 && i < 2000; i++)
		{
			Engine.Frame();
			quiet = Engine.Busy ? 0 : quiet + 1;
		}
	}

	static Vector2 Direction(string word)
	{
		switch (word)
		{
		case "up": return new Vector2(0, 40);
		case "down": return new Vector2(0, -40);
		case "left": return new Vector2(-40, 0);
		case "right": return new Vector2(40, 0);
		default: throw new ArgumentException("no direction " + word);
		}
	}

	/// <summary>NGUI's click: OnClick to the object's scripts, then the method its button is wired to.</summary>
	static void Click(string name)
	{
		GameObject go = GameObject.Find(name);
		UIButton button = go ? go.GetComponent<UIButton>() : null;
		if (!go || button && !button.isEnabled)
		{
			Console.WriteLine(name + " takes no click");
			return;
		}
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		button?.onClick?.Invoke();
	}

	/// <summary>Presses the board tile, then swipes from where it was pressed.</summary>
	static void Drag(int row, int column, Vector2 by)
	{
		GameObject bg = GameObject.Find("Bg");
		GameObject tile = bg ? bg.GetComponent<GamePlay>().map?[row, column] : null;
		if (!tile)
		{
			Console.WriteLine("no tile at " + row + " " + column);
			return;
		}
		Input.mousePosition = new Vector3(240, 400);
		tile.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		Swipe(Input.mousePosition, by);
	}

	static void Swipe(Vector3 from, Vector2 by)
	{
		var start = new Vector2(from.x, from.y);
		var end = new Vector2(from.x + by.x, from.y + by.y);
		foreach (var (phase, at) in new[] { (TouchPhase.Began, start), (TouchPhase.Moved, end), (TouchPhase.Ended, end) })
		{
			Input.touches = new[] { new Touch { phase = phase, position = at } };
			Engine.Frame();
		}
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + ", volume " + AudioListener.volume);
		foreach (GameObject go in Engine.Objects) if (go.transform.parent is null) Show(go.transform, "  ");
		GameObject bg = GameObject.Find("Bg");
		GameObject[,] map = bg ? bg.GetComponent<GamePlay>().map : null;
		for (int row = 0; map != null && row < 9; row++)
		{
			string line = "  ";
			for (int column = 0; column < 7; column++)
				line += (map[row, column] ? map[row, column].GetComponent<Item_Controller>().Name.Replace("null", ".") : "?").PadRight(7);
			Console.WriteLine(line);
		}
	}

	static void Show(Transform at, string indent)
	{
		if (at.GetComponent<Item_Controller>()) return;
		var parts = new List<string>();
		UILabel label = at.GetComponent<UILabel>();
		if (label) parts.Add("\"" + label.text + "\"");
		UISprite sprite = at.GetComponent<UISprite>();
		if (sprite && sprite.spriteName != null) parts.Add("sprite " + sprite.spriteName);
		if (sprite && sprite.color == Color.grey) parts.Add("grey");
		UIButton button = at.GetComponent<UIButton>();
		if (button) parts.Add((button.normalSprite != null ? button.normalSprite + " " : "") + (button.isEnabled ? "enabled" : "disabled"));
		UIToggle toggle = at.GetComponent<UIToggle>();
		if (toggle) parts.Add("toggle " + toggle.value);
		UISlider slider = at.GetComponent<UISlider>();
		if (slider) parts.Add("slider " + slider.value);
		if (at.GetComponent<UIPanel>() || at.parent is null && at.position != Vector3.zero) parts.Add("at " + at.position);
		TweenPosition tween = at.GetComponent<TweenPosition>();
		if (tween) parts.Add("pointing " + tween.from + " -> " + tween.to);
		if (at.localScale != Vector3.one) parts.Add("scale " + at.localScale);
		Console.WriteLine(indent + at.name + (parts.Count > 0 ? ": " + string.Join(", ", parts) : ""));
		for (int i = 0; i < at.childCount; i++) Show(at.GetChild(i), indent + "  ");
	}
}
