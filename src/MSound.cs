using UnityEngine;

/// <summary>
/// A sound effect: play uses the profile's sound volume, and plays nothing while sound is off.
/// </summary>
public class MSound : MonoBehaviour {

	public void play() {
		BaseProfile profile = MApplication.instance.profile;
		if (profile.isSound) {
			AudioSource source = GetComponent<AudioSource>();
			source.volume = profile.soundVolume;
			source.Play();
		}
	}
}
