using UnityEngine;

/// <summary>
/// The pause screen; shown is true while one exists.
/// </summary>
public class MPause : MonoBehaviour {

	public static bool shown;

	void Awake() {
		shown = true;
	}

	void OnDestroy() {
		shown = false;
	}
}
