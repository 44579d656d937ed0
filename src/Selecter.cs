/*
 * Level selection screen: each of the five level buttons stores its zero-based index as
 * MApplication's currentLevel and loads Game. Back returns to Menu. Each level button also shows
 * the stars saved for its level.
 */
using UnityEngine;

public class Selecter : MScene {

	protected override void InitGui() {
		base.InitGui();

		getButton("Button1").onClick = (MButton obj) => {
			getSound("UpSnd").play();
			MApplication.instance.currentLevel = 0;
			Application.LoadLevel("Game");
		};

		getButton("Button2").onClick = (MButton obj) => {
			getSound("UpSnd").play();
			MApplication.instance.currentLevel = 1;
			Application.LoadLevel("Game");
		};
		
		getButton("Button3").onClick = (MButton obj) => {
			getSound("UpSnd").play();
			MApplication.instance.currentLevel = 2;
			Application.LoadLevel("Game");
		};
		
		getButton("Button4").onClick = (MButton obj) => {
			getSound("UpSnd").play();
			MApplication.instance.currentLevel = 3;
			Application.LoadLevel("Game");
		};
		
		getButton("Button5").onClick = (MButton obj) => {
			getSound("UpSnd").play();
			MApplication.instance.currentLevel = 4;
			Application.LoadLevel("Game");
		};
		
		getButton("BackBtn").onClick = (MButton obj) => {
			getSound("UpSnd").play();
			Application.LoadLevel("Menu");
		};

		getButton("BackBtn").onDown = (MButton obj) => {
			getSound("DownSnd").play();
		};

		// Buttons are numbered from 1 and levels from 0, so Button1 shows getStars(0). Each button
		// must be an MLevelButton, or the cast throws.
		for (int i = 1; i <= 5; i++) {
			((MLevelButton)getButton("Button" + i)).SetStars(MApplication.instance.profile.getStars(i - 1));
		}
		
	}
	
	protected override void OnBackClick() {
		base.OnBackClick();
		Application.LoadLevel("Menu");
	}
}
