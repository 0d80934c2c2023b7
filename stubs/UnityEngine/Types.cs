// Stand-in for Unity's engine (UnityEngine): value types and the engine's services that the
// game's scripts call. Drawing, sound and the Android device are plain stand-ins that print.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public record struct Vector3(float x, float y, float z)
	{
		public Vector3(float x, float y) : this(x, y, 0) { }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float k) { return new Vector3(a.x * k, a.y * k, a.z * k); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public override string ToString() { return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")"; }
	}

	public record struct Vector2(float x, float y);

	public struct Quaternion
	{
		public static Quaternion identity { get { return default(Quaternion); } }
	}

	public record struct Color(float r, float g, float b)
	{
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f); } }
	}

	public record struct Rect(float x, float y, float width, float height);

	public class Texture : Object { }

	public class AudioClip : Object { }

	public class TextAsset : Object
	{
		public string text;
	}

	/// <summary>Reads a text resource from the Resources folder beside the program.</summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			foreach (string file in Directory.GetFiles(dir, path + ".*"))
				return (T)(Object)new TextAsset { name = path, text = File.ReadAllText(file) };
			return null;
		}
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { Debug.Log("sound: " + clip.name); }
	}

	public class BoxCollider : Component
	{
		public Vector3 size;
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>What the host sets for one frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static string keyDown;

		public static bool GetKeyDown(string name) { return name == keyDown; }
		public static bool GetKeyDown(KeyCode key) { return key.ToString().ToLowerInvariant() == keyDown; }
	}

	public static class Screen
	{
		public static int width = 480, height = 800;
	}

	/// <summary>The renderer's stand-in: prints what is drawn when it changes.</summary>
	public static class GUI
	{
		internal static string last;

		public static void DrawTexture(Rect position, Texture image)
		{
			string drawn = "draw " + image.name + " at " + position;
			if (drawn != last) Debug.Log(drawn);
			last = drawn;
		}
	}

	public enum RuntimePlatform { Android, WP8Player }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string loadedLevelName { get { return Engine.loaded; } }
		public static int loadedLevel { get { return Engine.order.IndexOf(Engine.loaded); } }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.next = name; }
		public static void LoadLevel(int index) { Engine.next = Engine.order[index]; }
	}

	/// <summary>Kept in memory; unset keys read 0, 0f and "".</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0f; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A real HTTP GET, done when the object is made; error is null on success.</summary>
	public class WWW
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
		public readonly string text = "", error;

		public static string EscapeURL(string s) { return s == null ? null : Uri.EscapeDataString(s); }

		public WWW(string url)
		{
			try
			{
				HttpResponseMessage answer = http.GetAsync(url).Result;
				text = answer.Content.ReadAsStringAsync().Result;
				if (!answer.IsSuccessStatusCode) error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = (e.InnerException ?? e).Message;
			}
		}
	}

	/// <summary>The game's Android activity: prints each call; a device with no account answers "".</summary>
	public class AndroidJavaObject
	{
		public void Call(string method, params object[] args) { Debug.Log("activity: " + method); }

		public T Call<T>(string method, params object[] args)
		{
			Call(method, args);
			return (T)(object)string.Empty;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }

		public T GetStatic<T>(string field) { return (T)(object)new AndroidJavaObject(); }
	}
}
