using UnityEngine;

/// <summary>
/// A platform that a switch moves: state 1 carries it to onPosition, state 2 back to where it
/// started, and 0 leaves it at rest. Block is true while it travels.
/// </summary>
public class PlatformScript : MonoBehaviour {

	public int state;
	public bool Block;
	public Vector3 onPosition;
	public float speed = 2f;
	private Vector3 startPosition;

	void Start() {
		startPosition = transform.position;
	}

	void Update() {
		if (state == 0) {
			return;
		}
		Vector3 target = state == 1 ? onPosition : startPosition;
		transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		Block = transform.position != target;
	}
}
