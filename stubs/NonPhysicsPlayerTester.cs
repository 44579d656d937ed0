// Stand-in for Prime31's NonPhysicsPlayerTester: while enabled, each Update walks its character
// through its CharacterController2D, left or right from left_move/right_move or else the
// Horizontal axis, jumps when jump is set on the ground, and lets gravity pull it back down.
using UnityEngine;

public class NonPhysicsPlayerTester : MonoBehaviour {
	public float gravity = -25f;
	public float runSpeed = 8f;
	public float jumpHeight = 3f;
	public bool left_move;
	public bool right_move;
	public bool jump;
	private Vector3 velocity;

	void Update() {
		CharacterController2D controller = GetComponent<CharacterController2D>();
		velocity.x = left_move ? -runSpeed : right_move ? runSpeed : Input.GetAxis("Horizontal") * runSpeed;
		if (jump && controller.isGrounded) {
			velocity.y = Mathf.Sqrt(2f * jumpHeight * -gravity);
		}
		velocity.y += gravity * Time.deltaTime;
		controller.move(velocity * Time.deltaTime);
		if (controller.isGrounded) {
			velocity.y = 0;
		}
	}
}
