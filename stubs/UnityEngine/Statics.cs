// Stand-in for the Unity engine's static services that the game's scripts use: input, application,
// screen, time, maths, log, saved preferences and resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {
	/// <summary>
	/// Settable by the host; keys and touches last one frame, an axis stays held.
	/// </summary>
	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static bool multiTouchEnabled;
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKeyDown(KeyCode key) {
			return keysDown.Contains(key);
		}

		public static float GetAxis(string axisName) {
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string loadedLevelName = "";
		public static bool hasQuit;

		/// <summary>
		/// The scene is loaded at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name) {
			Engine.pendingLevel = name;
		}

		public static void Quit() {
			hasQuit = true;
			Debug.Log("quit");
		}
	}

	public static class Screen {
		public static int width = 640;
		public static int height = 960;
	}

	public static class Time {
		public static float deltaTime = 0.02f;
		public static float time;
	}

	public static class Mathf {
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Kept in memory; Save writes them to a file beside the program, which the next run reads.
	/// </summary>
	public static class PlayerPrefs {
		private static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		public static readonly SortedDictionary<string, object> all = read();

		public static bool HasKey(string key) { return all.ContainsKey(key); }
		public static void SetInt(string key, int value) { all[key] = value; }
		public static void SetFloat(string key, float value) { all[key] = value; }
		public static void SetString(string key, string value) { all[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { return get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return get(key, defaultValue); }
		public static void DeleteKey(string key) { all.Remove(key); }
		public static void DeleteAll() { all.Clear(); }

		public static void Save() {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in all) {
				lines.Add(pair.Key + "\t" + pair.Value.GetType().Name + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(file, lines);
		}

		private static T get<T>(string key, T defaultValue) {
			object value;
			return all.TryGetValue(key, out value) && value is T found ? found : defaultValue;
		}

		private static SortedDictionary<string, object> read() {
			SortedDictionary<string, object> prefs = new SortedDictionary<string, object>();
			if (File.Exists(file)) {
				foreach (string line in File.ReadAllLines(file)) {
					string[] cells = line.Split('\t');
					prefs[cells[0]] = Convert.ChangeType(cells[2], Type.GetType("System." + cells[1]), CultureInfo.InvariantCulture);
				}
			}
			return prefs;
		}
	}

	/// <summary>
	/// Loads files under Resources/ beside the program: text gives a TextAsset, sound an
	/// AudioClip, image a Texture2D; a missing file gives null.
	/// </summary>
	public static class Resources {
		public static Object Load(string path) {
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string name = Path.GetFileName(path);
			string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, name + ".*") : new string[0];
			if (files.Length == 0) {
				return null;
			}
			switch (Path.GetExtension(files[0])) {
				case ".txt": return new TextAsset { name = name, text = File.ReadAllText(files[0]) };
				case ".wav": return new AudioClip { name = name };
				case ".png": return new Texture2D { name = name };
			}
			return null;
		}

		public static T Load<T>(string path) where T : Object {
			return Load(path) as T;
		}
	}
}
