using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The game keeps static state, so its tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Starts the game afresh, as a new process would, and keeps what each step prints.
public abstract class GameTest
{
	protected List<string> log = new List<string> ();

	protected GameTest ()
	{
		MyAudioSettings.background = 1;
		MyAudioSettings.soundEffects = 1;
		CameraRotateFinal.isRotateCamera = true;
		ScrollRectSnap.OnNextIndex = false;
		Game_Manager.isLevelShow = false;
		HeliController.is_baloon = false;
		Application.platform = RuntimePlatform.LinuxPlayer;
		PlayerPrefs.Open (null);
		Engine.output = log.Add;
		Host.Start ();
	}

	// Plays typed lines; the log then holds what they printed.
	protected void Play (params string[] lines)
	{
		log.Clear ();
		foreach (string line in lines)
			Host.Do (line);
	}

	protected void Saw (params string[] lines)
	{
		foreach (string line in lines)
			Assert.Contains (line, log);
	}

	protected static T Get<T> (string name) where T : Component
	{
		return GameObject.Find (name).GetComponent<T> ();
	}

	protected static void Near (Vector3 expected, Vector3 actual)
	{
		Assert.True ((expected - actual).magnitude < 0.01f, expected + " != " + actual);
	}
}
