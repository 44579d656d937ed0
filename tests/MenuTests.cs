/*
 * Boots the Menu and Selecter scenes through Play and checks where each button and the Escape key
 * lead. Each test reads the printed sound and scene names, then reads the saved profile values.
 * The same checks cover how the selecter shows level locks, stars, its animation and the music
 * that persists between scenes.
 */
using UnityEngine;
using Xunit;

public class MenuTests {

	public MenuTests() {
		Play.reset();
	}

	[Fact]
	public void bootLoadsTheStoredSceneOrTheMenuAndRemovesTheKey() {
		// A boot scene stored under LoadScene is loaded once, and the key is then removed.
		Assert.Contains("scene Selecter", Play.start("Selecter"));
		Assert.False(PlayerPrefs.HasKey("LoadScene"));

		Play.reset();
		Assert.Contains("scene Menu", Play.start());
	}

	[Fact]
	public void playStartsLevelOneOnTheFirstLaunchThroughDummy() {
		Play.start();
		MApplication.instance.currentLevel = 3;
		string output = Play.run("click PlayBtn");
		// Carriage returns are stripped so the check also matches CRLF line endings from
		// Console.WriteLine.
		Assert.Contains("DownSnd plays\nUpSnd plays\nscene dummy\nscene Game", output.Replace("\r", ""));
		Assert.Equal(0, MApplication.instance.currentLevel);
		Assert.Equal(1, MApplication.instance.profile.first_launch);
	}

	[Fact]
	public void playOpensTheSelecterAfterTheFirstLaunchAndSettingsAndEscapeQuit() {
		MApplication.instance.profile.first_launch = 1;
		Play.start();
		Assert.Contains("scene Selecter", Play.run("click PlayBtn"));

		Play.reset();
		Play.start();
		Assert.Contains("scene Settings", Play.run("click SettingsBtn"));

		Play.reset();
		Play.start();
		Play.run("key Escape");
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void selecterOpensButtonsByScoreAndLoadsTheirLevel() {
		// A score of 2 unlocks buttons up to Button3. A locked button shows at half alpha, and
		// clicking it prints nothing.
		MApplication.instance.profile.score = 2;
		Play.start("Selecter");
		Assert.True(Play.get<MButton>("Button3").enable);
		Assert.False(Play.get<MButton>("Button4").enable);
		Assert.Equal(0.5f, Play.get<MButton>("Button4").alpha);
		Assert.Equal("", Play.run("click Button4"));

		Assert.Contains("scene Game", Play.run("click Button3"));
		// Button3 loads level index 2, one below its number.
		Assert.Equal(2, MApplication.instance.currentLevel);
	}

	[Fact]
	public void selecterReturnsToTheMenuOnBackAndEscape() {
		Play.start("Selecter");
		Assert.Contains("scene Menu", Play.run("click BackBtn"));
		Play.start("Selecter");
		Assert.Contains("scene Menu", Play.run("key Escape"));
	}

	[Fact]
	public void levelButtonsLightTheSavedStarsAndHideThemWithoutUseStars() {
		MApplication.instance.profile.setStars(0, 2);
		Play.start("Selecter");
		MStar[] stars = Play.get<MLevelButton>("Button1").stars;
		// With 2 stars saved, the first two stars show at full alpha and the third at half alpha.
		Assert.Equal(new[] { 1f, 1f, 0.5f }, System.Array.ConvertAll(stars, s => s.alpha));
		Assert.False(Play.get<MLevelButton>("Button2").stars[0].enabled);
		Assert.True(stars[0].GetComponent<Renderer>().enabled);

		MApplication.instance.useStars = false;
		Play.start("Selecter");
		Assert.False(Play.get<MLevelButton>("Button1").stars[0].GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void selecterAnimationBobsUpAndBack() {
		Play.start("Selecter");
		Play.run("wait 1");
		// The title is expected at 4.2 after one second and back at 4 after two, checked to two
		// decimals.
		Assert.Equal(4.2f, Play.find("Title").transform.position.y, 2);
		Play.run("wait 1");
		Assert.Equal(4f, Play.find("Title").transform.position.y, 2);
	}

	[Fact]
	public void musicSurvivesSceneLoadsOnceAndFollowsTheProfile() {
		MApplication.instance.profile.first_launch = 1;
		MApplication.instance.profile.musicVolume = 0.3f;
		Play.start();
		GameObject music = Play.find("Music");
		Assert.Equal(0.3f, music.GetComponent<AudioSource>().volume);

		// Turning music off sets its volume to 0 but leaves it playing. The object persists as a
		// single instance across scene loads.
		MApplication.instance.profile.isMusic = false;
		Play.run("click PlayBtn", "click BackBtn");
		Assert.Single(Engine.objects.FindAll(o => o.name == "Music"));
		Assert.Same(music, Play.find("Music"));
		Assert.True(music.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(0f, music.GetComponent<AudioSource>().volume);
	}
}
