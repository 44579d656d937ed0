/*
 * Pushes a box away from the player each frame. The box moves when the player is within one unit
 * to either side and stands less than 0.2 higher. Its horizontal velocity becomes 1 away from the
 * player, and its vertical velocity is kept.
 */
using UnityEngine;

public class BoxScropt : MonoBehaviour {

	public GameObject player;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		

	    // Player at x 5.5 and box at x 5 gives 0.5, so the box moves left.
	    if (player.transform.position.x - transform.position.x > 0) {
			if (player.transform.position.x - transform.position.x < 1) {
				if (player.transform.position.y - transform.position.y  < 0.2f) {
				 	    GetComponent<Rigidbody2D>().velocity = new Vector2( -1, GetComponent<Rigidbody2D>().velocity.y);
				}
			}
		}

	    if (player.transform.position.x - transform.position.x < 0) {
			if (player.transform.position.x - transform.position.x > -1) {
				if (player.transform.position.y - transform.position.y  < 0.2f) {
				 	    GetComponent<Rigidbody2D>().velocity = new Vector2( 1, GetComponent<Rigidbody2D>().velocity.y);
				}
			}
		}


	}

}
