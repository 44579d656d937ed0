/*
 * Sizes a banner from the shorter screen side at 320:50, so 640 gives 100 high; resize must run
 * before the getters are read.
 */
using UnityEngine;

public class MBanner  {
	
	public static float width { get { return _width; } }
	public static float height { get { return _height; } }
	
	public static void resize() {
		_width = Mathf.Min(Screen.width, Screen.height);
		_height = _width*50f/320f;
	}
	
	private static float _width;
	private static float _height;
}
