/*
 * A switch that toggles each time a collider leaves its trigger, unless the linked platform's
 * Block flag is set. It plays the on or off sound, shows frame 2 or 1, and advances the platform's
 * state.
 */
using UnityEngine;

public class switchScript : MonoBehaviour {

	public MSprite platform;
	/// <summary>
	/// At 1 the next accepted exit plays on and shows frame 2; at 2 it plays off and shows frame 1.
	/// </summary>
	private int state = 1;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerExit2D(Collider2D collider)
	{
		Debug.Log("Switch collision!");

		if(!platform.GetComponent<PlatformScript>().Block)
		{
			if(state == 1)
			{
				GameObject.Find("Main Camera").GetComponent<Game>().audioPlay("on");
				// With a one-entry sequence the index never moves off that frame, so it simply
				// holds it.
				gameObject.GetComponent<MAnimatedSprite>().play(new int[] {2}, true);
				gameObject.GetComponent<MAnimatedSprite>().fps = 1;
				platform_control();
				state = 2;
			}
			else
			{
				GameObject.Find("Main Camera").GetComponent<Game>().audioPlay("off");
				gameObject.GetComponent<MAnimatedSprite>().play(new int[] {1}, true);
				gameObject.GetComponent<MAnimatedSprite>().fps = 1;
				platform_control();
				state = 1;
			}
		}
	}

	void platform_control()
	{
		// States 0 and 2 go to 1 and state 1 goes to 2; any other value is left as it is.
		int currentState =  platform.GetComponent<PlatformScript>().state;

		if(currentState == 0)
		{
			platform.GetComponent<PlatformScript>().state = 1;
		}
		else if(currentState == 1)
		{
			platform.GetComponent<PlatformScript>().state = 2;
		}
		else if(currentState == 2)
		{
			platform.GetComponent<PlatformScript>().state = 1;
		}
	}
}
