// The start: does the engine's part for the game's scripts. It loads scene "dummy", then reads one
// command a line and turns it into clicks, touches, keys, trigger contacts and frames.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program {

	public static void Main(string[] args) {
		// Parsing and printing that give no culture, such as int.Parse of a finger id, then behave
		// the same on every machine.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		// The optional first argument is a RuntimePlatform member name, such as WindowsPlayer;
		// Enum.Parse is case-sensitive here, and a bad name throws before the loop that catches
		// errors.
		start(args.Length > 0 ? Enum.Parse<RuntimePlatform>(args[0]) : RuntimePlatform.Android);
		string line;
		// Each failing command is printed as its exception type and message, so one bad line does
		// not end the session.
		while (!Application.hasQuit && (line = Console.ReadLine()) != null && line.Trim() != "quit") {
			try {
				run(line);
			} catch (Exception e) {
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
			}
		}
	}

	public static void start(RuntimePlatform platform) {
		Application.platform = platform;
		// Engine.frame hands each pending level to sceneBuilder, so it must be set before the
		// first load.
		Engine.sceneBuilder = Scenes.build;
		Application.LoadLevel("dummy");
		// This builds "dummy" in one frame, which returns true; a further frame runs, and one more
		// if that frame loads a scene. The loop stops after a frame that loads nothing.
		settle();
	}

	/// <summary>
	/// Runs a frame, and one more after each frame that loaded a scene, so the new scene has
	/// started.
	/// </summary>
	static void settle() {
		while (Engine.frame()) {
		}
	}

	public static void run(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		// The text after the command word keeps its inner spaces, so click and show can name
		// objects such as "Main Camera"; the other commands take single words.
		string rest = line.Trim().Substring(words[0].Length).Trim();
		switch (words[0]) {
			case "click":
				Collider2D hit = Physics2D.Raycast(at(rest), new Vector2(0, 0)).collider;
				if (hit != null) {
					// Frames run between the press and the release, and the settle at the end runs
					// more frames after the release.
					hit.gameObject.SendMessage("OnMouseDown");
					settle();
					hit.gameObject.SendMessage("OnMouseUp");
				}
				break;
			case "touch":
				// This replaces every touch. Engine.frame clears touches when the frame ends, so a
				// touch lasts one frame. The phase name ignores case, and the finger id defaults
				// to 0.
				Input.touches = new[] { new Touch { position = at(words[1]), phase = Enum.Parse<TouchPhase>(words[2], true), fingerId = words.Length > 3 ? int.Parse(words[3]) : 0 } };
				break;
			case "key":
				// Engine.frame clears keysDown when the frame ends, so the key counts as pressed
				// for exactly one frame.
				Input.keysDown.Add(Enum.Parse<KeyCode>(words[1]));
				break;
			case "axis":
				// Unlike keys and touches, the axis keeps its value until the next axis command.
				Input.axes["Horizontal"] = float.Parse(words[1], CultureInfo.InvariantCulture);
				break;
			case "enter":
			case "exit":
				string message = words[0] == "enter" ? "OnTriggerEnter2D" : "OnTriggerExit2D";
				GameObject a = find(words[1]), b = find(words[2]);
				// Each side gets the message with the other's collider, or null if the other has
				// no Collider2D.
				a.SendMessage(message, b.GetComponent<Collider2D>());
				b.SendMessage(message, a.GetComponent<Collider2D>());
				break;
			case "send":
				find(words[1]).SendMessage(words[2]);
				break;
			case "wait":
				// The loop adds one deltaTime for each settle. The 0.001 margin stops rounding
				// from adding a frame: with deltaTime 0.02, "wait 0.1" runs 5 settles. The return
				// skips the settle at the end.
				for (float t = 0; t < float.Parse(words[1], CultureInfo.InvariantCulture) - 0.001f; t += Time.deltaTime) {
					settle();
				}
				return;
			case "show":
				show(find(rest));
				return;
			case "prefs":
				foreach (var pref in PlayerPrefs.all) {
					Console.WriteLine(pref.Key + " = " + pref.Value);
				}
				return;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				return;
		}
		settle();
	}

	/// <summary>
	/// The object of that name, inactive ones too.
	/// </summary>
	static GameObject find(string name) {
		// Engine.objects holds inactive objects but no prefabs, so a prefab's name throws here.
		GameObject go = Engine.objects.Find(o => o.name == name);
		if (go == null) {
			throw new ArgumentException("no object " + name);
		}
		return go;
	}

	static Vector2 at(string name) {
		return find(name).transform.position;
	}

	static void show(GameObject go) {
		Console.WriteLine(go.name + (go.activeInHierarchy ? "" : " (inactive)"));
		foreach (Component c in go.GetComponents<Component>()) {
			// Only public instance fields are listed; properties such as enabled appear only
			// through the marks after the type name.
			string fields = string.Join(", ", c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + text(f.GetValue(c))));
			Console.WriteLine("  " + c.GetType().Name + (c is Behaviour b && !b.enabled ? " (disabled)" : "") + ": " + fields);
		}
	}

	static string text(object value) {
		if (value is Array array) {
			return "[" + string.Join(", ", array.Cast<object>().Select(text)) + "]";
		}
		// A Unity object prints as its name, or "null" when it is null or destroyed. Arrays are
		// printed element by element, and nested arrays recursively.
		return value is UnityEngine.Object o ? (o ? o.name : "null") : Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
