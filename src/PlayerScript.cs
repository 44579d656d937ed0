using UnityEngine;

public class PlayerScript : MonoBehaviour {

	public int type;
	public bool jump = true;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Reports Complete(false, 0) to the Game on the main camera.
	/// </summary>
	public void Destroy()
	{
		GameObject.Find("Main Camera").GetComponent<Game>().Complete(false, 0);
	}

	/// <summary>
	/// Each character opens its own door; a gem is picked up and removed.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{
		Game game = GameObject.Find("Main Camera").GetComponent<Game>();
		if (type == 1 && other.name == "door1") {
			game.door1 = true;
			game.check_door();
		}
		if (type == 2 && other.name == "door2") {
			game.door2 = true;
			game.check_door();
		}
		if (other.gameObject.tag == "Gem") {
			game.pickgems++;
			Destroy(other.gameObject);
		}
	}
}
