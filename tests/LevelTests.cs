/*
 * Level tests that load the game's scenes, mostly take numbered pickups by touch lines, and check
 * the printed log, the saved PlayerPrefs values and static fields of the menu. Touch builds those
 * lines, so a level's goals can be taken in one Play call. The log lines show the build indices:
 * Menu is 1, Level1 is 2, Level2 is 3 and Level6 is 7.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	static string[] Touch (string name, int count)
	{
		// Numbering starts at 1, so Touch("coin", 3) gives touch coin1, touch coin2 and touch
		// coin3. A count of 0 gives an empty array, and a negative count throws.
		return Enumerable.Range (1, count).Select (i => "touch " + name + i).ToArray ();
	}

	[Fact]
	public void FromTheStartScreenThroughALevelBackToTheList ()
	{
		// The whole path runs from the start screen through the menu's level list into Level1. The
		// first coin must show the checkpoint banner, which a 90 run later hides, with the score
		// at 1.
		Play ("click Play_menu play", "run", "click Menu_Manager play", "click Menu_Manager level1", "run 10", "run 60", "touch coin1");
		Saw ("scene 2 loaded: Level1", "sound collect", "checkpoint banner shown");
		Play ("run 90");
		Saw ("checkpoint banner hidden", "score: 1");
		Play ("touch coin2", "touch coin3", "run 200");
		Saw ("Main Camera: Camera off", "completion camera: Camera on", "sound mission complete", "complete banner shown", "complete dialog shown", "ad asked for (none shown)", "CashEarned: 400", "star3 shown");
		// Finishing level 1 saves levelUnlock 2. Back in the menu, ul also reads 2, which hides
		// lock1 but not lock2.
		Assert.Equal (2, PlayerPrefs.GetInt ("levelUnlock"));
		Play ("key Escape", "run");
		Assert.DoesNotContain ("pause dialog shown", log);
		Play ("click Game_Manager onMenuClick", "run 10");
		Saw ("loading panel shown", "scene 1 loaded: Menu", "menu hidden", "level dialog shown", "lock1 hidden");
		Assert.DoesNotContain ("lock2 hidden", log);
		Assert.Equal (2, PlayerPrefs.GetInt ("ul"));
	}

	[Fact]
	public void ReplayingAnEarlierLevelKeepsTheHigherUnlock ()
	{
		// A saved unlock of 5 must not drop to 2 when level 1 is finished again.
		PlayerPrefs.SetInt ("levelUnlock", 5);
		Engine.Load (2);
		Play (Touch ("coin", 3).Append ("run 200").ToArray ());
		Saw ("complete dialog shown");
		Assert.Equal (5, PlayerPrefs.GetInt ("levelUnlock"));
	}

	[Fact]
	public void RestartNextAndShareAfterALevel ()
	{
		Engine.Load (3);
		Play ("run", "click Game_Manager fbShare", "click Game_Manager onRestartClick", "run 10");
		Saw ("open https://www.facebook.com/examplegamestudio", "scene 3 loaded: Level2");
		Play ("click Game_Manager onNextClick", "run 10");
		Saw ("scene 1 loaded: Menu", "level dialog shown");
		// Next from Level2 goes to the menu with its level dialog open and leaves levelForIndex at
		// 3.
		Assert.Equal (3, Menu_Manager.levelForIndex);
	}

	[Theory]
	[InlineData (12, "star3", "3000")]
	[InlineData (6, "star2", "2000")]
	[InlineData (5, "star1", "1000")]
	public void LandingGivesStarsByTheRingsLeft (int taken, string star, string cash)
	{
		Engine.Load (4);
		// Whatever the count, taking rings alone must not complete the level; only the land touch
		// does. Assert.Single fails when no log line, or more than one, starts with star, so
		// exactly one star must show: 12 rings give star3 and 3000, 6 give star2 and 2000, 5 give
		// star1 and 1000.
		Play (Touch ("coin", taken).Append ("run 120").ToArray ());
		Assert.DoesNotContain ("complete dialog shown", log);
		Play ("touch land", "run 200");
		Saw ("complete dialog shown", star + " shown", "CashEarned: " + cash);
		Assert.Single (log, line => line.StartsWith ("star"));
	}

	[Fact]
	public void BalloonsCompleteTheLevelAtSevenThousand ()
	{
		Engine.Load (6);
		// Nine balloons (4 red, 2 blue, 3 green) leave the level open. The tenth, green 4,
		// completes it with 7000 cash.
		Play (new[] { "run" }.Concat (Touch ("baloonR", 4)).Concat (Touch ("baloonB", 2)).Concat (Touch ("baloonG", 3)).Append ("run 120").ToArray ());
		Saw ("red balloon banner shown", "blue balloon banner shown", "green balloon banner shown", "sound balloon gained", "red balloon banner hidden");
		Assert.DoesNotContain ("complete dialog shown", log);
		Play ("touch baloonG4", "run 200");
		Saw ("complete dialog shown", "CashEarned: 7000");
	}

	[Fact]
	public void LandingStayCountsDownThenLetsTheAircraftFly ()
	{
		Engine.Load (7);
		// With the throttle up and no brake, staying on the pad only turns the countdown text on.
		// After the brake it counts from 13 to Fly Now, switches to crowd_cam and back, and leaves
		// the throttle at 0.
		Play ("slider throttle 1", "run 310", "stay landstay 900");
		Saw ("countDown: Text on");
		Assert.DoesNotContain ("countDown: 13", log);
		Play ("click aircraft pressed", "run 300", "stay landstay 900");
		Saw ("countDown: 13", "Main Camera: Camera off", "crowd_cam: Camera on", "crowd_cam: Animator on", "UICamera hidden", "countDown: 1", "countDown: Fly Now", "crowd_cam: Camera off", "Main Camera: Camera on", "destroyed landstay");
		Assert.Equal (0, Get<UnityEngine.UI.Slider> ("throttle").value);
		Play ("run 100");
		Saw ("UICamera shown", "ChamferBox: MeshRenderer on", "countDown: Text off", "characters hidden");
	}

	[Fact]
	public void SceneryMovesAndTheCompassDrawsTurned ()
	{
		Engine.Load (2);
		Play ("run 70");
		// The stub prints a drawing only when it changes, so this line appears once. GUI.matrix
		// must then read 0 again.
		Saw ("draw compass at (36, -14, 128, 128) turned 30 about (100, 50)");
		Assert.Equal (0, GUI.matrix.angle);
		Transform boat = GameObject.Find ("boat").transform;
		Assert.True (boat.position.z > 6 && boat.eulerAngles.y > 30);
		Transform propeller = GameObject.Find ("propeller").transform;
		Assert.NotEqual (0, propeller.localEulerAngles.z);
		Play ("touch building", "run");
		// After the building is hit, the propeller's local angles must stay the same over 10 more
		// runs.
		Vector3 stopped = propeller.localEulerAngles;
		Play ("run 10");
		Assert.Equal (stopped, propeller.localEulerAngles);
	}
}
