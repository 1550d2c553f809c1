/*
 * Menu tests that drive the start screen and the menu by clicks, Escape, mouse, drag and run
 * lines. Where the order matters they compare the whole log with Assert.Equal; otherwise they use
 * Saw. One fact writes PlayerPrefs to a temporary file and opens it again to stand for a new start
 * of the game.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void StartScreenQuitsOrOpensTheMenu ()
	{
		Play ("click Play_menu quit", "click Play_menu no", "click Play_menu yes");
		// The whole log is compared in order. Application.quit is then set back by hand, since the
		// stub's Quit leaves it true and the base constructor does not reset it.
		Assert.Equal (new[] { "start menu hidden", "exit panel shown", "start menu shown", "exit panel hidden", "quit", "Exit" }, log);
		Application.quit = false;
		Play ("click Play_menu play", "run");
		Saw ("scene 1 loaded: Menu");
	}

	[Fact]
	public void MenuDialogsFollowTheButtonsAndEscape ()
	{
		Engine.Load (1);
		Play ("run", "click Menu_Manager play");
		Saw ("menu hidden", "level dialog shown");
		// Play must stop both the menu rotation and the MouseOrbit on the main camera, and Escape
		// from the level dialog must start the rotation again.
		Assert.False (CameraRotateFinal.isRotateCamera);
		Assert.False (Get<MouseOrbit> ("Main Camera").enabled);
		Play ("key Escape", "run");
		Saw ("level dialog hidden", "menu shown");
		Assert.True (CameraRotateFinal.isRotateCamera);
		Play ("click Menu_Manager setting", "key Escape", "run");
		Saw ("settings dialog shown", "settings dialog hidden");
		Play ("key Escape", "run", "key Escape", "run");
		// Two Escapes from the menu must open and then close the quit dialog and print nothing
		// else.
		Assert.Equal (new[] { "menu hidden", "quit dialog shown", "quit dialog hidden", "menu shown" }, log);
		Play ("key Escape", "run", "click Menu_Manager noButton", "click Menu_Manager more", "click Menu_Manager rateus");
		Saw ("quit dialog hidden", "open https://play.google.com/store/apps/dev?id=DEVELOPER_ID", "open https://play.google.com/store/apps/details?id=com.example.airplaneflight");
		Play ("click Menu_Manager level1", "key Escape", "run");
		Assert.DoesNotContain ("quit dialog shown", log);
		Play ("click Menu_Manager yesButton");
		Saw ("quit");
	}

	[Fact]
	public void SoundSettingsAreSavedAndReadAtTheNextStart ()
	{
		string file = Path.GetTempFileName ();
		PlayerPrefs.Open (file);
		Engine.Load (1);
		Get<PlaySound> ("sounds").PlaneAudioSources = new[] { null, Get<AudioSource> ("plane sound") };
		Play ("run 30", "click Menu_Manager MenuMusic_click false", "click Menu_Manager MenuSound_click false");
		Saw ("music off shown", "music on hidden", "music paused", "sound off shown", "plane sound paused");

		// Setting the audio statics back to 1, opening the same file and running Host.Start again
		// stands for a restart. The off choices must then come from the file alone, with no music
		// playing and no click sound.
		MyAudioSettings.background = MyAudioSettings.soundEffects = 1;
		PlayerPrefs.Open (file);
		Host.Start ();
		Engine.Load (1);
		Play ("run 30", "click Menu_Manager play");
		Saw ("music off shown", "sound off shown", "music paused", "plane sound paused");
		Assert.DoesNotContain ("music plays", log);
		Assert.DoesNotContain ("sound click", log);
		File.Delete (file);
	}

	[Fact]
	public void LevelButtonsLoadTheirScenes ()
	{
		Engine.Load (1);
		// Each button is tried on a fresh load of scene 1.
		Play ("run", "click Menu_Manager level2", "run 10");
		Saw ("loading panel shown", "scene 3 loaded: Level2");
		Engine.Load (1);
		Play ("click Menu_control level6", "run");
		Saw ("scene 7 loaded: Level6");
		Engine.Load (1);
		Play ("click Menu_control m_menu", "run");
		Saw ("scene 0 loaded: Start");
	}

	[Fact]
	public void SavedUnlockHidesTheLocksAndPanelsOpen ()
	{
		PlayerPrefs.SetInt ("ul", 4);
		Engine.Load (1);
		Play ("run");
		// A saved ul of 4 hides lock1 to lock3 but not lock4, that is, each lock numbered below
		// the saved value.
		Saw ("lock1 hidden", "lock2 hidden", "lock3 hidden");
		Assert.DoesNotContain ("lock4 hidden", log);
		Play ("click Menu_control l_enter2");
		// Opening l_enter2 must print exactly these four lines, in this order.
		Assert.Equal (new[] { "levelList hidden", "p3 shown", "bb hidden", "sb hidden" }, log);
		Play ("click Menu_control back3");
		Saw ("levelList shown", "p3 hidden");
	}

	[Fact]
	public void MenuCameraTurnsUntilPlayAndAgainAfterBack ()
	{
		Engine.Load (1);
		Transform cam = GameObject.Find ("Main Camera").transform;
		Vector3 start = cam.position;
		Play ("run 60");
		Assert.NotEqual (start, cam.position);
		// Turning must move the camera while keeping its distance from the origin, to three
		// places. Play stops it, and backToMenu starts it again.
		Assert.Equal (start.magnitude, cam.position.magnitude, 3);
		Play ("click Menu_Manager play", "run 60");
		Vector3 stopped = cam.position;
		Play ("run 60");
		Assert.Equal (stopped, cam.position);
		Play ("click Menu_Manager backToMenu", "run 60");
		Assert.NotEqual (stopped, cam.position);
	}

	[Fact]
	public void MouseTurnsTheMenuCameraAtItsDistance ()
	{
		Engine.Load (1);
		CameraRotateFinal.isRotateCamera = false;
		Transform cam = GameObject.Find ("Main Camera").transform;
		Play ("run", "mouse 2 0", "run");
		Assert.Equal (4.8f, cam.eulerAngles.y, 2);
		// With automatic turning off, one mouse step of 2 on x must give a yaw of 4.8 degrees. The
		// camera must stay at the length of (0, 3, -12), the square root of 153, about 12.369.
		Assert.Equal (new Vector3 (0, 3, -12).magnitude, cam.position.magnitude, 3);
	}

	[Fact]
	public void LevelListSnapsToTheNearestPageUntilCleared ()
	{
		Engine.Load (1);
		Play ("run", "click Menu_Manager play", "run", "drag levelList 0.33 0", "release levelList", "run 120");
		ScrollRect list = Get<ScrollRect> ("levelList");
		// A release at 0.33 must snap to 0.4 within 120 runs and clear OnNextIndex.
		Assert.Equal (0.4f, list.horizontalNormalizedPosition, 3);
		Assert.False (ScrollRectSnap.OnNextIndex);
		Play ("drag levelList 0.5 0", "release levelList", "run", "click Menu_Manager play", "run 60");
		// After the second drag to 0.5 and pressing play again, the position must stay between
		// 0.45 and 0.55.
		Assert.InRange (list.horizontalNormalizedPosition, 0.45f, 0.55f);
	}
}
