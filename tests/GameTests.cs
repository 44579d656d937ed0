/*
 * Plays the Game scene at a chosen level index through Play's typed commands and checks the
 * results. The commands are touches, clicks, trigger enters and exits, keys, axis values and
 * waits. Each test reads the printed output, which names sounds and scene loads, and then reads
 * component state such as input flags, positions, the camera target and saved profile values.
 */
using UnityEngine;
using Xunit;

public class GameTests {

	public GameTests() {
		Play.reset();
	}

	/// <summary>
	/// Sets the level index before booting, because the scene places its level when it starts.
	/// </summary>
	static Game level(int index, RuntimePlatform platform = RuntimePlatform.Android) {
		MApplication.instance.currentLevel = index;
		Play.start("Game", platform);
		return Play.get<Game>("Main Camera");
	}

	static NonPhysicsPlayerTester input(string player) {
		return Play.get<NonPhysicsPlayerTester>(player);
	}

	[Fact]
	public void levelSetupActivatesTheLevelPlacesBothAndLeavesInputToPlayer() {
		// Index 3 is expected to show the object named level4, so object names count from 1.
		level(3);
		Assert.True(Play.find("level4").activeSelf);
		Assert.False(Play.find("level1").activeSelf);
		Assert.Equal(5.879793f, Play.find("Player").transform.position.x);
		Assert.Equal(-3.325688f, Play.find("Player2").transform.position.y);
		Assert.True(Play.find("cross_l").activeSelf);

		// Input stays off during the first half second; after that only the first character takes
		// it.
		Play.run("wait 0.5");
		Assert.True(input("Player").enabled);
		Assert.False(input("Player2").enabled);
	}

	[Fact]
	public void desktopHidesTheTouchArrows() {
		level(0, RuntimePlatform.LinuxPlayer);
		Assert.False(Play.find("cross_l").activeSelf);
		Assert.False(Play.find("cross_u").activeSelf);
	}

	[Fact]
	public void touchArrowsWalkAndJumpTheActiveCharacter() {
		level(0);
		// A began touch on the right arrow sets right_move. An ended or canceled touch clears it,
		// and a began touch after a cancel sets it again.
		Play.run("wait 0.5", "touch cross_r began");
		Assert.True(input("Player").right_move);
		Play.run("wait 0.2", "touch cross_r ended");
		Assert.False(input("Player").right_move);
		Assert.True(Play.find("Player").transform.position.x > -8f);
		Play.run("touch cross_r began", "touch cross_r canceled", "touch cross_r began");
		Assert.True(input("Player").right_move);
		Play.run("touch cross_r canceled");
		Assert.False(input("Player").right_move);

		// A jump lasts under 0.06 s and lifts the player. A second touch that begins while the
		// player is in the air must not set jump again.
		Play.run("touch cross_u began 1");
		Assert.True(input("Player").jump);
		Play.run("wait 0.06");
		Assert.False(input("Player").jump);
		Assert.False(Play.get<CharacterController2D>("Player").isGrounded);
		Play.run("touch cross_u ended 1", "touch cross_u began 2");
		Assert.False(input("Player").jump);
	}

	[Fact]
	public void switchingHandsInputAndCameraOnlyWhileBothStand() {
		Game game = level(0);
		// Switching prints the teleport sound, moves input and the camera to Player2, and leaves
		// the first character idle.
		Assert.Contains("sounds plays teleport", Play.run("wait 0.5", "click SwitchPlayers"));
		Assert.Equal(2, game.activePlayer);
		Assert.False(input("Player").enabled);
		Assert.True(input("Player2").enabled);
		Assert.Same(Play.find("Player2").transform, Play.get<SmoothFollow>("Main Camera").target);
		Assert.Equal(Animator.StringToHash("Idle"), Play.get<Animator>("Player").state);

		// While the active character is jumping, a switch prints nothing and activePlayer stays 2.
		Assert.Equal("", Play.run("touch cross_u began", "click SwitchPlayers"));
		Assert.Equal(2, game.activePlayer);
	}

	[Fact]
	public void pauseOpensOnceAndEscapeClosesIt() {
		level(0);
		// A second click on pause must not open a second menu.
		Play.run("wait 0.5", "click PauseBtn", "click PauseBtn");
		Assert.Single(Engine.objects.FindAll(o => o.name == "Pause(Clone)"));
		Assert.False(input("Player").enabled);

		Play.run("key Escape");
		Assert.Null(Play.find("Pause(Clone)"));
		Assert.True(input("Player").enabled);
	}

