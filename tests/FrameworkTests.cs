/*
 * Checks the shared framework pieces one at a time: CSV and localized text, the saved profile,
 * frame-by-frame sprite animation, named music, cached textures, banner sizing, and button and
 * label behaviour. Each test builds its own objects, advances time with Engine.frame where
 * animation matters, and reads the results back from components and PlayerPrefs.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class FrameworkTests {

	/// <summary>
	/// xUnit creates a new instance for each test, so this resets the scene objects, PlayerPrefs
	/// and the music list before every test.
	/// </summary>
	public FrameworkTests() {
		Play.reset();
	}

	[Fact]
	public void csvReaderSplitsCellsAndLocalizationFindsTheShippedTexts() {
		// Writes the table into the Resources folder that Resources.Load searches; the escaped
		// backslash-n and backslash-t in the file must come back as a real newline and tab.
		File.WriteAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "table.txt"), "key\ttext\r\nwin\tone\\ntwo\r\ntab\tx\\ty");
		CSVReader reader = new CSVReader("table");
		Assert.Equal(3, reader.data.Count);
		Assert.Equal(new[] { "key", "text" }, reader.data[0]);
		Assert.Equal("one\ntwo", reader.data[1][1]);
		Assert.Equal("x\ty", reader.data[2][1]);
		Assert.Null(new CSVReader("missing").data);

		Assert.Equal("Level complete!", Localization.getText("win"));
		Assert.Equal("Game over", Localization.getText("lose"));
		Assert.Equal("other", Localization.getText("other"));
	}

	[Fact]
	public void profileStoresDefaultsKeepsOnlyLevelIncreasesAndStarsPerLevel() {
		BaseProfile profile = new BaseProfile();
		Assert.True(profile.isSound);
		Assert.Equal(1, PlayerPrefs.GetInt("isSound"));
		Assert.Equal(0.5f, profile.musicVolume);
		Assert.True(PlayerPrefs.HasKey("musicVolume"));

		Assert.Equal(1, profile.levels);
		// Setting 3 reads back 4, one above the value set; setting 2 afterwards would mean 3,
		// which is below 4, so the count stays.
		profile.levels = 3;
		Assert.Equal(4, profile.levels);
		profile.levels = 2;
		Assert.Equal(4, profile.levels);

		profile.setStars(2, 3);
		Assert.Equal(3, profile.getStars(2));
		Assert.Equal(0, profile.getStars(1));
	}

	static MAnimatedSprite animated(float fps) {
		GameObject go = new GameObject("anim");
		go.AddComponent<SpriteRenderer>();
		MAnimatedSprite sprite = go.AddComponent<MAnimatedSprite>();
		sprite.frames = new[] { new Sprite { name = "f1" }, new Sprite { name = "f2" }, new Sprite { name = "f3" }, new Sprite { name = "f4" } };
		sprite.fps = fps;
		Engine.frame();
		return sprite;
	}

	static void frames(int count) {
		for (int i = 0; i < count; i++) {
			Engine.frame();
		}
	}

	[Fact]
	public void animatedSpritePlaysRangesAtItsFps() {
		MAnimatedSprite sprite = animated(10);
		// Frames are numbered from 1. The expected values fit one step per 0.1 s at 0.02 s per
		// frame: 8 frames make 0.16 s, one step from 2 to 3; 10 more reach 0.36 s, three steps, 2
		// to 3 to 4 and back to 2.
		sprite.play(2, 4);
		frames(8);
		Assert.Equal(3, sprite.currentFrame);
		Assert.Equal("f3", sprite.GetComponent<SpriteRenderer>().sprite.name);
		frames(10);
		Assert.Equal(2, sprite.currentFrame);
		Assert.True(sprite.playing);

		sprite.play(1, 4);
		frames(1);
		Assert.Equal(1, sprite.currentFrame);
	}

	[Fact]
	public void animatedSpriteEndsAOnceSequenceWithOneCallback() {
		MAnimatedSprite sprite = animated(10);
		int calls = 0;
		sprite.play(new[] { 1, 2, 3 }, true, target => calls++);
		frames(50);
		Assert.Equal(1, calls);
		Assert.False(sprite.playing);
		Assert.Equal(3, sprite.currentFrame);

		// This sequence starts on 3, its own last value, so showing 1 after one step must not end
		// it; the second callback comes only at the real end.
		sprite.play(new[] { 3, 1, 2, 3 }, true, target => calls++);
		frames(8);
		Assert.Equal(1, sprite.currentFrame);
		frames(50);
		Assert.Equal(2, calls);
		Assert.Equal(3, sprite.currentFrame);
	}

	[Fact]
	public void animatedSpriteGotoAndStopClampsToItsFrames() {
		MAnimatedSprite sprite = animated(10);
		// Out-of-range frames clamp: 9 gives 4, and 0 gives 1.
		sprite.gotoAndStop(9);
		Assert.Equal(4, sprite.currentFrame);
		sprite.gotoAndStop(0);
		Assert.Equal(1, sprite.currentFrame);
		Assert.Equal("f1", sprite.GetComponent<SpriteRenderer>().sprite.name);
	}

	static MMusic music(string name) {
		GameObject go = new GameObject(name);
		go.AddComponent<AudioSource>().Play();
		return go.AddComponent<MMusic>();
	}

	[Fact]
	public void musicKeepsTheFirstOfANameAndReachesEverySource() {
		MMusic first = music("Music");
		MMusic second = music("Music");
		MMusic other = music("Other");
		// The second MMusic named Music is expected to be destroyed, which its bool conversion
		// reports as false.
		Assert.False(second);
		Assert.True(first.GetComponent<AudioSource>().isPlaying);

		MMusic.volume = 0.3f;
		Assert.Equal(0.3f, first.GetComponent<AudioSource>().volume);
		Assert.Equal(0.3f, other.GetComponent<AudioSource>().volume);

		MMusic.stop("Music");
		Assert.False(first.GetComponent<AudioSource>().isPlaying);
		Assert.True(other.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void assetsLoadATextureOnce() {
		Texture2D texture = MAssets.getTexture("blank");
		Assert.NotNull(texture);
		Assert.Same(texture, MAssets.getTexture("blank"));
	}

	[Fact]
	public void bannerKeepsItsRatioToTheShorterSide() {
		// With the stub's 640 by 960 screen the shorter side is 640, so the banner fills the width
		// and is 100 high.
		MBanner.resize();
		Assert.Equal(640, MBanner.width);
		Assert.Equal(100, MBanner.height);
	}

	[Fact]
	public void buttonShrinksWhilePressedAndDimsWhenDisabledAndLabelReachesItsTextMesh() {
		GameObject go = new GameObject("button");
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<BoxCollider2D>();
		MButton button = go.AddComponent<MButton>();
		string calls = "";
		button.onDown = b => calls += "down ";
		button.onClick = b => calls += "click";
		Engine.frame();

		// Down is expected to shrink the button to 0.8 and fire onDown; up restores scale 1 and
		// fires onClick.
		go.SendMessage("OnMouseDown");
		Assert.Equal(0.8f, button.scaleX);
		Assert.Equal("down ", calls);
		go.SendMessage("OnMouseUp");
		Assert.Equal(1f, button.scaleY);
		Assert.Equal("down click", calls);

		button.enable = false;
		Assert.Equal(0.5f, button.alpha);
		Assert.False(go.GetComponent<Collider2D>().enabled);

		GameObject text = new GameObject("label");
		TextMesh mesh = text.AddComponent<TextMesh>();
		MLabel label = text.AddComponent<MLabel>();
		label.text = "hello";
		label.textSize = 2;
		label.textColor = new Color(1, 0, 0, 1);
		Assert.Equal("hello", mesh.text);
		Assert.Equal(2, mesh.characterSize);
		Assert.Equal(0, mesh.color.g);
	}
}
