/*
 * Runs one level for two characters. At start it activates the level object chosen by
 * MApplication's currentLevel, places both characters and gives control to the first. Only one
 * character's NonPhysicsPlayerTester is enabled at a time, and activePlayer records which one.
 * Pause, touch input and change_player all act on that character. Touch buttons set movement flags
 * until the finger lifts. Once both door flags are set, Complete scores the collected gems,
 * removes the characters, shows the finish screen and saves the level's stars.
 */
using UnityEngine;

public class Game : MScene {
	
	public GameObject pause;
	public GameObject finish;

	
	public bool door1;
	public bool door2;

	public bool startgame;
	public bool endgame;

	/// <summary>
	/// 1 means the object named Player has control and 2 means Player2; change_player swaps them.
	/// </summary>
	public int activePlayer = 1;
	
	public MSound sounds;
	private AudioClip audio;
	
	public GameObject level1;
	public GameObject level2;
	public GameObject level3;
	public GameObject level4;
	public GameObject level5;

	/// <summary>
	/// gems is the level's total and pickgems the number collected; Complete turns them into a
	/// percentage.
	/// </summary>
	public float gems;
	public float pickgems;

	private int gameStars;
	
	public bool sortByLayer = true;
	
	private CharacterController2D player1;
	private CharacterController2D player2;
		
	
	protected override void InitGui() {
		base.InitGui();
		// Once this is set, the menu's Play button opens level selection instead of starting level
		// 0.
		MApplication.instance.profile.first_launch = 1;
		// Maps each finger to the name of the button it first pressed, so its release can clear
		// the matching flag.
		mapForTouch = new System.Collections.Generic.Dictionary<int, string>();
		Input.multiTouchEnabled = true;
		
		player1 = GameObject.Find("Player").GetComponent<CharacterController2D>();
		player2 = GameObject.Find("Player2").GetComponent<CharacterController2D>();
		
		if (MApplication.instance.currentLevel == 0) { 
			level1.SetActive(true);
			getSprite("Player").x = -9.347754f;
			getSprite("Player").y = -7.882772f;
			getSprite("Player2").x = -10.45328f;
			getSprite("Player2").y = -7.882772f;
		
		}
		if (MApplication.instance.currentLevel == 1) { 
			level2.SetActive(true);
			getSprite("Player").x = -7.917666f;
			getSprite("Player").y = -7.882772f;
			getSprite("Player2").x = -9.023186f;
			getSprite("Player2").y = -7.882772f;
		}
		
		if (MApplication.instance.currentLevel == 2) { 
			level3.SetActive(true);
			getSprite("Player").x = -8.818575f;
			getSprite("Player").y = 4.683167f;
			getSprite("Player2").x = -9.924103f;
			getSprite("Player2").y = 4.676488f;
		}
		if (MApplication.instance.currentLevel == 3) { 
			level4.SetActive(true);
			getSprite("Player").x = 5.879793f;
			getSprite("Player").y = 3.917941f;
			getSprite("Player2").x = -14.27081f;
			getSprite("Player2").y = -3.325688f;

		}
		if (MApplication.instance.currentLevel == 4) { 
			level5.SetActive(true);
			getSprite("Player").x = 6.447464f;
			getSprite("Player").y = 4.565578f;
			getSprite("Player2").x = -14.50393f;
			getSprite("Player2").y = 4.544374f;
		}
		
	 	// Half a second later Player's controls are enabled and Player2's disabled, so only the
	 	// first character responds at the start.
	 	Invoke ("startGame", 0.5f);
		
		Invoke ("DisablePlayer2", 0.5f);

		// The camera starts on Player, matching the initial activePlayer of 1.
		GameObject.Find("Main Camera").GetComponent<SmoothFollow>().target = GameObject.Find("Player").transform;
		
		getButton("PauseBtn").onDown = (MButton obj) => {
			getSound("DownSnd").play();
		};
		
		getButton("PauseBtn").onClick = (MButton obj) => {
			getSound("UpSnd").play();
			showPause();
		};

	
			if (MApplication.isDesktop) {
		if (Application.platform != RuntimePlatform.Android || Application.platform != RuntimePlatform.IPhonePlayer) {
			GameObject.Find("cross_l").SetActive(false);
			GameObject.Find("cross_r").SetActive(false);
			GameObject.Find("cross_u").SetActive(false);			
		}
			}
			
	}

	void DisablePlayer2() {
		GameObject.Find("Player").GetComponent<NonPhysicsPlayerTester>().enabled = true;
		GameObject.Find("Player2").GetComponent<NonPhysicsPlayerTester>().enabled = false;
	}
	
	void showPause() {
		// A pause menu already showing means there is nothing more to do.
		if(MPause.shown) {
			return;
		}

		if (activePlayer == 1 && GameObject.Find("Player") != null) {
			GameObject.Find("Player").GetComponent<NonPhysicsPlayerTester>().enabled = false;
		}
				
		if (activePlayer == 2 && GameObject.Find("Player") != null) {
			GameObject.Find("Player2").GetComponent<NonPhysicsPlayerTester>().enabled = false;
		}		

		Instantiate(pause);
	}
	
