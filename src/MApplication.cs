using UnityEngine;

/// <summary>
/// The application's state across scenes: the saved profile and the level being played.
/// </summary>
public class MApplication {

	private static MApplication _instance;

	public static MApplication instance {
		get {
			if (_instance == null) {
				_instance = new MApplication();
			}
			return _instance;
		}
	}

	public BaseProfile profile = new BaseProfile();
	public int currentLevel;
	public bool useStars = true;

	public static bool isDesktop {
		get { return Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer; }
	}

	/// <summary>
	/// Loads the scene through the bootstrap scene "dummy", which reads the name stored under
	/// "LoadScene".
	/// </summary>
	public void LoadScene(string name) {
		PlayerPrefs.SetString("LoadScene", name);
		Application.LoadLevel("dummy");
	}
}
