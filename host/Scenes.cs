// The game's scenes, which Unity's scene files would hold: each builds its objects with the names
// that the scripts look up and the components that the scripts expect on them.
using UnityEngine;

public static class Scenes {

	/// <summary>
	/// Engine.frame calls this after it has destroyed every object not kept across loads. A name
	/// that no case matches builds nothing and only logs.
	/// </summary>
	public static void build(string scene) {
		Debug.Log("scene " + scene);
		switch (scene) {
			case "dummy": camera().AddComponent<dummy>(); break;
			case "Settings": camera(); break;
			case "Menu": menu(); break;
			case "Selecter": selecter(); break;
			case "Game": game(); break;
		}
	}

	static GameObject make(string name, float x, float y) {
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	static GameObject camera() {
		GameObject go = make("Main Camera", 0, 0);
		// Camera.main finds the camera by this tag.
		go.tag = "MainCamera";
		go.AddComponent<Camera>();
		return go;
	}

	/// <summary>
	/// The default 1×1 box lets click's Raycast hit the button at its position. T is added last, so
	/// its Awake can already see the renderer and collider.
	/// </summary>
	static T button<T>(string name, float x, float y) where T : MButton, new() {
		GameObject go = make(name, x, y);
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<BoxCollider2D>();
		return go.AddComponent<T>();
	}

	/// <summary>
	/// MSound.play looks up an AudioSource on its own object.
	/// </summary>
	static MSound sound(string name) {
		GameObject go = make(name, 0, 0);
		go.AddComponent<AudioSource>();
		return go.AddComponent<MSound>();
	}

	/// <summary>
	/// Disabling the star after adding it sends OnDisable, and MStar then sets alpha to 0.5. The
	/// enabled setter sends this even when the star is on a prefab, which gets no Awake or
	/// OnEnable.
	/// </summary>
	static MStar star(GameObject go, Transform parent) {
		go.transform.parent = parent;
		go.AddComponent<SpriteRenderer>();
		MStar star = go.AddComponent<MStar>();
		star.enabled = false;
		return star;
	}

	static void menu() {
		camera().AddComponent<Menu>();
		button<MButton>("PlayBtn", 0, 2);
		button<MButton>("SettingsBtn", 0, -2);
		sound("UpSnd");
		sound("DownSnd");
		GameObject music = make("Music", 0, 0);
		AudioSource source = music.AddComponent<AudioSource>();
		source.clip = new AudioClip { name = "music" };
		// Play On Awake, for the one that MMusic keeps.
		if (music.AddComponent<MMusic>()) {
			// AddComponent has already run Awake, so an MMusic destroyed there tests false and its
			// source does not play.
			source.Play();
		}
	}

	static void selecter() {
		camera().AddComponent<Selecter>();
		for (int i = 1; i <= 5; i++) {
			// For i from 1 to 5, x = i*2-6 gives -4, -2, 0, 2 and 4.
			MLevelButton level = button<MLevelButton>("Button" + i, i * 2 - 6, 0);
			level.gameObject.AddComponent<SelecterBTN>();
			for (int s = 0; s < 3; s++) {
				// Each button's three stars sit half a unit apart, one unit below it. For Button1
				// at x -4, they are at -4.5, -4 and -3.5.
				level.stars[s] = star(make("star" + (s + 1), i * 2 - 6.5f + s * 0.5f, -1), level.transform);
			}
		}
		button<MButton>("BackBtn", -4, -4);
		sound("UpSnd");
		sound("DownSnd");
		make("Title", 0, 4).AddComponent<SelecterAnimation>();
	}

	static void game() {
		GameObject cam = camera();
		Game game = cam.AddComponent<Game>();
		cam.AddComponent<SmoothFollow>();
		// Pause, Finish and the finish's label and stars are prefabs. They take part in frames
		// only through a clone made by Instantiate, which also points the finish's label and
		// starIcons at the cloned parts.
		game.pause = Engine.prefab("Pause");
		game.pause.AddComponent<MPause>();
		game.finish = Engine.prefab("Finish");
		MFinish finish = game.finish.AddComponent<MFinish>();
		GameObject label = Engine.prefab("label");
		// The label is a child, so cloneTree copies it along with the finish.
		label.transform.parent = game.finish.transform;
		label.AddComponent<TextMesh>();
		finish.label = label.AddComponent<MLabel>();
		for (int s = 0; s < 3; s++) {
			finish.starIcons[s] = star(Engine.prefab("star" + (s + 1)), game.finish.transform);
		}
		GameObject[] levels = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			levels[i] = make("level" + (i + 1), 0, 0);
			// The five levels are empty and start inactive.
			levels[i].SetActive(false);
		}
		game.level1 = levels[0];
		game.level2 = levels[1];
		game.level3 = levels[2];
		game.level4 = levels[3];
		game.level5 = levels[4];
		game.sounds = sound("sounds");
		// The gem count sets how many gems are made below.
		game.gems = 5;

		GameObject player = character("Player", 1);
		character("Player2", 2);
		// Buttons and arrows stand apart from the level, where no character walks.
		button<MButton>("PauseBtn", 20, 20);
		make("SwitchPlayers", 22, 20).AddComponent<BoxCollider2D>().gameObject.AddComponent<SwitchPlayers>();
		make("ChangeView", 24, 20).AddComponent<BoxCollider2D>().gameObject.AddComponent<ChangeViev>().cam = cam.GetComponent<Camera>();
		sound("UpSnd");
		sound("DownSnd");
		string[] crosses = { "cross_l", "cross_r", "cross_u" };
		for (int i = 0; i < crosses.Length; i++) {
			GameObject cross = make(crosses[i], 20 + i * 2, -20);
			// The crosses are tagged Button but have only a collider, no MButton.
			cross.tag = "Button";
			cross.AddComponent<BoxCollider2D>();
		}

		make("door1", 30, 0).AddComponent<BoxCollider2D>();
		make("door2", 32, 0).AddComponent<BoxCollider2D>();
		for (int i = 1; i <= game.gems; i++) {
			// Gem i sits at x = 30+2i, from 32 to 40, at y 4.
			GameObject gem = make("gem" + i, 30 + i * 2, 4);
			gem.tag = "Gem";
			gem.AddComponent<CircleCollider2D>();
		}

		GameObject platform = make("platform", 0, -4);
		platform.AddComponent<SpriteRenderer>();
		// The platform starts at (0, -4). With speed 2, state 1 lifts it 4 units to the origin in
		// two seconds.
		platform.AddComponent<PlatformScript>().onPosition = new Vector3(0, 0, 0);
		GameObject lever = make("switch", 30, -4);
		lever.AddComponent<SpriteRenderer>();
		lever.AddComponent<BoxCollider2D>();
		lever.AddComponent<MAnimatedSprite>().frames = new[] { new Sprite { name = "switch_off" }, new Sprite { name = "switch_on" } };
		// The MSprite goes on the platform, and the switch refers to it.
		lever.AddComponent<switchScript>().platform = platform.AddComponent<MSprite>();

		GameObject box = make("box", -7, -7.882772f);
		box.AddComponent<Rigidbody2D>();
		// The box refers to the first character, Player, and not to Player2.
		box.AddComponent<BoxScropt>().player = player;
		make("character", 40, -10).AddComponent<Rigidbody2D>().gameObject.AddComponent<CharacterControl>();
	}

	/// <summary>
	/// Both characters start at the origin. CharacterController2D takes the y where a character
	/// first moves as its floor.
	/// </summary>
	static GameObject character(string name, int type) {
		GameObject go = make(name, 0, 0);
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<BoxCollider2D>();
		// NonPhysicsPlayerTester looks up CharacterController2D on the same object.
		go.AddComponent<CharacterController2D>();
		go.AddComponent<NonPhysicsPlayerTester>();
		go.AddComponent<Animator>();
		go.AddComponent<MSprite>();
		go.AddComponent<PlayerScript>().type = type;
		return go;
	}
}
