using UnityEngine;

/// <summary>
/// Base of every scene script: Start builds the scene's GUI through InitGui, and the Escape key
/// (Android's back button) calls OnBackClick.
/// </summary>
public class MScene : MonoBehaviour {

	void Start() {
		InitGui();
	}

	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			OnBackClick();
		}
	}

	/// <summary>
	/// Sets the music volume from the profile, 0 while music is off.
	/// </summary>
	protected virtual void InitGui() {
		BaseProfile profile = MApplication.instance.profile;
		MMusic.volume = profile.isMusic ? profile.musicVolume : 0f;
	}

	protected virtual void OnBackClick() {
	}

	protected MButton getButton(string objectName) {
		return getComponent<MButton>(objectName);
	}

	protected MSound getSound(string objectName) {
		return getComponent<MSound>(objectName);
	}

	protected MSprite getSprite(string objectName) {
		return getComponent<MSprite>(objectName);
	}

	/// <summary>
	/// That component on the object of that name, or null.
	/// </summary>
	private T getComponent<T>(string objectName) where T : Component {
		GameObject go = GameObject.Find(objectName);
		return go != null ? go.GetComponent<T>() : null;
	}
}
