/*
 * Clicking toggles the camera between a still, zoomed-out view centred on the origin and the
 * closer view that follows its target.
 */
using UnityEngine;

public class ChangeViev : MonoBehaviour {
	
public Camera cam;
bool fullscreen;	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown () {
		Debug.Log("CHANGE CAM!");
		
		if (fullscreen == false) {
			cam.GetComponent<SmoothFollow>().enabled = false;
			cam.orthographicSize = 9;
			cam.transform.position = new Vector3(0, 0, -10);
		
			fullscreen = true;
		} else {
			cam.orthographicSize = 5;
			
			 cam.GetComponent<SmoothFollow>().enabled = true;
			
			fullscreen = false;
		}
		
	}
	
}
