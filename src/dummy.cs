/*
 * On its first Update, loads the scene named in the LoadScene preference, defaulting to Menu, and
 * deletes that key when destroyed.
 */
using UnityEngine;

public class dummy : MScene {

	bool once;
	
	public string TryLoad = string.Empty;

	protected override void InitGui() {
		base.InitGui();

		once = false;

		TryLoad = PlayerPrefs.GetString("LoadScene", "Menu");


	}

	void Update () {
		if (!once) {
			Application.LoadLevel(TryLoad);
			once = true;
		}
	}
	

	void OnDestroy() {
		PlayerPrefs.DeleteKey("LoadScene");
	}
	
}
