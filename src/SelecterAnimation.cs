/*
 * Bobs the object forever with LeanTween, with each move's completion starting the opposite move,
 * 0.2 units up or down over one second. The scale pair between 0.2 and 0.26 and the fade pair
 * between 0.5 and full alpha chain the same way, but Start begins only the move loop.
 */
using UnityEngine;

public class SelecterAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		move_in();
	}

	void fade_out()
	{
		LeanTween.alpha(gameObject, 1, 1).setEase(LeanTweenType.linear).setOnComplete(fade_in);
	}

	void scale_in()
	{
		LeanTween.scaleX(gameObject, 0.2f, 1);
		LeanTween.scaleY(gameObject, 0.2f, 1).setOnComplete(scale_out);

	}

	void scale_out()
	{
		LeanTween.scaleX(gameObject, 0.26f, 1);
		LeanTween.scaleY(gameObject, 0.26f, 1).setOnComplete(scale_in);
	}

	void move_in()
	{
		// Each target is relative to the position when that leg starts, which is where the
		// previous leg ended.
		LeanTween.move(gameObject, new Vector2(gameObject.transform.position.x, gameObject.transform.position.y + 0.2f),1 ).setOnComplete(move_out);

	}

	void move_out()
	{
		LeanTween.move(gameObject, new Vector2(gameObject.transform.position.x, gameObject.transform.position.y - 0.2f),1 ).setOnComplete(move_in);

	}

	void fade_in()
	{
		LeanTween.alpha(gameObject, 0.5f, 1).setEase(LeanTweenType.linear).setOnComplete(fade_out);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
