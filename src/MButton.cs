/*
 * A button that shrinks to 80% of its starting scale while pressed and restores on release, firing
 * onDown and then onClick. Start sizes a box or a circle collider to the component's width.
 */
using UnityEngine;

public class MButton : MUIComponent
{
		
	public delegate void Func(MButton target);
	public Func onClick;
	public Func onDown;
	public Vector2 baseScale;
	public virtual void Start()
	{
		// Captured once so that repeated presses scale from the original size and don't compound.
		baseScale = new Vector2(scaleX, scaleY);
			BoxCollider2D collider = GetComponent<BoxCollider2D>();
			if (collider != null){
	    	collider.size = new Vector2(width, height);
			} else {
				CircleCollider2D circleCollider = GetComponent<CircleCollider2D>();
				if (circleCollider != null) {
					circleCollider.radius = width * 0.5f;
				}
			}
		
	}
	
	void OnMouseDown() {
		scaleX = baseScale.x * 0.8f;
		scaleY = baseScale.y * 0.8f;
	  if (onDown != null) { onDown(this); }
	}
	
	/// <summary>
	/// Unity sends this to the collider that was pressed, so onClick fires even if the pointer was
	/// released elsewhere.
	/// </summary>
	void OnMouseUp() {
		scaleX = baseScale.x * 1f;
		scaleY = baseScale.y * 1f;
	  if (onClick != null) { onClick(this); }
	}
	
	public bool enable {
		get { return GetComponent<Collider2D>().enabled; }
		// A disabled button shows at half alpha and gets no mouse events because its collider is
		// off.
		set { alpha = value ? 1f : 0.5f; GetComponent<Collider2D>().enabled = value; }
	}
	
    public bool visible {
    	get { return _visible; }
    	// Hidden means fully transparent and not clickable.
    	set { _visible = value; alpha = value ? 1 : 0 ; GetComponent<Collider2D>().enabled = value; }
    }
		
	private bool _visible;
}
