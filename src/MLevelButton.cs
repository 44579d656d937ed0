/*
 * A level button with star slots; at Start, after the base collider sizing, every star renderer is
 * shown or hidden by the application's useStars flag.
 */
using UnityEngine;

public class MLevelButton : MButton {
	
	public BoxCollider2D collider;
	public MStar[] stars = new MStar[3];
	
    public override void Start() {
		base.Start();
		showStar();
	}
	
	public void SetStars(int max)
	{
		// Enables the first max stars; stars at or beyond max keep their state, and a max larger
		// than the array enables them all.
		for(int i=0; i<stars.Length ; i++)
		{
			if(i<max)
			{
				stars[i].enabled = true;
			}
		}
	}
	
	void showStar()
	{

		if(MApplication.instance.useStars)
		{
			for(int i=0; i<stars.Length ;i++)
			{
				stars[i].GetComponent<Renderer>().enabled = true;
			}
		}
		else
		{
			for(int i=0; i<stars.Length ;i++)
			{
				stars[i].GetComponent<Renderer>().enabled = false;
			}
		}
	}

}
