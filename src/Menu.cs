/*
 * Wires the main menu's buttons, each playing a down sound on press and an up sound on release
 * before it acts. Settings opens its scene. Play starts level 0 directly while first_launch is 0
 * and opens level selection after that. Back quits the application.
 */
using UnityEngine;

public class Menu : MScene {

	public GameObject moreGames;
	
	private MButton SettingsBtn;
	private MButton PlayBtn;
	private MButton MoreBtn;
	private MLabel moreGamesLabel;
	private MLabel logo_label;
	
	public MUIComponent Logo;
	
	
	protected override void InitGui() {
		base.InitGui();

		SettingsBtn = getButton("SettingsBtn");
		PlayBtn = getButton("PlayBtn");

		if (SettingsBtn != null) {
			SettingsBtn.onClick = (MButton obj) => {
				getSound("UpSnd").play();
				Application.LoadLevel("Settings");
			};
			SettingsBtn.onDown = (MButton obj) => {
				getSound("DownSnd").play();
			};
		}
		
		
		if (PlayBtn != null) {
			PlayBtn.onClick = (MButton obj) => {
				getSound("UpSnd").play();
				// first_launch reads 0 until it is set, and Game's InitGui sets it to 1.
				if (MApplication.instance.profile.first_launch == 0) {
					MApplication.instance.currentLevel = 0;
					MApplication.instance.LoadScene("Game");
				} else {
				MApplication.instance.LoadScene("Selecter");
				}
			};
			PlayBtn.onDown = (MButton obj) => {
				getSound("DownSnd").play();
			};
		}
		
		if (MoreBtn != null) {
			MoreBtn.onClick = (MButton obj) => {
				Instantiate(moreGames);
			};		
		}

		if (moreGamesLabel != null) {
			 moreGamesLabel.GetComponent<Renderer>().sortingLayerName = "ui";
			 moreGamesLabel.GetComponent<Renderer>().sortingOrder = 1;
    	}

		
	}
	
	protected override void OnBackClick() {
		base.OnBackClick();
		Application.Quit();
	}
}
