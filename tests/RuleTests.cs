/*
 * Checks the app's scene rules by building a Session per scene and driving it with the Player's
 * text commands. Handler picks the button script that holds the group indices for a scene. Step
 * seeds those indices and fires one Next or Previous. The tests compare indices, switched-on group
 * members, the close-up panel, the playing bio clip, tutorial pages, loading textures and written
 * screenshots with fixed expectations.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules the jobs rest on: stepping through the groups, the close-up band, the bio flags, the
// tutorial's ends, the loading frames and which screenshot button captures.
public class RuleTests
{
	/// <summary>
	/// The scene name decides which button script holds the indices, and any scene other than
	/// Vuforia or General, such as Metaio, falls to MetaioGUIButtons.
	/// </summary>
	static dynamic Handler(Session s)
	{
		switch (s.Scene)
		{
			case "Vuforia": return s.Script<VirtualButtonEventHandler>();
			case "General": return s.Script<VirtualButtonEventHandlerGeneral>();
			default: return s.Script<MetaioGUIButtons>();
		}
	}

	// From main, villain and gf indices, one Next (+1) or Previous (-1): the indices reached.
	static int[] Step(Session s, int main, int villain, int gf, int direction)
	{
		dynamic h = Handler(s);
		h.setCurrentIndex(main);
		h.setCurrentIndexVillain(villain);
		h.setCurrentIndexGF(gf);
		string button = direction > 0 ? "Next" : "Previous";
		// Metaio is driven by a screen tap, while the other scenes take a press followed by a
		// release of the matching virtual button.
		if (s.Scene == "Metaio") s.Do("tap " + button);
		else s.Do("press VirtualButton" + button, "release VirtualButton" + button);
		return new int[] { h.getCurrentIndex(), h.getCurrentIndexVillain(), h.getCurrentIndexGF() };
	}

	[Fact]
	public void NextAndPreviousWrapAtTheEndsAndSkipPairs()
	{
		foreach (string scene in new[] { "Vuforia", "Metaio" })
		{
			Session s = new Session(scene);
			// From main 4, Next wraps main to 0, while villain and gf 0 both move to 1, and each
			// group then shows members 1 and 2 together.
			Assert.Equal(new[] { 0, 1, 1 }, Step(s, 4, 0, 0, 1));
			Assert.Equal(new[] { 1, 2 }, s.Shown("villain"));
			Assert.Equal(new[] { 1, 2 }, s.Shown("gf"));
			// Villain 1 jumps to 3, past the pair 1 and 2 already shown.
			Assert.Equal(new[] { 1, 3, 3 }, Step(s, 0, 1, 1, 1));
			Assert.Equal(new[] { 3, 4 }, s.Shown("villain"));
			Assert.Equal(new[] { 2, 5, 0 }, Step(s, 1, 3, 6, 1));
			// Villain 8 is the last and wraps to 0, just as gf 6 wraps to 0 on the line above.
			Assert.Equal(new[] { 3, 0, 3 }, Step(s, 2, 8, 2, 1));
			// Previous from all zeros wraps each index to the top of its range: main 4, villain 8,
			// gf 6.
			Assert.Equal(new[] { 4, 8, 6 }, Step(s, 0, 0, 0, -1));
			Assert.Equal(new[] { 0, 4, 2 }, Step(s, 1, 5, 3, -1));
			Assert.Equal(new[] { 3, 4 }, s.Shown("villain"));
			Assert.Equal(new[] { 1, 2, 0 }, Step(s, 2, 4, 2, -1));
		}
		Session general = new Session("General");
		// In General, villain and gf top out at 5, so 4, 5, 5 all wrap to 0, and Next from 1
		// reaches 2 with only villain 2 shown.
		Assert.Equal(new[] { 0, 0, 0 }, Step(general, 4, 5, 5, 1));
		Assert.Equal(new[] { 1, 2, 2 }, Step(general, 0, 1, 1, 1));
		Assert.Equal(new[] { 2 }, general.Shown("villain"));
		Assert.Equal(new[] { 4, 5, 5 }, Step(general, 0, 0, 0, -1));
		Assert.Equal(new[] { 0, 1, 1 }, Step(general, 1, 2, 2, -1));
	}

	[Fact]
	public void CloseUpBandTakesBothEdgeValuesAndNothingPast()
	{
		foreach (string scene in new[] { "Vuforia", "General", "Metaio" })
		{
			// Vuforia's band is 15 to 60 and the other scenes' is 30 to 45, with both ends
			// included.
			int low = scene == "Vuforia" ? 15 : 30, high = scene == "Vuforia" ? 60 : 45;
			Session s = new Session(scene);
			// Metaio is tested without a track found command.
			if (scene != "Metaio") s.Do("track found");
			foreach (int band in new[] { low - 1, low, high, high + 1 })
			{
				// Each band value covers camera readings band*50 to band*50+49, so band 15 sends
				// 750 and then 799, and after both the container must be on exactly when the band
				// lies inside.
				s.Do("camera " + band * 50, "camera " + (band * 50 + 49));
				Assert.True(s.Active("infoContainer") == (band >= low && band <= high), scene + " at " + band);
			}
		}
	}

	[Fact]
	public void EachBioPlaysOncePerSessionVillainEightToo()
	{
		foreach (string scene in new[] { "Vuforia", "Metaio" })
		{
			Session s = new Session(scene, 2);
			string controller = scene == "Vuforia" ? "DistanceControllerScript" : "Metaio_DistanceControllerScript";
			s.Do(scene == "Vuforia" ? "press VirtualButtonVillain" : "tap Villain", "track found");
			dynamic h = Handler(s);
			h.setCurrentIndexVillain(0);
			s.Do("camera 2000");
			Assert.Equal("villainBioArray 0", s.Playing(controller));
			h.setCurrentIndexVillain(8);
			// Moving out to 4000 and back to 2000 gives each later check a fresh approach.
			s.Do("camera 4000", "camera 2000");
			Assert.Equal("villainBioArray 8", s.Playing(controller));
			s.Do("camera 4000", "camera 2000");
			// Villain 8's bio has already played, so a second approach plays nothing, and
			// returning to villain 0 does not replay its bio either.
			Assert.Equal("none", s.Playing(controller));
			h.setCurrentIndexVillain(0);
			s.Do("camera 4000", "camera 2000");
			Assert.Equal("none", s.Playing(controller));
		}
	}

	[Fact]
	public void TutorialShowsOnePageWithTheButtonsOfItsPlace()
	{
		Session s = new Session("MainMenu").Do("tap Instruction", "wait 0.04");
		for (int page = 0; page < 8; page++)
		{
			// Exactly one of Page0 to Page7 is active, the one matching the number of Next taps so
			// far.
			Assert.Equal(new[] { page }, Enumerable.Range(0, 8).Where(i => s.Active("Page" + i)));
			Assert.Equal(page > 0, s.Active("Previous"));
			Assert.Equal(page < 7, s.Active("Next"));
			Assert.Equal(page == 7, s.Active("Back"));
			if (page < 7) s.Do("tap Next");
		}
		// Going back from the last page restores Next and hides Back.
		s.Do("tap Previous");
		Assert.True(s.Active("Page6") && s.Active("Next") && !s.Active("Back"));
	}

	[Fact]
	public void LoadingTextureIsTheTenthOfProgress()
	{
		Session s = new Session("LoadingVuforia");
		// Before any frame runs, texture 0 is shown.
		Assert.Equal("LoadingTextures 0", s.Gui("LoadingTexture"));
		bool[] seen = new bool[11];
		seen[0] = true;
		while (s.Scene == "LoadingVuforia")
		{
			// Progress is read before the frame because the texture shown after that frame follows
			// this value.
			float progress = Engine.pendingAsync.progress;
			s.host.Frame();
			if (s.Scene != "LoadingVuforia") break;
			// The texture number is progress in tenths rounded up, so 0.35 gives 4 and 0.3 gives
			// 3, and the small epsilon keeps a float just above an exact tenth from rounding one
			// too high.
			int expected = progress <= 0 ? 0 : (int)System.Math.Ceiling(progress * 10 - 1e-4);
			Assert.Equal("LoadingTextures " + expected, s.Gui("LoadingTexture"));
			seen[expected] = true;
		}
		// Every texture from 0 to 10 must have appeared before the scene moves on to Vuforia.
		Assert.All(seen, Assert.True);
		Assert.Equal("Vuforia", s.Scene);
	}

	[Fact]
	public void OnlyTheScreenshotControllerCaptures()
	{
		foreach (string scene in new[] { "Vuforia", "Metaio" })
		{
			Session s = new Session(scene);
			MonoBehaviour button = scene == "Vuforia" ? (MonoBehaviour)s.Get<GUIScreenshotButton>("ScreenshotButton") : s.Get<Metaio_GUIScreenshotButton>("ScreenshotButton");
			// Reflection reaches the field by name on either button type, and pointing it at
			// targetArrow makes another object the controller.
			button.GetType().GetField("ScreenshotController").SetValue(button, s["targetArrow"]);
			s.Do("touch began ScreenshotButton");
			// Touching still swaps in the Active texture, but releasing writes no file while
			// another object is the controller.
			Assert.Equal("Active", s.Gui("ScreenshotButton"));
			s.Do("touch ended ScreenshotButton");
			Assert.Empty(s.Screenshots());
			// With the button as its own controller, one tap writes exactly one png.
			button.GetType().GetField("ScreenshotController").SetValue(button, s["ScreenshotButton"]);
			s.Do("tap ScreenshotButton");
			Assert.Single(s.Screenshots());
		}
	}
}
