/*
 * Keeps settings and progress in PlayerPrefs: each property reads and writes its stored key
 * directly and holds no field of its own. Every getter first writes a default when its key is
 * missing. Every write ends in save, which flushes PlayerPrefs to disk at once. Level stars use
 * one key per level id, and the unlocked-level count has its own key.
 */
using UnityEngine;

public class BaseProfile
{
	public int maxLevels = 20;

	/// <summary>
	/// Stored as the int 1 or 0, so any stored value other than 1 reads as false.
	/// </summary>
	public bool isSound {
		get { 
			if (!PlayerPrefs.HasKey("isSound")) {
				PlayerPrefs.SetInt("isSound", 1);
				save();
			}
			return PlayerPrefs.GetInt("isSound") == 1; 
		}
		set {
			PlayerPrefs.SetInt("isSound", value ? 1 : 0); 
			save();
		}
	}
	
	public bool isMusic {
		get { 
			if (!PlayerPrefs.HasKey("isMusic")) {
				PlayerPrefs.SetInt("isMusic", 1);
				save();
			}
			return PlayerPrefs.GetInt("isMusic") == 1; 
		}
		
		set {
			PlayerPrefs.SetInt("isMusic", value ? 1 : 0); 
			save();
		}
	}
	
	public float soundVolume {
		get { 
			if (!PlayerPrefs.HasKey("soundVolume")) {
				PlayerPrefs.SetFloat("soundVolume", 1f);
				save();
			}
			return PlayerPrefs.GetFloat("soundVolume"); 
		}
		set {
			PlayerPrefs.SetFloat("soundVolume", value); 
			save();
		}
	}
	
	public int first_launch {
		get { 
			if (!PlayerPrefs.HasKey("first_launch")) {
				PlayerPrefs.SetInt("first_launch", 0);
				save();
			}
			return PlayerPrefs.GetInt("first_launch"); 
		}
		set {
			PlayerPrefs.SetInt("first_launch", value); 
			save();
		}
	}
	
	
	
	public float musicVolume {
		get { 
			if (!PlayerPrefs.HasKey("musicVolume")) {
				PlayerPrefs.SetFloat("musicVolume", 0.5f);
				save();
			}
			return PlayerPrefs.GetFloat("musicVolume"); 
		}
		set {
			PlayerPrefs.SetFloat("musicVolume", value); 
			save();
		}
	}	
		
	
	
	

	
	public int score {
		get { 
			if (!PlayerPrefs.HasKey("score")) {
				PlayerPrefs.SetInt("score", 0);
				save();
			}
			return PlayerPrefs.GetInt("score"); }
		set {
			PlayerPrefs.SetInt("score", value); 
			save();
		}
	}

	public int gold {
		get { 
			if (!PlayerPrefs.HasKey("gold")) {
				PlayerPrefs.SetInt("gold", 0);
				save();
			}
			return PlayerPrefs.GetInt("gold"); }
		set {
			PlayerPrefs.SetInt("gold", value); 
			save();
		}
	}
	
	/// <summary>
	/// Stars for a level sit under "level" followed by the id, so id 2 uses level2; an unseen id is
	/// stored as 0 before it is read.
	/// </summary>
	public int getStars(int id) {
     	if (!PlayerPrefs.HasKey("level" + id)) {
				    PlayerPrefs.SetInt("level" + id, 0);
				    save();
			    }
	    return PlayerPrefs.GetInt("level" + id);
	}
	
	public void setStars(int id, int value) {
		PlayerPrefs.SetInt("level" + id, value);
		save();
    }

	

	
	public int levels {
		get { 
			if (!PlayerPrefs.HasKey("maxLevel")) {
				PlayerPrefs.SetInt("maxLevel", 1);
				save();
			}
			return PlayerPrefs.GetInt("maxLevel"); 
		}

		// Only raises the stored count by writing value + 1 when the current count is at most
		// value: with 3 stored, setting 3 stores 4, while setting 1 leaves 3.
		set { 
			if (!PlayerPrefs.HasKey("maxLevel") || levels <= value) {
				Debug.Log("save");
				PlayerPrefs.SetInt("maxLevel", value + 1);
				save();
			}
		}
	}
	
	
	
	
	public void save() {
		PlayerPrefs.Save();
	}
	
}
