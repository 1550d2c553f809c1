/*
 * Flight tests that load scene 2 for each fact, keep the object named aircraft, and drive the game
 * with typed lines through the base class's Play. They then check the printed log with Saw, or
 * read positions, angles and component values back from the scene. xUnit makes a new instance for
 * each fact, so the base constructor's resets and the scene load run again every time. Play clears
 * the log first, so each Saw sees only what the latest Play printed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FlightTests : GameTest
{
	Transform plane;

	public FlightTests ()
	{
		Engine.Load (2);
		plane = GameObject.Find ("aircraft").transform;
	}

	[Fact]
	public void ThrottleAndStickFlyAndTurnTheAircraft ()
	{
		// The first drag must lift the aircraft above height 2. The second must turn it to a yaw
		// between 1 and 180 degrees with a roll between 180 and 359. Release must put the handle
		// back at zero and the joystick object back at (100, 100, 0).
		Play ("slider throttle 1", "run 60");
		Assert.True (plane.position.z > 10);
		Play ("drag joystick 100 40", "run 300");
		Saw ("brake hidden");
		Assert.True (plane.position.y > 2);
		Play ("drag joystick 160 100", "run 120");
		Assert.InRange (plane.eulerAngles.y, 1, 180);
		Assert.InRange (plane.eulerAngles.z, 180, 359);
		Play ("release joystick");
		Assert.Equal (Vector2.zero, Aircraft_Handle.position);
		Assert.Equal (new Vector3 (100, 100, 0), GameObject.Find ("joystick").transform.position);
	}

	[Fact]
	public void BoostBrakeNeedleAndEnginePitchFollowTheSpeed ()
	{
		Play ("slider throttle 1", "run", "click aircraft boostButton", "run 400");
		Saw ("x1 hidden", "xx shown");
		HeliController h = plane.GetComponent<HeliController> ();
		// The third argument of Assert.Equal is the number of decimal places compared after
		// rounding. For example, a shown speed of 279.6 passes against 280 and 279.4 does not. The
		// pitch is checked to two places, so 1.12 or 1.13 fails.
		Assert.Equal (280, h.displayV, 0);
		Assert.Equal (220, GameObject.Find ("needle").transform.eulerAngles.z, 0);
		Assert.Equal (1.125f, GameObject.Find ("fly sound").GetComponent<AudioSource> ().pitch, 2);
		// The far clip plane must grow with height: at height 50 it would be 1000 + 2 × 50 = 1100.
		Assert.Equal (1000 + 2 * plane.position.y, GameObject.Find ("Main Camera").GetComponent<Camera> ().farClipPlane, 0);
		Play ("click aircraft pressed", "run 300");
		Saw ("brake held shown");
		float z = plane.position.z;
		Play ("run 60");
		// After the press and a 300 run, the z position must hold, to whole units, over 60 more
		// runs.
		Assert.Equal (z, plane.position.z, 0);
	}

	[Fact]
	public void AltitudeStaysInItsRangeAndAStallAboveTwoFalls ()
	{
		Play ("run 10");
		// Setting the height straight to -1 and then to 400 must each be pulled back in one run to
		// just inside the limits, 0.01 and 349.99. The fall is expected from the high case.
		plane.position = new Vector3 (0, -1, 0);
		Play ("run");
		Assert.Equal (0.01f, plane.position.y, 3);
		plane.position = new Vector3 (0, 400, 0);
		Play ("run");
		Assert.Equal (349.99f, plane.position.y, 2);
		Saw ("aircraft falls");
	}

	[Fact]
	public void FollowCamerasSitBehindAndAhead ()
	{
		Play ("slider throttle 1", "run 60");
		// Near passes when the distance is under 0.01. The main camera sits 5 up and 15 back on z,
		// and the completion camera 7 down and 20 ahead.
		Near (plane.position + new Vector3 (0, 5, -15), GameObject.Find ("Main Camera").transform.position);
		Near (plane.position + new Vector3 (0, -7, 20), GameObject.Find ("completion camera").transform.position);
	}

	[Fact]
	public void CameraTiltsWithTheAxesAboveTwentyAndResetsBelow ()
	{
		Play ("run");
		Transform cam = GameObject.Find ("Main Camera").transform;
		// The follow script is turned off so that the heights set by hand stay put. The tilt is
		// expected at height 30 and cleared to zero at height 10.
		cam.GetComponent<SmoothFollowBB> ().enabled = false;
		cam.position = new Vector3 (0, 30, 0);
		Play ("axis Horizontal 1", "run 120");
		Assert.InRange (cam.localEulerAngles.y, 60, 70);
		cam.position = new Vector3 (0, 10, 0);
		Play ("run");
		Assert.Equal (Vector3.zero, cam.localEulerAngles);
	}

	[Fact]
	public void CalibrateZeroesTheTiltWhereTheDeviceIsHeld ()
	{
		// Calibrating at tilt (0.3, 0.2, 0) and then reading (0.8, 0.2, 0) must give (0.8 − 0.3,
		// 0.2 − 0.2, 0) = (0.5, 0, 0).
		Play ("run 10", "click aircraft calibrate", "run", "tilt 0.3 0.2 0", "click aircraft calibrate", "tilt 0.8 0.2 0", "run");
		Near (new Vector3 (0.5f, 0, 0), AccelerometerCalibrator.CalliberatedInput);
	}

	[Fact]
	public void FuelWarnsBelowThirtyPercentAndAPickupRefills ()
	{
		Play ("slider throttle 1", "run 60", "slider fuelGauge 17", "run 60");
		Saw ("fuel warning shown", "fuel sound unmuted", "fuelGauge: Animator on");
		Play ("touch fuel", "run");
		Saw ("sound fuel gained", "destroyed fuel", "fuel warning hidden", "fuel sound muted", "fuelGauge: Animator off");
		Assert.True (Get<Slider> ("fuelGauge").value > 59);
	}

	[Fact]
	public void FuelOutDropsTheAircraftInTheAirAndFailsNearTheGround ()
	{
		Play ("slider throttle 1", "run 60");
		// Here the fuel runs out at height 100, which must give a fall but no failed dialog. The
		// reload runs out after only 60 runs of throttle and must fail and set the time scale to
		// 0.
		plane.position = new Vector3 (0, 100, 0);
		Play ("slider fuelGauge 0.05", "run 60");
		Saw ("aircraft falls");
		Assert.DoesNotContain ("failed dialog shown", log);

		Engine.Load (2);
		Play ("slider throttle 1", "run 60", "slider fuelGauge 0.05", "run 120");
		Saw ("failed dialog shown", "sound mission failed");
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void HittingTheBuildingExplodesThenFailsAndStopsTime ()
	{
		Play ("run 70");
		// Touching the ground must print nothing at all. After the crash ends in failure, Escape
		// must print nothing either, so no pause dialog opens over the failed one.
		Play ("touch ground", "run");
		Assert.Empty (log);
		Play ("touch building", "run 150");
		Saw ("crash sound shown", "created explosion(Clone)", "sound explosion", "failed dialog shown", "failed banner shown", "ad asked for (none shown)", "sound mission failed");
		Assert.Equal (0, Time.timeScale);
		Play ("key Escape", "run");
		Assert.Empty (log);
	}

	[Fact]
	public void TouchingWaterSplashesWithTheCollidersOff ()
	{
		Play ("run 70", "touch water", "run 150");
		Saw ("created splash(Clone)", "sound splash", "aircraft: BoxCollider off", "foot1: CapsuleCollider off", "foot2: CapsuleCollider off", "CamHelper: BoxCollider off", "shadow hidden", "failed dialog shown");
		Assert.DoesNotContain ("created explosion(Clone)", log);
		// Water must not count as a crash, and the water flag must read false once the 150 runs
		// are over.
		Assert.False (collisionDetect.isWaterDetected);
	}

	[Fact]
	public void RayFindsWaterAndGroundBelow ()
	{
		Play ("run");
		Assert.True (rayCast.isLandDistance && !rayCast.isWater);
		// At the start the ray must find land and no water. At x 500 and height 50 it must find
		// water and no land distance.
		plane.position = new Vector3 (500, 50, 0);
		Play ("run");
		Assert.True (rayCast.isWater && !rayCast.isLandDistance);
	}

	[Fact]
	public void EscapeAndThePauseButtonStopTimeUntilResumed ()
	{
		Play ("run", "key Escape", "run");
		Saw ("pause dialog shown", "gamePlay hidden");
		Assert.Equal (0, Time.timeScale);
		Play ("key Escape", "run");
		Saw ("pause dialog hidden", "gamePlay shown");
		Assert.Equal (1, Time.timeScale);
		Play ("click Game_Manager onPauseClick");
		Saw ("pause dialog shown");
		Assert.Equal (0, Time.timeScale);
		// Resume, unlike Escape, must also show the radar camera.
		Play ("click Game_Manager onResumeClick");
		Saw ("pause dialog hidden", "radar camera shown");
		Assert.Equal (1, Time.timeScale);
	}
}
