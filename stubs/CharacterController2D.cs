// Stand-in for Prime31's CharacterController2D: move(delta) moves the object and keeps it on the
// floor line where it first moved; isGrounded is true while it stands there.
using UnityEngine;

public class CharacterController2D : MonoBehaviour {
	public bool isGrounded;
	private float floor;
	private bool placed;

	public void move(Vector3 deltaMovement) {
		Vector3 position = transform.position;
		if (!placed) {
			floor = position.y;
			placed = true;
		}
		position += deltaMovement;
		isGrounded = position.y <= floor;
		if (isGrounded) {
			position.y = floor;
		}
		transform.position = position;
	}
}
