using UnityEngine;

public class CharacterControl : MonoBehaviour {
public Vector2 speed = new Vector2(5,5);
private Vector2 movement;
public int  type;
public int state;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	// Movement is horizontal only; the y speed component is never used.
	float inputX = Input.GetAxis("Horizontal");
		
	movement = new Vector2 (speed.x * inputX, 0);
		
	}
	
	void FixedUpdate() {
		
		// Sets the velocity in FixedUpdate, which replaces any vertical velocity, including
		// gravity, with zero each physics step.
		GetComponent<Rigidbody2D> ().velocity = movement;
	}
	
}
