/*
 * Exposes a GUI object's position, scale, rendered size and sprite alpha as single float
 * properties. Each setter reads the whole Vector3 or Color, changes one part and writes the whole
 * value back, because these are structs and a copy returned by a property cannot be changed in
 * place.
 */
using UnityEngine;

/// <summary>
/// A GUI element: its position, scale, the renderer's size and the sprite's alpha.
/// </summary>
public class MUIComponent : MonoBehaviour {

	public float x {
		get { return transform.position.x; }
		set { transform.position = new Vector3(value, transform.position.y, transform.position.z); }
	}

	public float y {
		get { return transform.position.y; }
		set { transform.position = new Vector3(transform.position.x, value, transform.position.z); }
	}

	public float scaleX {
		get { return transform.localScale.x; }
		set { transform.localScale = new Vector3(value, transform.localScale.y, transform.localScale.z); }
	}

	public float scaleY {
		get { return transform.localScale.y; }
		set { transform.localScale = new Vector3(transform.localScale.x, value, transform.localScale.z); }
	}

	/// <summary>
	/// These are the renderer's world bounds, so they include the object's scale.
	/// </summary>
	public float width {
		get { return GetComponent<Renderer>().bounds.size.x; }
	}

	public float height {
		get { return GetComponent<Renderer>().bounds.size.y; }
	}

	public float alpha {
		get { return GetComponent<SpriteRenderer>().color.a; }
		set {
			SpriteRenderer sr = GetComponent<SpriteRenderer>();
			Color color = sr.color;
			color.a = value;
			sr.color = color;
		}
	}
}
