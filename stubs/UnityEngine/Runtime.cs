// Stand-in for the Unity engine: Time, Input, PlayerPrefs, Application, Debug, Resources, Screen, TouchScreenKeyboard, Network and MasterServer.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		static float scale = 1f;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float timeScale { get { return scale; } set { scale = Math.Max(0f, value); } }

		internal static void Advance(float dt)
		{
			unscaledDeltaTime = dt;
			deltaTime = dt * scale;
			time += deltaTime;
		}

		internal static void Clear() { time = deltaTime = unscaledDeltaTime = 0f; scale = 1f; }
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static readonly Queue<Touch[]> queued = new Queue<Touch[]>();
		static readonly List<KeyCode> toPress = new List<KeyCode>(), toRelease = new List<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static Touch[] current = new Touch[0];

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static Touch[] touches { get { return (Touch[])current.Clone(); } }

		/// <summary>Host side: the key goes down in the next frame and up in the frame after.</summary>
		public static void PressKey(KeyCode key) { toPress.Add(key); }

		/// <summary>Host side: one frame's touches; each frame takes one queued set.</summary>
		public static void QueueTouches(params Touch[] frame) { queued.Enqueue(frame); }

		internal static void NextFrame()
		{
			down.Clear();
			up.Clear();
			foreach (KeyCode k in toRelease) up.Add(k);
			toRelease.Clear();
			foreach (KeyCode k in toPress) { down.Add(k); toRelease.Add(k); }
			toPress.Clear();
			current = queued.Count > 0 ? queued.Dequeue() : new Touch[0];
		}

		internal static void Clear()
		{
			queued.Clear(); toPress.Clear(); toRelease.Clear(); down.Clear(); up.Clear();
			current = new Touch[0];
		}
	}

	public sealed class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		/// <summary>Host side: the file Save writes and Load reads; none keeps the values in memory only.</summary>
		public static string path;

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
		public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }

		public static void Save()
		{
			if (string.IsNullOrEmpty(path)) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in values)
			{
				string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				string text = pair.Value is float ? ((float)pair.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : pair.Value.ToString();
				lines.Add(type + "\t" + Escape(pair.Key) + "\t" + Escape(text));
			}
			File.WriteAllLines(path, lines);
		}

		public static void Load(string file)
		{
			path = file;
			values.Clear();
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string key = Unescape(parts[1]), text = Unescape(parts[2]);
				if (parts[0] == "i") values[key] = int.Parse(text);
				else if (parts[0] == "f") values[key] = float.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
				else values[key] = text;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s)
		{
			System.Text.StringBuilder b = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return b.ToString();
		}
	}

	public sealed class Application
	{
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string loadedLevelName { get; internal set; } = string.Empty;

		/// <summary>Host side: Quit was called.</summary>
		public static bool quitRequested { get; private set; }

		/// <summary>Host side: the URLs OpenURL was given.</summary>
		public static readonly List<string> openedURLs = new List<string>();

		public static void LoadLevel(string name) { Engine.pendingScene = name; }
		public static void Quit() { quitRequested = true; }
		public static void OpenURL(string url) { openedURLs.Add(url); Debug.Log("OpenURL: " + url); }
		internal static void Clear() { quitRequested = false; openedURLs.Clear(); loadedLevelName = string.Empty; }
	}

	public sealed class Debug
	{
		/// <summary>Host side: every logged line.</summary>
		public static event Action<string> onLog;

		public static void Log(object message) { if (onLog != null) onLog(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// Warnings and errors reach onLog as ordinary lines with a text prefix. Unity keeps them
		/// as separate log types instead.
		/// </summary>
		public static void LogWarning(object message) { Log("Warning: " + message); }
		public static void LogError(object message) { Log("Error: " + message); }
	}

	public sealed class Resources
	{
		/// <summary>There is no art: every path gives a blank texture named after it.</summary>
		public static Object Load(string path) { return new Texture { name = path }; }
		/// <summary>
		/// The type is ignored, so a Texture comes back whatever type is asked for. Unity gives
		/// only an asset of that type, or null.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance) { return Load(path); }
	}

	public sealed class Screen
	{
		/// <summary>
		/// Fixed, writable fields. Unity's Screen.width and Screen.height are read-only properties
		/// that follow the real display.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public sealed class TouchScreenKeyboard
	{
		/// <summary>Host side: the keyboard opened last, which the host types into.</summary>
		public static TouchScreenKeyboard current;

		public string text { get; set; }
		public bool active { get; set; }

		public static TouchScreenKeyboard Open(string text)
		{
			current = new TouchScreenKeyboard { text = text, active = true };
			return current;
		}
	}

	/// <summary>The game's server is not rebuilt: there is never a connection.</summary>
	public sealed class Network
	{
		public static bool isClient { get { return false; } }
		public static bool isServer { get { return false; } }
		public static void Disconnect() { Debug.Log("Network.Disconnect"); }
	}

	public sealed class MasterServer
	{
		public static void UnregisterHost() { Debug.Log("MasterServer.UnregisterHost"); }
	}
}
