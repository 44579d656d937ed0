/*
 * Keeps one persistent music object per game-object name in a static table. The first instance to
 * wake registers and survives scene loads, and a later one with the same name stops its audio and
 * destroys itself. The static volume is applied on wake and pushed to every registered source when
 * it is set.
 */
using UnityEngine;
using System.Collections;
using System;

public class MMusic : MonoBehaviour {
	
	public static float volume { get { return _volume; } set { _volume = value; if (musics != null) { foreach (MMusic it in musics.Values) { it.GetComponent<AudioSource>().volume = _volume; } } } }
	public static Hashtable musics;
	
	void Awake() {
		if (musics == null) { musics = new Hashtable(); }
		GetComponent<AudioSource>().volume = _volume;
		// Keyed by name, so loading a scene again keeps the existing track playing instead of
		// doubling it.
		if(!musics.ContainsKey(name)){	
			musics.Add(name, this);
			DontDestroyOnLoad(this);
		}else {		
			 GetComponent<AudioSource>().Stop();
			Destroy(gameObject);
		}
	}
	
	public void play() {
		GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// Registered names are unique, so stopping at the first match is enough.
	/// </summary>
	public static void stop(String name) {
		foreach(MMusic m in musics.Values){
			if (m.gameObject.name == name ) {
				m.GetComponent<AudioSource>().Stop();
				return;
			}
		}
	}
	
	public static void stopAll() {
		 foreach (MMusic it in musics.Values) {
            it.GetComponent<AudioSource>().Stop();
        }
	}
	
	private static float _volume; 
}