	[Fact]
	public void eachCharacterOpensOnlyItsDoorAndGemsArePickedUp() {
		Game game = level(0);
		Play.run("enter Player gem1");
		Assert.Equal(1, game.pickgems);
		Assert.Null(Play.find("gem1"));

		// Each door counts only for its own character; the game ends only when both stand on their
		// own doors.
		Play.run("enter Player2 door1", "enter Player door2");
		Assert.False(game.door1 || game.door2);
		Play.run("enter Player door1");
		Assert.False(game.endgame);
		Play.run("enter Player2 door2");
		Assert.True(game.endgame);
	}

	[Fact]
	public void aWinShowsTheTextAndEarnedStarsAndSavesProgress() {
		level(1);
		// Two of the three star icons are expected to light. The saved score of 2 is what opens
		// Button3 in the selecter.
		string output = Play.run("enter Player gem1", "enter Player gem2", "enter Player2 gem3", "enter Player door1", "enter Player2 door2");
		Assert.Contains("sounds plays win", output);
		MFinish finish = Play.get<MFinish>("Finish(Clone)");
		Assert.Equal("Level complete!", finish.label.text);
		Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(finish.starIcons, s => s.enabled));
		Assert.Equal(2, MApplication.instance.profile.score);
		Assert.Equal(2, MApplication.instance.profile.getStars(1));

		Assert.Contains("scene Menu", Play.run("key Escape"));
		Play.start("Selecter");
		Assert.True(Play.get<MButton>("Button3").enable);
	}

	[Fact]
	public void destroyingACharacterLosesWithNoStars() {
		level(0);
		// Destroying a character ends the level as a loss, with no win sound.
		string output = Play.run("send Player Destroy");
		Assert.DoesNotContain("win", output);
		MFinish finish = Play.get<MFinish>("Finish(Clone)");
		Assert.Equal("Game over", finish.label.text);
		Assert.False(finish.starIcons[0].enabled);
		Assert.Equal(0, MApplication.instance.profile.score);
	}

	[Fact]
	public void switchFlipsAndMovesThePlatformButNotWhileItMoves() {
		level(0);
		PlatformScript platform = Play.get<PlatformScript>("platform");
		// Exiting the switch turns it on and starts the platform moving. While Block is true, a
		// second exit plays no sound and keeps state 1.
		Assert.Contains("sounds plays on", Play.run("exit Player switch"));
		Assert.Equal("switch_on", Play.get<SpriteRenderer>("switch").sprite.name);
		Assert.Equal(1, platform.state);
		Assert.True(platform.Block);
		Assert.DoesNotContain("plays", Play.run("exit Player switch"));
		Assert.Equal(1, platform.state);

		Play.run("wait 2");
		Assert.False(platform.Block);
		// Assert.Equal goes through Vector3.Equals, which accepts any distance below 1e-5.
		Assert.Equal(new Vector3(0, 0, 0), platform.transform.position);
		Assert.Contains("sounds plays off", Play.run("exit Player switch"));
		Assert.Equal("switch_off", Play.get<SpriteRenderer>("switch").sprite.name);
		Assert.Equal(2, platform.state);
		Play.run("wait 2");
		Assert.Equal(new Vector3(0, -4, 0), platform.transform.position);
	}

	[Fact]
	public void changeViewTogglesTheOverview() {
		level(0);
		Camera camera = Play.get<Camera>("Main Camera");
		Play.run("click ChangeView");
		Assert.Equal(9, camera.orthographicSize);
		Assert.Equal(new Vector3(0, 0, -10), camera.transform.position);
		Assert.False(Play.get<SmoothFollow>("Main Camera").enabled);
		Play.run("click ChangeView");
		Assert.Equal(5, camera.orthographicSize);
		Assert.True(Play.get<SmoothFollow>("Main Camera").enabled);
	}

	[Fact]
	public void aPlayerBesideTheBoxPushesItAwayButNotFromAbove() {
		level(0);
		Transform box = Play.find("box").transform, player = Play.find("Player").transform;
		// Standing one unit above the box must not push it; standing beside it pushes it right at
		// speed 1.
		player.position = box.position + new Vector3(-0.5f, 1, 0);
		Play.run("wait 0.02");
		Assert.Equal(0, Play.get<Rigidbody2D>("box").velocity.x);

		player.position = box.position + new Vector3(-0.5f, 0, 0);
		Play.run("wait 0.1");
		Assert.Equal(1, Play.get<Rigidbody2D>("box").velocity.x);
		Assert.True(box.position.x > -7f);
	}

	[Fact]
	public void characterControlFollowsTheHorizontalAxis() {
		level(0);
		// An axis of 0.5 gives a velocity of 2.5, which is five times the axis value.
		Play.run("axis 0.5", "wait 0.02");
		Assert.Equal(new Vector2(2.5f, 0), Play.get<Rigidbody2D>("character").velocity);
	}
}
