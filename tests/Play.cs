using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the host's scenes as its typed commands do, and returns what they print.
/// </summary>
public static class Play {

	/// <summary>
	/// Empties the scene and the saved state, as a first launch finds them.
	/// </summary>
	public static void reset() {
		foreach (GameObject go in Engine.objects.ToArray()) {
			UnityEngine.Object.Destroy(go);
		}
		MMusic.musics = null;
		PlayerPrefs.DeleteAll();
		Application.hasQuit = false;
		Input.axes.Clear();
		MApplication.instance.useStars = true;
		MApplication.instance.currentLevel = 0;
	}

	/// <summary>
	/// Boots into the scene of that name, the way MApplication.LoadScene does.
	/// </summary>
	public static string start(string scene = null, RuntimePlatform platform = RuntimePlatform.Android) {
		if (scene != null) {
			PlayerPrefs.SetString("LoadScene", scene);
		}
		return printed(() => Program.start(platform));
	}

	public static string run(params string[] commands) {
		return printed(() => Array.ForEach(commands, Program.run));
	}

	public static GameObject find(string name) {
		return Engine.objects.Find(o => o.name == name);
	}

	public static T get<T>(string name) where T : class {
		return find(name).GetComponent<T>();
	}

	static string printed(Action action) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			action();
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
