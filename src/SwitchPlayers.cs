/*
 * Tapping this object plays a teleport sound and swaps the controlled character through the
 * camera's Game component, but only while both characters are grounded.
 */
using UnityEngine;

public class SwitchPlayers : MonoBehaviour {

	private CharacterController2D player1;
	private CharacterController2D player2;

	// Use this for initialization
	void Start () {
		// Looked up by object name once at Start; if either object is absent, Find returns null
		// and the lookup fails here.
		player1 = GameObject.Find("Player").GetComponent<CharacterController2D>();
		player2 = GameObject.Find("Player2").GetComponent<CharacterController2D>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		if(player1.isGrounded && player2.isGrounded)
		{
			GameObject.Find("Main Camera").GetComponent<Game>().audioPlay("teleport");
			GameObject.Find("Main Camera").GetComponent<Game>().change_player();
		}
	}
}
