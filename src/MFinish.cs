using UnityEngine;

/// <summary>
/// The results screen: label shows the result, and Start lights the first stars of its star icons.
/// </summary>
public class MFinish : MonoBehaviour {

	public MLabel label;
	public int stars;
	public MStar[] starIcons = new MStar[3];

	void Start() {
		for (int i = 0; i < stars && i < starIcons.Length; i++) {
			starIcons[i].enabled = true;
		}
	}
}
