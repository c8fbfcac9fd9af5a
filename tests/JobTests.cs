/*
 * Drives each scene through a Session: the constructor starts the named scene, some tests passing
 * a second number, and Do applies text commands in order (touch, tap, press and release of virtual
 * buttons, key, wait, camera, track, orientation) and returns the same Session so calls chain.
 * Assertions read state back through Session queries such as Scene, Active, Shown, Gui, Texture,
 * Animation, Playing and Audio, or through the static GUI and AudioListener members. Timed
 * behaviour is checked by bracketing each deadline between two waits. Lit is shared by the
 * indicator tests to find which object in a row is switched on.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One short test for each job of JOBS.md, through the scenes the Player builds.
public class JobTests
{
	[Fact]
	public void Job01_SplashDrawsLandscapeOnlyThenLoadsMenu()
	{
		// In landscape the splash draws only LandscapeTextureAndroid.
		Session s = new Session("Splash");
		Assert.Equal(new[] { "LandscapeTextureAndroid" }, GUI.drawn.Select(t => t.name));
		// GUI.drawn is expected to be empty once in portrait, so it reflects the current drawing
		// and does not keep earlier textures.
		s.Do("orientation Portrait");
		Assert.Empty(GUI.drawn);
		// Splash is still up after 0.8 s of waiting and MainMenu is loaded after 1.0 s, bracketing
		// the load between the two.
		s.Do("orientation LandscapeLeft", "wait 0.8");
		Assert.Equal("Splash", s.Scene);
		s.Do("wait 0.2");
		Assert.Equal("MainMenu", s.Scene);
	}

	[Fact]
	public void Job02_PlaneSplashLoadsMenuAfterSecondsVisible()
	{
		// Brackets the load between 0.9 and 1.1 seconds of waiting.
		Session s = new Session("SplashPlane").Do("wait 0.9");
		Assert.Equal("SplashPlane", s.Scene);
		s.Do("wait 0.2");
		Assert.Equal("MainMenu", s.Scene);
	}

	[Fact]
	public void Job03_MenuButtons()
	{
		// Touch began alone already gives AW its Active texture and plays SFX_select; the submenu
		// (Vuforia and Metaio shown, Instruction and Exit hidden) opens only on touch ended.
		Session s = new Session("MainMenu").Do("touch began AW");
		Assert.Equal("Active", s.Gui("AW"));
		Assert.Equal("SFX_select", s.Audio("AW").lastOneShot.name);
		s.Do("touch ended AW");
		Assert.True(s.Active("Vuforia") && s.Active("Metaio"));
		Assert.False(s.Active("Instruction") || s.Active("Exit"));
		// A second tap on AW collapses the submenu again.
		s.Do("tap AW");
		Assert.False(s.Active("Vuforia"));
		s.Do("tap Instruction");
		Assert.True(s.Active("InstructionContainer"));
		Assert.False(s.Active("Buttons"));

		// Each scene-load case starts from a fresh Session; host.Quit records that the application
		// asked to quit.
		Assert.Equal("LoadingVuforia", new Session("MainMenu").Do("tap AW", "tap Vuforia").Scene);
		Assert.Equal("LoadingMetaio", new Session("MainMenu").Do("tap AW", "tap Metaio").Scene);
		Assert.True(new Session("MainMenu").Do("tap Exit").host.Quit);
	}

	[Fact]
	public void Job04_BackKeyClosesInstructionsThenQuits()
	{
		// The first Escape closes the instructions and shows Buttons without quitting; only the
		// second Escape, with the menu showing, sets host.Quit.
		Session s = new Session("MainMenu").Do("tap Instruction", "key Escape");
		Assert.False(s.Active("InstructionContainer"));
		Assert.True(s.Active("Buttons"));
		Assert.False(s.host.Quit);
		s.Do("key Escape");
		Assert.True(s.host.Quit);
	}

	[Fact]
	public void Job05_TutorialSteppedByNextPreviousAndClosedByBack()
	{
		// Exactly one of Page0 to Page7 is expected to be active at a time; one Next after opening
		// moves from Page0 to Page1.
		Session s = new Session("MainMenu").Do("tap Instruction", "wait 0.1", "tap Next");
		Assert.Equal(new[] { "Page1" }, Enumerable.Range(0, 8).Where(i => s.Active("Page" + i)).Select(i => "Page" + i));
		s.Do("tap Previous");
		Assert.True(s.Active("Page0") && !s.Active("Page1"));
		// Previous is hidden on the first page.
		Assert.False(s.Active("Previous"));
		// Seven Next taps from Page0 reach Page7; Back then closes the tutorial and restores
		// Buttons.
		s.Do("tap Next", "tap Next", "tap Next", "tap Next", "tap Next", "tap Next", "tap Next", "tap Back");
		Assert.False(s.Active("InstructionContainer"));
		Assert.True(s.Active("Buttons"));
	}

	[Fact]
	public void Job06_LoadingTextureFollowsProgressThenLevelLoads()
	{
		Session s = new Session("LoadingMetaio");
		// The texture name's number follows progress: 0 at start, 3 after 0.2 s, and the Metaio
		// scene is loaded by 0.8 s.
		Assert.Equal("LoadingTextures 0", s.Gui("LoadingTexture"));
		s.Do("wait 0.2");
		Assert.Equal("LoadingTextures 3", s.Gui("LoadingTexture"));
		s.Do("wait 0.6");
		Assert.Equal("Metaio", s.Scene);
	}

	[Fact]
	public void Job07_VuforiaStartShowsOneOfEachGroupAndBackLoadsMenu()
	{
		// With this start main shows one model (3) while villain and gf each show two; only
		// mainContainer is active.
		Session s = new Session("Vuforia", 2);
		Assert.Equal(new[] { 3 }, s.Shown("main"));
		Assert.Equal(new[] { 3, 4 }, s.Shown("villain"));
		Assert.Equal(new[] { 1, 2 }, s.Shown("gf"));
		Assert.True(s.Active("mainContainer"));
		Assert.False(s.Active("villainContainer") || s.Active("gfContainer"));
		s.Do("key Escape");
		Assert.Equal("MainMenu", s.Scene);
	}

	[Fact]
	public void Job08_VirtualButtons()
	{
		// Next advances every group at once: main 3 to 4, villain {3,4} to 5, gf {1,2} to 3, and
		// the button's material shows its highlight texture until release.
		Session s = new Session("Vuforia", 2).Do("press VirtualButtonNext");
		Assert.Equal(new[] { 4 }, s.Shown("main"));
		Assert.Equal(new[] { 5 }, s.Shown("villain"));
		Assert.Equal(new[] { 3 }, s.Shown("gf"));
		Assert.Equal("SwitchHighlight", s.Texture("nextButtonMat"));
		s.Do("release VirtualButtonNext");
		Assert.Equal("SwitchOriginal", s.Texture("nextButtonMat"));
		// Previous restores the starting selection, including villain's pair {3,4}.
		s.Do("press VirtualButtonPrevious", "release VirtualButtonPrevious");
		Assert.Equal(new[] { 3 }, s.Shown("main"));
		Assert.Equal(new[] { 3, 4 }, s.Shown("villain"));

		// A group button makes that group's container the only active one and turns its label
		// material green; after release and a switch to main it is white again.
		s.Do("press VirtualButtonVillain");
		Assert.Equal(Color.green, s.Asset<Material>("villainTextMat").color);
		Assert.True(s.Active("villainContainer") && !s.Active("mainContainer") && !s.Active("gfContainer"));
		s.Do("release VirtualButtonVillain", "press VirtualButtonMain");
		Assert.Equal(Color.white, s.Asset<Material>("villainTextMat").color);
		Assert.True(s.Active("mainContainer") && !s.Active("villainContainer"));

		// A drag moves mainContainer off centre; Center puts x back to 0 and replays onCloseUp at
		// speed 0.5 on both main3 and villain4.
		s.Do("touch began mainContainer", "touch moved mainContainer 40 0", "touch ended mainContainer", "press VirtualButtonCenter");
		Assert.Equal(0f, s["mainContainer"].transform.position.x);
		Assert.Equal("onCloseUp 0.5", s.Animation("main3"));
		Assert.Equal("onCloseUp 0.5", s.Animation("villain4"));

		// Mute toggles AudioListener.pause, and the label names what the next press will do.
		s.Do("press VirtualButtonMute");
		Assert.True(AudioListener.pause);
		Assert.Equal("UNMUTE", s.Get<TextMesh>("muteText").text);
		s.Do("press VirtualButtonMute");
		Assert.False(AudioListener.pause);
		Assert.Equal("MUTE", s.Get<TextMesh>("muteText").text);

		// The Animation button sets speed 0 on main3's onCloseUp and gf5's onTouch, which shows
		// the Animation query ends in the clip speed; a second press restores 0.5.
		s.Do("press VirtualButtonAnimation");
		Assert.Equal("onCloseUp 0", s.Animation("main3"));
		Assert.Equal(0f, s.Get<Animation>("gf5")["onTouch"].speed);
		s.Do("press VirtualButtonAnimation");
		Assert.Equal("onCloseUp 0.5", s.Animation("main3"));

		// Tree toggles TreeContainer on and off.
		s.Do("press VirtualButtonTree");
		Assert.True(s.Active("TreeContainer"));
		s.Do("press VirtualButtonTree");
		Assert.False(s.Active("TreeContainer"));
	}

	[Fact]
	public void Job09_CloseUpByDistance()
	{
		// At camera 2000 info stays hidden until the target is tracked; track found then starts
		// the close-up: animation, the mainBioArray clip for index 3, bio text, opaque name,
		// avatar and icon textures, and a distance readout of 40.
		Session s = new Session("Vuforia", 2).Do("camera 2000");
		Assert.False(s.Active("infoContainer"));
		s.Do("track found");
		Assert.Equal("onCloseUp 0.5", s.Animation("main3"));
		Assert.Equal("mainBioArray 3", s.Playing("DistanceControllerScript"));
		Assert.True(s.Active("infoContainer"));
		Assert.Equal("Bio of main 3", s.Get<TextMesh>("infoText").text);
		Assert.Equal("main 3", s.Get<TextMesh>("infoNames").text);
		Assert.Equal(1f, s.Get<TextMesh>("infoNames").color.a);
		Assert.Equal("mainBioTextureArray 3", s.Texture("avatarMat"));
		Assert.Equal("AudioPlaying", s.Texture("MAT_AudioIcon"));
		Assert.Equal("InfoShowing", s.Texture("MAT_InfoIcon"));
		Assert.Equal("40", s.Get<TextMesh>("DistanceValue").text);

		// Clearing playing and waiting 0.2 s shows the close-up animation is not restarted while
		// the camera stays close.
		s.Get<Animation>("main3").playing = null;
		s.Do("wait 0.2");
		Assert.Equal("none", s.Animation("main3"));
		// Losing the target hides info and stops the clip; finding it again restarts the animation
		// but not the bio clip.
		s.Do("track lost");
		Assert.False(s.Active("infoContainer"));
		Assert.Equal("none", s.Playing("DistanceControllerScript"));
		s.Do("track found");
		Assert.Equal("onCloseUp 0.5", s.Animation("main3"));
		Assert.Equal("none", s.Playing("DistanceControllerScript"));

		s.Do("press VirtualButtonMute");
		Assert.Equal("AudioMute", s.Texture("MAT_AudioIcon"));
		// With animation on, targetPlane turns about y over a 0.1 s wait; after the Animation
		// button it holds still.
		float angle = s["targetPlane"].transform.eulerAngles.y;
		s.Do("wait 0.1");
		Assert.True(s["targetPlane"].transform.eulerAngles.y > angle);
		s.Do("press VirtualButtonAnimation");
		angle = s["targetPlane"].transform.eulerAngles.y;
		s.Do("wait 0.1");
		Assert.Equal(angle, s["targetPlane"].transform.eulerAngles.y);
		// Moving to 4000 ends the close-up, hiding info and resetting the info icon.
		s.Do("camera 4000");
		Assert.False(s.Active("infoContainer"));
		Assert.Equal("InfoOriginal", s.Texture("MAT_InfoIcon"));
	}

	[Fact]
	public void Job10_TouchGestures()
	{
		// A one-finger drag of mainContainer moves it along x only and highlights targetArrow.
		Session s = new Session("Vuforia", 2).Do("track found", "camera 2000",
			"touch began mainContainer", "touch moved mainContainer 40 0");
		Assert.True(s["mainContainer"].transform.position.x > 0);
		Assert.Equal(0f, s["mainContainer"].transform.position.y);
		Assert.Equal("targetArrowHighlighted", s.Texture("targetArrowMat"));
		s.Do("touch ended mainContainer", "press VirtualButtonCenter", "release VirtualButtonCenter", "press VirtualButtonTree");

		// With the animation cleared, the began, stationary, ended sequence on mainAvatar2 plays
		// nothing, while the same sequence on mainContainer plays clickHit and onTouch at 0.5 on
		// main3 and villain4.
		s.Get<Animation>("main3").playing = null;
		s.Do("touch began mainAvatar2 0 0 2", "touch stationary mainAvatar2 0 0 2", "touch ended mainAvatar2 0 0 2");
		Assert.Equal("none", s.Animation("main3"));
		Assert.Null(s.Audio("ScreenDragBehaviour").lastOneShot);
		s.Do("touch began mainContainer 0 0 2", "touch stationary mainContainer 0 0 2", "touch ended mainContainer 0 0 2");
		Assert.Equal("clickHit", s.Audio("ScreenDragBehaviour").lastOneShot.name);
		Assert.Equal("onTouch 0.5", s.Animation("main3"));
		Assert.Equal("onTouch 0.5", s.Animation("villain4"));

		// From the bio clip, two such sequences on infoContainer play the actual-info clip for
		// index 3, and a third silences it.
		s.Do("touch began infoContainer 0 0 2", "touch stationary infoContainer 0 0 2", "touch ended infoContainer 0 0 2",
			"touch began infoContainer 0 0 2", "touch stationary infoContainer 0 0 2", "touch ended infoContainer 0 0 2");
		Assert.Equal("mainActuallInfoArray 3", s.Playing("DistanceControllerScript"));
		s.Do("touch began infoContainer 0 0 2", "touch stationary infoContainer 0 0 2", "touch ended infoContainer 0 0 2");
		Assert.Equal("none", s.Playing("DistanceControllerScript"));

		// Pinch: fingers start 80 px apart and spread 20 px per step to 780 px, where
		// villainContainer is expected at scale 4; 35 steps back to 80 px leave gfContainer at
		// 0.7.
		s.Do("touch began 360 240, began 440 240");
		for (int i = 0; i < 35; i++) s.Do("touch moved 360 240 -10 0, moved 440 240 10 0");
		Assert.Equal(4f, s["villainContainer"].transform.localScale.x);
		for (int i = 0; i < 35; i++) s.Do("touch moved 360 240 10 0, moved 440 240 -10 0");
		Assert.Equal(0.7f, s["gfContainer"].transform.localScale.x, 3);
		s.Do("touch ended 360 240, ended 440 240");

		// Two fingers dragged 10 px right at y 400 set eulerAngles.y to 174 on mainContainer and
		// targetArrow alike.
		s.Do("touch began 100 400, began 200 400", "touch moved 110 400 10 0, moved 210 400 10 0");
		Assert.Equal(174f, s["mainContainer"].transform.eulerAngles.y, 1);
		Assert.Equal(174f, s["targetArrow"].transform.eulerAngles.y, 1);
		s.Do("touch ended 110 400, ended 210 400");

		// Tapping an avatar selects that index for the group and refreshes the name and bio clip.
		s.Do("tap mainAvatar1");
		Assert.Equal(new[] { 1 }, s.Shown("main"));
		Assert.Equal("main 1", s.Get<TextMesh>("infoNames").text);
		Assert.Equal("mainBioArray 1", s.Playing("DistanceControllerScript"));
	}

	[Fact]
	public void Job11_TwoFingerSwipe()
	{
		// Two fingers swiped 100 px right step main from 3 to 4; ending 100 px left of where they
		// began steps back to 3.
		Session s = new Session("Vuforia", 2).Do("touch began 300 100, began 400 100", "touch moved 400 100 100 0, moved 500 100 100 0", "touch ended 400 100, ended 500 100");
		Assert.Equal(new[] { 4 }, s.Shown("main"));
		s.Do("touch began 400 100, began 500 100", "touch ended 300 100, ended 400 100");
		Assert.Equal(new[] { 3 }, s.Shown("main"));
		// During the close-up at camera 2000 the same swipe leaves the selection unchanged.
		s.Do("camera 2000", "touch began 360 240, began 440 240", "touch moved 400 240 40 0, moved 480 240 40 0", "touch ended 400 240, ended 480 240");
		Assert.Equal(new[] { 3 }, s.Shown("main"));
	}

	[Fact]
	public void Job12_IndicatorsLightTheCurrentCharacter()
	{
		Session s = new Session("Vuforia", 2);
		// Only the active group's indicator row is shown; in the main row of five, indicator 3
		// alone is lit, matching main 3.
		Assert.True(s.Active("mainIndicatorContainer") && !s.Active("villainIndicatorContainer"));
		Assert.Equal(new[] { 3 }, Lit(s, "mainIndicator", 5));
		s.Do("press VirtualButtonVillain");
		Assert.True(s.Active("villainIndicatorContainer") && !s.Active("mainIndicatorContainer"));
		// After the switch, the villain row of six lights indicator 2.
		Assert.Equal(new[] { 2 }, Lit(s, "villainIndicator", 6));
	}

	/// <summary>
	/// Returns the indices, from 0 to count - 1, whose object named row plus index has a renderer
	/// material named indicatorMatOn; with count 5 for mainIndicator it checks mainIndicator0 to
	/// mainIndicator4.
	/// </summary>
	internal static int[] Lit(Session s, string row, int count)
	{
		return Enumerable.Range(0, count).Where(i => s.Get<Renderer>(row + i).material.name == "indicatorMatOn").ToArray();
	}

	[Fact]
	public void Job13_TreeOfTheActiveGroup()
	{
		// The tree shown follows the active group, and its texture carries that group's current
		// index (main 3, then gf 1).
		Session s = new Session("Vuforia", 2).Do("press VirtualButtonTree");
		Assert.True(s.Active("MainTreeContainer") && !s.Active("VillainTreeContainer") && !s.Active("GFTreeContainer"));
		Assert.Equal("mainTree 3", s.Texture("mainTreeMat"));
		s.Do("press VirtualButtonGF");
		Assert.True(s.Active("GFTreeContainer") && !s.Active("MainTreeContainer"));
		Assert.Equal("gfTree 1", s.Texture("gfTreeMat"));
	}

	[Fact]
	public void Job14_ScreenshotWritesPngAndPlaysSound()
	{
		// One tap writes one screenshot whose first byte is 0x89, the first byte of the PNG
		// signature, and plays SFX_screenshot.
		Session s = new Session("Vuforia").Do("tap ScreenshotButton");
		string shot = Assert.Single(s.Screenshots());
		Assert.Equal(0x89, File.ReadAllBytes(shot)[0]);
		Assert.Equal("SFX_screenshot", s.Audio("ScreenshotButton").lastOneShot.name);
	}

	[Fact]
	public void Job15_GeneralStartAndBackKeyQuits()
	{
		// General with 3 starts on main 1, villain 4 and gf 5, one model each; Escape quits
		// instead of loading a scene.
		Session s = new Session("General", 3);
		Assert.Equal(new[] { 1 }, s.Shown("main"));
		Assert.Equal(new[] { 4 }, s.Shown("villain"));
		Assert.Equal(new[] { 5 }, s.Shown("gf"));
		Assert.False(s.Active("villainContainer") || s.Active("gfContainer"));
		s.Do("key Escape");
		Assert.True(s.host.Quit);
	}

	[Fact]
	public void Job16_GeneralVirtualButtons()
	{
		// Next wraps gf from 5 to 0 while main goes 1 to 2 and villain 4 to 5; Previous brings gf
		// back to 5.
		Session s = new Session("General", 3).Do("press VirtualButtonNext");
		Assert.Equal(new[] { 2 }, s.Shown("main"));
		Assert.Equal(new[] { 5 }, s.Shown("villain"));
		Assert.Equal(new[] { 0 }, s.Shown("gf"));
		s.Do("release VirtualButtonNext", "press VirtualButtonPrevious", "release VirtualButtonPrevious");
		Assert.Equal(new[] { 5 }, s.Shown("gf"));
		s.Do("press VirtualButtonGF");
		// Here the group label is a TextMesh colour rather than a material colour: green while
		// pressed, white after release.
		Assert.Equal(Color.green, s.Get<TextMesh>("gfText").color);
		Assert.True(s.Active("gfContainer") && !s.Active("mainContainer"));
		s.Do("release VirtualButtonGF");
		Assert.Equal(Color.white, s.Get<TextMesh>("gfText").color);
		// Moving gfContainer to x 300 gives Center an offset to undo.
		s["gfContainer"].transform.position = new Vector3(300, 0, 0);
		s.Do("press VirtualButtonCenter");
		Assert.Equal(0f, s["gfContainer"].transform.position.x);
		Assert.Equal("CenterHighlight", s.Texture("centerButtonMat"));
		s.Do("press VirtualButtonMute");
		Assert.True(AudioListener.pause);
		Assert.Equal("UNMUTE", s.Get<TextMesh>("muteText").text);
		s.Do("press VirtualButtonTree");
		Assert.True(s.Active("TreeContainer"));
		Assert.Equal("TreeUnhidden", s.Texture("TreeButtonMat"));
	}

	[Fact]
	public void Job17_GeneralCloseUpByDistance()
	{
		// The General close-up matches the Vuforia scene's but runs
		// DistanceControllerScriptGeneral for main 1.
		Session s = new Session("General", 3).Do("track found", "camera 2000");
		Assert.True(s.Active("infoContainer"));
		Assert.Equal("mainBioArray 1", s.Playing("DistanceControllerScriptGeneral"));
		Assert.Equal("Bio of main 1", s.Get<TextMesh>("infoText").text);
		Assert.Equal("mainBioTextureArray 1", s.Texture("avatarMat"));
		Assert.Equal("AudioPlaying", s.Texture("MAT_AudioIcon"));
		s.Do("press VirtualButtonMute");
		Assert.Equal("AudioMute", s.Texture("MAT_AudioIcon"));
		// Leaving the close-up stops the clip and resets the info icon.
		s.Do("camera 4000");
		Assert.False(s.Active("infoContainer"));
		Assert.Equal("none", s.Playing("DistanceControllerScriptGeneral"));
		Assert.Equal("InfoOriginal", s.Texture("MAT_InfoIcon"));
	}

	[Fact]
	public void Job18_GeneralTouchGestures()
	{
		Session s = new Session("General", 3).Do("track found", "camera 2000",
			"touch began mainContainer", "touch moved mainContainer 20 0");
		Assert.True(s["mainContainer"].transform.position.x > 0);
		// The first info sequence, with one stationary phase, silences the bio clip; the second,
		// with two, plays the actual-info clip for main 1.
		s.Do("touch ended mainContainer",
			"touch began infoContainer 0 0 2", "touch stationary infoContainer 0 0 2", "touch ended infoContainer");
		Assert.Equal("none", s.Playing("DistanceControllerScriptGeneral"));
		s.Do("touch began infoContainer 0 0 2", "touch stationary infoContainer 0 0 2", "touch stationary infoContainer 0 0 2", "touch ended infoContainer");
		Assert.Equal("mainActuallInfoArray 1", s.Playing("DistanceControllerScriptGeneral"));

		// Fingers spreading from 120 to 140 px apart are expected to give mainContainer scale 1.1.
		s.Do("touch began 340 240, began 460 240", "touch moved 330 240 -10 0, moved 470 240 10 0", "touch ended 330 240, ended 470 240");
		Assert.Equal(1.1f, s["mainContainer"].transform.localScale.x, 3);

		// One finger dragged 10 px left at y 400 turns villainContainer and targetArrow to y 8;
		// dragging 10 px back right gives gfContainer y 1.
		s.Do("touch began 100 400", "touch moved 90 400 -10 0");
		Assert.Equal(8f, s["villainContainer"].transform.eulerAngles.y, 1);
		Assert.Equal(8f, s["targetArrow"].transform.eulerAngles.y, 1);
		s.Do("touch moved 100 400 10 0");
		Assert.Equal(1f, s["gfContainer"].transform.eulerAngles.y, 1);
		// After the drag ends and the tree is shown, tapping mainAvatar4 selects main 4 and
		// updates the name.
		s.Do("touch ended 90 400", "press VirtualButtonTree", "tap mainAvatar4");
		Assert.Equal(new[] { 4 }, s.Shown("main"));
		Assert.Equal("main 4", s.Get<TextMesh>("infoNames").text);
	}

	[Fact]
	public void Job19_GeneralIndicatorsAndTree()
	{
		// The villain row lights indicator 4, matching villain 4, and the villain tree texture
		// carries index 4.
		Session s = new Session("General", 3).Do("press VirtualButtonVillain", "press VirtualButtonTree");
		Assert.True(s.Active("villainIndicatorContainer") && !s.Active("mainIndicatorContainer"));
		Assert.Equal(new[] { 4 }, JobTests.Lit(s, "villainIndicator", 6));
		Assert.True(s.Active("VillainTreeContainer") && !s.Active("MainTreeContainer"));
		Assert.Equal("villainTree 4", s.Texture("villainTreeMat"));
	}

	[Fact]
	public void Job20_BioTypedLetterByLetterWithSound()
	{
		// The first letter is shown at once and the second arrives between 0.16 and 0.2 s; after 3
		// s more, all 13 characters of the bio are typed with 13 TypeSound one-shots, one per
		// character including spaces.
		Session s = new Session("General");
		TextMesh text = s.Get<TextMesh>("AutoTypeText");
		Assert.Equal("B", text.text);
		s.Do("wait 0.16");
		Assert.Equal("B", text.text);
		s.Do("wait 0.04");
		Assert.Equal("Bi", text.text);
		s.Do("wait 3");
		Assert.Equal("Bio of main 0", text.text);
		Assert.Equal(13, s.Audio("AutoTypeGeneral").oneShots);
		Assert.Equal("TypeSound", s.Audio("AutoTypeGeneral").lastOneShot.name);
	}

	[Fact]
	public void Job21_VirtualButtonLoadsSceneOnRelease()
	{
		// Pressing changes the button's text, colour and texture at once, but nothing loads even
		// when held 2 s; the scene loads between 0.9 and 1.1 s after release, with the texture
		// back to unpressed by then.
		Session s = new Session("General").Do("press VirtualButtonLoadAnotherScene");
		Assert.Equal("LOADING SCENE...", s.Get<TextMesh>("ButtonText").text);
		Assert.Equal(Color.green, s.Get<TextMesh>("ButtonText").color);
		Assert.Equal("pressedTexture", s.Texture("ButtonMat"));
		s.Do("wait 2");
		Assert.Equal("General", s.Scene);
		s.Do("release VirtualButtonLoadAnotherScene", "wait 0.9");
		Assert.Equal("unpressedTexture", s.Texture("ButtonMat"));
		Assert.Equal("General", s.Scene);
		s.Do("wait 0.2");
		Assert.Equal("MainMenu", s.Scene);
	}

	[Fact]
	public void Job22_MetaioStartAndBackKey()
	{
		// Metaio with 8 starts on main 4, with villain and gf each showing 1 and 2.
		Session s = new Session("Metaio", 8);
		Assert.Equal(new[] { 4 }, s.Shown("main"));
		Assert.Equal(new[] { 1, 2 }, s.Shown("villain"));
		Assert.Equal(new[] { 1, 2 }, s.Shown("gf"));
		Assert.False(s.Active("villainContainer") || s.Active("gfContainer"));
		s.Do("key Escape");
		Assert.Equal("MainMenu", s.Scene);
	}

	[Fact]
	public void Job23_MetaioGuiButtons()
	{
		// The GUI Next moves main 4 to 0, villain to {3,4} and gf to 3 and plays click; 0.04 s
		// later the Next texture is back to nonActive.
		Session s = new Session("Metaio", 8).Do("tap Next");
		Assert.Equal(new[] { 0 }, s.Shown("main"));
		Assert.Equal(new[] { 3, 4 }, s.Shown("villain"));
		Assert.Equal(new[] { 3 }, s.Shown("gf"));
		Assert.Equal("click", s.Audio("MetaioGUIButtons").lastOneShot.name);
		Assert.Equal("nonActive", s.Do("wait 0.04").Gui("Next"));
		s.Do("tap Previous");
		Assert.Equal(new[] { 4 }, s.Shown("main"));
		s.Do("tap Villain");
		Assert.True(s.Active("villainContainer") && !s.Active("mainContainer"));
		// As with the virtual button, Center puts the active villainContainer back at x 0 and
		// replays onCloseUp on villain2.
		s["villainContainer"].transform.position = new Vector3(200, 0, 0);
		s.Do("tap Center");
		Assert.Equal(0f, s["villainContainer"].transform.position.x);
		Assert.Equal("onCloseUp 0.5", s.Animation("villain2"));
		// Each check button toggles its feature with a matching GUI texture: animation speed 0 and
		// back, the tree shown, audio paused; the 0.1 s waits let the results show.
		s.Do("tap AnimationCheck", "wait 0.1");
		Assert.Equal("onCloseUp 0", s.Animation("villain2"));
		Assert.Equal("AnimationUnchecked", s.Gui("AnimationCheck"));
		s.Do("tap AnimationCheck", "tap TreeCheck", "tap AudioCheck", "wait 0.1");
		Assert.Equal("onCloseUp 0.5", s.Animation("villain2"));
		Assert.Equal("AnimationChecked", s.Gui("AnimationCheck"));
		Assert.True(s.Active("TreeContainer"));
		Assert.Equal("TreeUnhidden", s.Gui("TreeCheck"));
		Assert.True(AudioListener.pause);
		Assert.Equal("muteDisabled", s.Gui("AudioCheck"));
	}

	[Fact]
	public void Job24_InstantTrackingLoadsTheReturnedConfiguration()
	{
		// Tapping Button_2D swaps it for Button_3D; after 0.04 s the last onInstantTrackingEvent
		// log line that names an absolute or temp-folder path must point to a file containing
		// INSTANT_2D, the load must be logged with 1, and GUI is disabled.
		Session s = new Session("Metaio").Do("tap Button_2D");
		Assert.False(s.Active("Button_2D"));
		Assert.True(s.Active("Button_3D"));
		s.Do("wait 0.04");
		string path = s.log.ToString().Split('\n').Select(l => l.Trim()).Last(l => l.StartsWith("onInstantTrackingEvent: /") || l.StartsWith("onInstantTrackingEvent: " + Path.GetTempPath()));
		Assert.Contains("INSTANT_2D", File.ReadAllText(path.Substring("onInstantTrackingEvent: ".Length)));
		Assert.Contains("instant tracking configuration loaded: 1", s.log.ToString());
		Assert.False(GUI.enabled);
		// Button_3D swaps the buttons back.
		s.Do("tap Button_3D");
		Assert.True(s.Active("Button_2D") && !s.Active("Button_3D"));
	}

	[Fact]
	public void Job25_MetaioCloseUpByDistance()
	{
		// The Metaio close-up runs Metaio_DistanceControllerScript for main 4; leaving it also
		// resets the audio icon to AudioOriginal.
		Session s = new Session("Metaio", 8).Do("camera 2000");
		Assert.True(s.Active("infoContainer"));
		Assert.Equal("onCloseUp 0.5", s.Animation("main4"));
		Assert.Equal("mainBioArray 4", s.Playing("Metaio_DistanceControllerScript"));
		Assert.Equal("main 4", s.Get<TextMesh>("infoNames").text);
		Assert.Equal("InfoShowing", s.Texture("MAT_InfoIcon"));
		s.Do("camera 4000");
		Assert.False(s.Active("infoContainer"));
		Assert.Equal("none", s.Playing("Metaio_DistanceControllerScript"));
		Assert.Equal("AudioOriginal", s.Texture("MAT_AudioIcon"));
	}

	[Fact]
	public void Job26_MetaioTouchGestures()
	{
		// A drag 40 px left moves mainContainer to negative x.
		Session s = new Session("Metaio", 8).Do("camera 2000", "touch began mainContainer", "touch moved mainContainer -40 0");
		Assert.True(s["mainContainer"].transform.position.x < 0);
		// After Center, the touch sequence on mainContainer plays onTouch at 0.5 on gf1 and gf2,
		// the gf pair shown at this start.
		s.Do("touch ended mainContainer", "tap Center",
			"touch began mainContainer 0 0 2", "touch stationary mainContainer 0 0 2", "touch ended mainContainer");
		Assert.Equal("onTouch 0.5", s.Animation("gf1"));
		Assert.Equal("onTouch 0.5", s.Animation("gf2"));
		s.Do("touch began infoContainer 0 0 2", "touch stationary infoContainer 0 0 2", "touch ended infoContainer",
			"touch began infoContainer 0 0 2", "touch stationary infoContainer 0 0 2", "touch ended infoContainer");
		Assert.Equal("mainActuallInfoArray 4", s.Playing("Metaio_DistanceControllerScript"));
		// Two fingers dragged 10 px left at y 400 set gfContainer to y 186; a further 1 px right
		// is expected to give 184.
		s.Do("touch began 100 400, began 200 400", "touch moved 90 400 -10 0, moved 190 400 -10 0");
		Assert.Equal(186f, s["gfContainer"].transform.eulerAngles.y, 1);
		s.Do("touch moved 91 400 1 0, moved 191 400 1 0");
		Assert.Equal(184f, s["gfContainer"].transform.eulerAngles.y, 1);
		// With the tree shown and villain active, tapping villainAvatar3 is expected to select
		// villain 5 and show its name.
		s.Do("touch ended 90 400, ended 190 400", "tap TreeCheck", "tap Villain", "tap villainAvatar3");
		Assert.Equal(new[] { 5 }, s.Shown("villain"));
		Assert.Equal("villain 5", s.Get<TextMesh>("infoNames").text);
	}

	[Fact]
	public void Job27_MetaioIndicatorsAndTree()
	{
		// The gf row of six lights indicator 1, and the gf tree texture carries index 2.
		Session s = new Session("Metaio", 8).Do("tap GF", "tap TreeCheck");
		Assert.True(s.Active("gfIndicatorContainer") && !s.Active("mainIndicatorContainer"));
		Assert.Equal(new[] { 1 }, JobTests.Lit(s, "gfIndicator", 6));
		Assert.True(s.Active("GFTreeContainer") && !s.Active("MainTreeContainer"));
		Assert.Equal("gfTree 2", s.Texture("gfTreeMat"));
	}

	[Fact]
	public void Job28_MetaioScreenshotHidesButtonsWhileTouched()
	{
		// While the screenshot button is held the GUI buttons are hidden and nothing is written;
		// release writes one file, and the buttons return only after a further 0.04 s.
		Session s = new Session("Metaio").Do("touch began ScreenshotButton");
		Assert.False(s.Active("GUIButtonsContainer"));
		Assert.Empty(s.Screenshots());
		s.Do("touch ended ScreenshotButton");
		Assert.Single(s.Screenshots());
		Assert.False(s.Active("GUIButtonsContainer"));
		s.Do("wait 0.04");
		Assert.True(s.Active("GUIButtonsContainer"));
	}
}
