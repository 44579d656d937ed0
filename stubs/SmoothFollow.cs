// Stand-in for the SmoothFollow camera script: while enabled, each LateUpdate moves its camera a
// step toward the target's x and y.
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public float smoothing = 5f;

	void LateUpdate() {
		if (!target) {
			return;
		}
		float step = Mathf.Min(1f, smoothing * Time.deltaTime);
		Vector3 position = transform.position;
		position.x += (target.position.x - position.x) * step;
		position.y += (target.position.y - position.y) * step;
		transform.position = position;
	}
}
