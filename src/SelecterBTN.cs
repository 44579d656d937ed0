/*
 * Unlocks level-select buttons by profile score. Every button starts disabled, and ButtonN is
 * enabled once score is at least N-1, so a score of 2 enables Button1 through Button3.
 */
using UnityEngine;

public class SelecterBTN : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Through MButton.enable this also drops the button to half alpha until show restores it.
		gameObject.GetComponent<MButton>().enable = false;

		if(this.name == "Button1" && MApplication.instance.profile.score >= 0)
		{
			show();
		}

		if(this.name == "Button2" && MApplication.instance.profile.score >= 1)
		{
			show();
		}

		if(this.name == "Button3" && MApplication.instance.profile.score >= 2)
		{
			show();
		}

		if(this.name == "Button4" && MApplication.instance.profile.score >= 3)
		{
			show();
		}


		if(this.name == "Button5" && MApplication.instance.profile.score >= 4)
		{
			show();

		}


	}

	void show()
	{
		gameObject.GetComponent<MButton>().enable = true;

	}

	// Update is called once per frame
	void Update () {
	
	}
}
