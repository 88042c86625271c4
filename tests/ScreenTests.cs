/*
 * Checks that the main camera is letterboxed by the four bar cameras. It also checks that the
 * background music, the banner and the sound on/off choice survive a change of scene without
 * duplicating.
 */
using UnityEngine;
using Xunit;

// J20: sound, screen and camera.
public class ScreenTests
{
	static Rect RectOf(string name) => GameObject.Find(name).camera.rect;

	/// <summary>
	/// Compares the main camera rect within 1e-4, then checks that each bar ends where the rect
	/// begins. The left bar is as wide as x, the right bar starts at x + width, and top and bottom
	/// do the same on y.
	/// </summary>
	static void Boxed(float x, float y, float width, float height)
	{
		Rect r = RectOf("Main Camera");
		Assert.Equal(new[] { x, y, width, height }, new[] { r.x, r.y, r.width, r.height }, (a, b) => System.Math.Abs(a - b) < 1e-4f);
		Assert.Equal(r.x, RectOf("Main Camera/BarraLEFT").width);
		Assert.Equal(r.x + r.width, RectOf("Main Camera/BarraRIGHT").x);
		Assert.Equal(r.y, RectOf("Main Camera/BarraTOP").height);
		Assert.Equal(r.y + r.height, RectOf("Main Camera/BarraBOTTOM").y);
	}

	[Fact]
	public void TheCameraIsBoxedToItsRatioAndTheMusicBannerAndSoundChoiceLastAcrossScenes()
	{
		Host.Boot();
		Screen.width = 1136;
		Screen.height = 640;
		Application.LoadLevel("map");
		Player.Frame();
		// At 1136x640 a width of 0.75117 gives about 853 pixels against 640, a 4:3 view, with (1 -
		// 0.75117) / 2 left on each side.
		Boxed(0.12441f, 0, 0.75117f, 1);
		AudioSource music = GameObject.Find("background").audio;
		BannerGUI banner = BannerGUI.Instance;
		Assert.True(music.isPlaying);
		GameObject som = GameObject.Find("Som");
		Assert.True(Player.Tap(som));
		Assert.False(music.isPlaying);
		Assert.Same(som.GetComponent<SoundController>().texOff, som.renderer.material.mainTexture);
		Assert.Equal(1, ControlTexture.materialsUsages["mapa/fundo"]);

		Screen.width = 1280;
		Screen.height = 1024;
		AmyPersistentData.instance.currentMission = 0;
		Application.LoadLevel("in-game");
		Player.Frame();
		// 1280x1024 is narrower than 4:3, so the bars go on top and bottom: 1024 x 0.9375 = 960,
		// and 1280 / 960 is 4:3.
		Boxed(0, 0.03125f, 1, 0.9375f);
		// After the change of scene, nothing the map scene loaded is left in the loaded material
		// list.
		Assert.Empty(ControlTexture.loadedMaterials);
		Assert.Single(Object.FindObjectsOfType(typeof(dontdestroysound)));
		Assert.Single(Object.FindObjectsOfType(typeof(BannerGUI)));
		Assert.Same(music, GameObject.Find("background").audio);
		Assert.Same(banner, BannerGUI.Instance);
		som = GameObject.Find("Som");
		Assert.Same(som.GetComponent<SoundController>().texOff, som.renderer.material.mainTexture);
		Assert.False(music.isPlaying);
		Assert.True(Player.Tap(som));
		Assert.True(music.isPlaying);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void TheTitleQuitButtonQuits()
	{
		Host.Boot();
		Assert.True(Player.Tap(GameObject.Find("Splash")));
		string output = Host.Output(() => Assert.True(Player.Tap(GameObject.Find("QuitButton"))));
		Assert.Equal(1, Host.Count(output, "Application.Quit"));
	}
}
