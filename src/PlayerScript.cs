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
}