	void showFinish(string text, float passlevel, bool complete) {
		
		if (GameObject.Find("cross_l") != null) {
			GameObject.Find("cross_l").SetActive(false);
		}
		
		if (GameObject.Find("cross_r") != null) {
			GameObject.Find("cross_r").SetActive(false);
		}
		
		if (GameObject.Find("cross_u") != null) {
			GameObject.Find("cross_u").SetActive(false);
		}
		
		GameObject.Find("SwitchPlayers").SetActive(false);	
		GameObject.Find("PauseBtn").SetActive(false);	
			
		
		
		// Stars come from the percentage of gems picked: 80 or more gives 3, 50 or more gives 2,
		// 30 or more gives 1, and 15 or less gives 0. A loss gives 0.
		if (complete) {
			if (passlevel <=  15f) {
				gameStars = 0;
			}	
			if (passlevel >=  30f) {
				gameStars = 1;
			}	
			if (passlevel >=  50) {
				gameStars = 2;
			}
			if (passlevel >=  80) {
				gameStars = 3;
			}
			// The text argument is replaced by the localized win or lose string.
			text = Localization.getText("win");
		} else {
			text = Localization.getText("lose");
			gameStars = 0;
		
		}		

		GameObject f = Instantiate(finish);
		MFinish finishScript = f.GetComponent<MFinish>();	
		finishScript.label.text = text;
		finishScript.stars = gameStars;
		
	}
	
	public void Complete(bool complete, int stars) {
		
		endgame =  true;
	
		// Turning off the pause button's collider stops it taking clicks once the level has ended.
		GameObject.Find("PauseBtn").GetComponent<Collider2D>().enabled = false;
		
		// Equals the collected share as a percentage: with 10 gems and 6 picked, 100 - 4 / 10 *
		// 100 gives 60, which earns 2 stars.
		float passlevel = 100f - (gems - pickgems) / gems * 100f;
		GameObject.Find("Main Camera").GetComponent<SmoothFollow>().enabled = false;
		
		Destroy(GameObject.Find("Player").gameObject);
		Destroy(GameObject.Find("Player2").gameObject);
		
		showFinish("Game Over", passlevel, complete);
		
		// On a win the score is set by level index: level 0 stores 1, rising to 4 for level 3.
		if (complete) {
			audioPlay("win");
			if (MApplication.instance.currentLevel == 0) {
				
				MApplication.instance.profile.score = 1;

				
				
			}
			if (MApplication.instance.currentLevel == 1) {
				
				MApplication.instance.profile.score = 2;
				
			}
			if (MApplication.instance.currentLevel == 2) {
				
				MApplication.instance.profile.score = 3;
				
			}
			if (MApplication.instance.currentLevel == 3) {
				
				MApplication.instance.profile.score = 4;
				

				
			}
			
			
			// Saves the gameStars shown on the results screen.
			MApplication.instance.profile.setStars(MApplication.instance.currentLevel, gameStars);
			
			MApplication.instance.profile.maxLevels++;
			
		}
		
	}
	
	/// <summary>
	/// Swaps control between the two characters. The one losing control plays its Idle animation,
	/// and the camera follows the one gaining it. Nothing happens if the active character has been
	/// destroyed.
	/// </summary>
	public void change_player() {
		
		if (activePlayer == 1 && GameObject.Find("Player") != null) {
			activePlayer = 2;
			GameObject.Find("Player").GetComponent<NonPhysicsPlayerTester>().enabled = false;
			GameObject.Find("Player2").GetComponent<NonPhysicsPlayerTester>().enabled = true;
			GameObject.Find("Player").GetComponent<Animator>().Play (Animator.StringToHash("Idle"));
			GameObject.Find("Main Camera").GetComponent<SmoothFollow>().target = GameObject.Find("Player2").transform;
		} else
		

		
		if (activePlayer == 2 && GameObject.Find("Player2") != null) {
			activePlayer = 1;
			GameObject.Find("Player").GetComponent<NonPhysicsPlayerTester>().enabled = true;
			GameObject.Find("Player2").GetComponent<NonPhysicsPlayerTester>().enabled = false;
			GameObject.Find("Player2").GetComponent<Animator>().Play (Animator.StringToHash("Idle"));
			GameObject.Find("Main Camera").GetComponent<SmoothFollow>().target = GameObject.Find("Player").transform;
		}
	}
	
	private System.Collections.Generic.Dictionary<int, string> mapForTouch;

	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			OnBackClick();
		}

		
		foreach (Touch touch in Input.touches) {
			Ray ray = Camera.main.ScreenPointToRay(touch.position);
			RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
			
			#region touch down
			if (touch.phase == TouchPhase.Began) {
				if (hit.collider != null) {
					
					if (hit.collider.gameObject.tag == "Button") {
						
						
						switch (hit.collider.gameObject.name) {
							case "cross_l":
							if (activePlayer == 1) {
							GameObject.Find("Player").GetComponent<NonPhysicsPlayerTester>().left_move = true;
							}
							
							if (activePlayer == 2) {
							GameObject.Find("Player2").GetComponent<NonPhysicsPlayerTester>().left_move = true;
							}
							break;
							case "cross_r":
							if (activePlayer == 1) {
							GameObject.Find("Player").GetComponent<NonPhysicsPlayerTester>().right_move = true;
							}
							
							if (activePlayer == 2) {
							GameObject.Find("Player2").GetComponent<NonPhysicsPlayerTester>().right_move = true;
							}
							break;
							case "cross_u":
							// A jump starts only when both characters are grounded; drop clears
							// the flag 0.05 seconds later, so the jump acts as a short pulse.
							if (player1.isGrounded && player2.isGrounded) {
							
							if (activePlayer == 1) {
							GameObject.Find("Player").GetComponent<NonPhysicsPlayerTester>().jump = true;
							}
							
							if (activePlayer == 2) {
							GameObject.Find("Player2").GetComponent<NonPhysicsPlayerTester>().jump = true;
							}
							
							Invoke("drop", 0.05f);
							}
							break;
							
							
						}
						
						// Only touches that began on a Button-tagged collider are recorded here.
						mapForTouch.Add(touch.fingerId, hit.collider.gameObject.name);
					}

				}
			}
			#endregion

						// On release or cancel, clears the movement flag of the button this finger first
						// pressed. The jump button needs no release because drop clears it.
						if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
							if (mapForTouch.ContainsKey(touch.fingerId)) {
								
								string tName;
								mapForTouch.TryGetValue(touch.fingerId, out tName);
								mapForTouch.Remove(touch.fingerId);
								
								
								
								// The button is looked up again by its stored name, so a button
								// missing at release time clears nothing.
								if(GameObject.Find(tName) != null) {
											if (GameObject.Find(tName).tag == "Button") {
														switch (GameObject.Find(tName).name) {
							case "cross_l":
							if (activePlayer == 1  && GameObject.Find("Player") != null) {
								GameObject.Find("Player").GetComponent<NonPhysicsPlayerTester>().left_move = false;
							}
							
							if (activePlayer == 2  && GameObject.Find("Player2") != null) {
								GameObject.Find("Player2").GetComponent<NonPhysicsPlayerTester>().left_move = false;
							}
							break;
							case "cross_r":
							if (activePlayer == 1  && GameObject.Find("Player") != null) {
								GameObject.Find("Player").GetComponent<NonPhysicsPlayerTester>().right_move = false;
							}
							
							if (activePlayer == 2 && GameObject.Find("Player2") != null) {
								GameObject.Find("Player2").GetComponent<NonPhysicsPlayerTester>().right_move = false;
							}
							break;
			}
											
											
											}		

								}
							}
						}
		}
	}
	
	/// <summary>
	/// Clears the jump flag on both characters, whichever one was active.
	/// </summary>
	void drop() {
				
		GameObject.Find("Player").GetComponent<NonPhysicsPlayerTester>().jump = false;
		GameObject.Find("Player2").GetComponent<NonPhysicsPlayerTester>().jump = false;
						
	}
	
	/// <summary>
	/// The level counts as won only when door1 and door2 are both true.
	/// </summary>
	public void check_door() {
		
		if (door1 && door2) {
			Complete(true, 3);
		}
		
	}
	
	/// <summary>
	/// Escape pauses the game. A second press while the pause menu shows gives control back to the
	/// active character and destroys the menu. Once the game has ended, Escape loads Menu instead.
	/// </summary>
	void OnBackClick() {
		if(!endgame) {
			if (GameObject.Find("Pause(Clone)")) {
				if(GameObject.Find("Pause(Clone)").gameObject.activeSelf) {
					
					if (GameObject.Find("Main Camera").GetComponent<Game>().activePlayer == 1) {
						GameObject.Find("Player").GetComponent<NonPhysicsPlayerTester>().enabled = true;
					}
					
					if (GameObject.Find("Main Camera").GetComponent<Game>().activePlayer == 2) {
						GameObject.Find("Player2").GetComponent<NonPhysicsPlayerTester>().enabled = true;
					}
					
					
					Destroy(GameObject.Find("Pause(Clone)").gameObject);
				}
			} else {
				showPause();
			}
		} else {
			Application.LoadLevel("Menu");
		}
		
	}
	
	/// <summary>
	/// Runs half a second after InitGui through Invoke.
	/// </summary>
	void startGame() {
		startgame = true;
	}
	
	
	/// <summary>
	/// Plays the clip found in Resources at sounds/ plus src through the sounds object; a missing
	/// clip plays nothing.
	/// </summary>
	public void audioPlay(string src) {
		audio = Resources.Load("sounds/" + src) as AudioClip;
		if (audio != null) {
			sounds.GetComponent<AudioSource>().clip = audio;
			sounds.play();
		}
		
	}
}
