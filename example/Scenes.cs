// The scenes, built in code as the engine would load them: objects named and tagged as the scripts look them
// up, their public fields set as a scene sets them. Art is a blank placeholder.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene into Engine.objects by hand. Each builder runs while Say is muted, so the
/// setup prints nothing and only the "scene loaded" line follows.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		Engine.scenes [0] = new KeyValuePair<string, Action> ("Start", StartScreen);
		Engine.scenes [1] = new KeyValuePair<string, Action> ("Menu", Menu);
		for (int i = 2; i <= 7; i++) {
			// A C# for loop shares one i across all iterations, so without this copy every lambda
			// would see 8 once the loop ends and call Level (8).
			int index = i;
			Engine.scenes [i] = new KeyValuePair<string, Action> ("Level" + (i - 1), () => Level (index));
		}
	}

	/// <summary>
	/// Parenting keeps the world position, so localPosition is zeroed afterwards to put the child
	/// at its parent's origin. The active state is set last.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject g = new GameObject (name);
		g.tag = tag;
		if (parent != null) {
			g.transform.parent = parent.transform;
			g.transform.localPosition = Vector3.zero;
		}
		g.SetActive (active);
		return g;
	}

	static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Obj (name, parent, active).AddComponent<T> ();
	}

	/// <summary>
	/// Colliders are triggers unless trigger is false. Host's touch command checks isTrigger to
	/// choose between OnTriggerEnter and OnCollisionEnter, so pickups and solid ground differ only
	/// by this flag.
	/// </summary>
	static void Box (string name, string tag, Vector3 at, Vector3 size, bool trigger = true)
	{
		BoxCollider box = Obj (name, null, true, tag).AddComponent<BoxCollider> ();
		box.transform.position = at;
		box.size = size;
		box.isTrigger = trigger;
	}

	/// <summary>
	/// Only a named clip; it holds no sound data.
	/// </summary>
	static AudioClip Clip (string name)
	{
		return new AudioClip { name = name };
	}

	/// <summary>
	/// Each scene builds its own audio settings and sounds objects. Music sources go to
	/// awakeAudioSources and the aircraft's sources to PlaneAudioSources.
	/// </summary>
	static void Sounds (AudioSource[] music, AudioSource[] plane)
	{
		Obj ("audio settings").AddComponent<MyAudioSettings> ();
		PlaySound s = Add<PlaySound> ("sounds");
		s.awakeAudioSources = music;
		s.PlaneAudioSources = plane;
		s.buttonClickSound = Clip ("click");
		s.explosionSound = Clip ("explosion");
		s.splashSound = Clip ("splash");
		s.collectSound = Clip ("collect");
		s.Gain_fuel = Clip ("fuel gained");
		s.Gain_baloon = Clip ("balloon gained");
		s.mission_complete = Clip ("mission complete");
		s.mission_failed = Clip ("mission failed");
	}

	static void Loader (GameObject panel)
	{
		sliderMgr loader = Add<sliderMgr> ("SliderMgr");
		loader.loadingPanel = panel;
		// The bar is a child of the panel, so it counts as hidden while the panel is hidden.
		loader.slider = Add<Slider> ("loading bar", panel);
	}

	static void StartScreen ()
	{
		Play_menu p = Add<Play_menu> ("Play_menu");
		p.menu = Obj ("start menu");
		// The start screen has no aircraft, so its plane list is an empty array rather than null.
		p.exit = Obj ("exit panel", null, false);
		Sounds (new[] { Add<AudioSource> ("music") }, new AudioSource[0]);
	}

	static void Menu ()
	{
		GameObject plane = Obj ("aircraft");
		Add<RotateProperller> ("propeller", plane).speed = 20;
		Camera cam = Add<Camera> ("Main Camera");
		// Both orbit scripts turn this one camera about the aircraft at the origin. The camera
		// starts 3 up and 12 back along z, about 12.4 units away.
		cam.transform.position = new Vector3 (0, 3, -12);
		cam.gameObject.AddComponent<CameraRotateFinal> ().target = plane.transform;
		MouseOrbit orbit = cam.gameObject.AddComponent<MouseOrbit> ();
		orbit.target = plane.transform;
		// Starts hidden. Loader wires it to the loading bar, and sliderMgr shows it when a load
		// begins.
		GameObject loading = Obj ("loading panel", null, false);
		Loader (loading);

		Menu_Manager m = Add<Menu_Manager> ("Menu_Manager");
		m.menu = Obj ("menu");
		m.quitDialogue = Obj ("quit dialog", null, false);
		m.levelsDialogue = Obj ("level dialog", null, false);
		m.settingDialogue = Obj ("settings dialog", null, false);
		// Each setting has an on object and an off object under the settings dialog; on starts
		// shown and off starts hidden.
		m.soundOn = Obj ("sound on", m.settingDialogue);
		m.soundOff = Obj ("sound off", m.settingDialogue, false);
		m.musicOn = Obj ("music on", m.settingDialogue);
		m.musicOff = Obj ("music off", m.settingDialogue, false);
		m.backToMenuBtn = Obj ("back", m.levelsDialogue);
		m.all_Levels_Sr = new[] { 2, 3, 4 };
		m.mo = orbit;
		m.loadingImage = loading;

		Menu_control c = Add<Menu_control> ("Menu_control");
		c.l1 = Obj ("levelList", m.levelsDialogue);
		// ScrollRectSnap gets its ScrollRect with GetComponent in Start, so both must sit on this
		// same object.
		c.l1.AddComponent<ScrollRect> ();
		c.l1.AddComponent<ScrollRectSnap> ();
		c.bb = Obj ("bb", m.levelsDialogue);
		c.sb = Obj ("sb", m.levelsDialogue);
		// p1 to p6 start hidden, and lock1 to lock5 are children of the list.
		c.p1 = Obj ("p1", m.levelsDialogue, false);
		c.p2 = Obj ("p2", m.levelsDialogue, false);
		c.p3 = Obj ("p3", m.levelsDialogue, false);
		c.p4 = Obj ("p4", m.levelsDialogue, false);
		c.p5 = Obj ("p5", m.levelsDialogue, false);
		c.p6 = Obj ("p6", m.levelsDialogue, false);
		c.lock1 = Obj ("lock1", c.l1);
		c.lock2 = Obj ("lock2", c.l1);
		c.lock3 = Obj ("lock3", c.l1);
		c.lock4 = Obj ("lock4", c.l1);
		c.lock5 = Obj ("lock5", c.l1);
		Sounds (new[] { Add<AudioSource> ("music") }, new[] { Add<AudioSource> ("plane sound", plane) });
	}

	// Build indices 2 to 7: 4 and 5 end on landing, 6 counts balloons, 7 has the landing stay.
	static void Level (int index)
	{
		bool landing = index == 4 || index == 5;
		// The ground box spans x -200 to 200 and z -500 to 1500, with its top at y 0. The water
		// box begins at x 200, where the ground ends. Both are solid, not triggers.
		Box ("ground", "Untagged", new Vector3 (0, -0.5f, 500), new Vector3 (400, 1, 2000), false);
		Box ("water", "water", new Vector3 (600, -0.5f, 500), new Vector3 (800, 1, 2000), false);
		Box ("building", "obstacle", new Vector3 (100, 20, 400), new Vector3 (40, 40, 40), false);
		// Landing levels get 12 coins and the others get 3, set 100 apart along z. On landing
		// levels coin12 sits at z 1200, just short of the pad at z 1300.
		for (int i = 1; i <= (landing ? 12 : 3); i++)
			Box ("coin" + i, "coin", new Vector3 (0, 20, 100 * i), new Vector3 (10, 10, 1));
		Box ("fuel", "fuel", new Vector3 (0, 30, 150), new Vector3 (5, 5, 5));
		if (landing)
			Box ("land", "land", new Vector3 (0, 0, 1300), new Vector3 (30, 1, 30));
		// Level 6 gets four rows each of green, blue and red balloons, at x -50, -60 and -70.
		if (index == 6)
			for (int i = 1; i <= 4; i++) {
				Box ("baloonG" + i, "baloonG", new Vector3 (-50, 40, 100 * i), new Vector3 (5, 5, 5));
				Box ("baloonB" + i, "baloonB", new Vector3 (-60, 40, 100 * i), new Vector3 (5, 5, 5));
				Box ("baloonR" + i, "baloonR", new Vector3 (-70, 40, 100 * i), new Vector3 (5, 5, 5));
			}
		if (index == 7) {
			// Level 7's extra objects exist but start off: the count-down text, the crowd camera
			// with its animator, and the ChamferBox renderer.
			Box ("landstay", "landstay", new Vector3 (0, 0, 600), new Vector3 (50, 2, 50));
			Add<Text> ("countDown").enabled = false;
			Camera crowd = Add<Camera> ("crowd_cam");
			crowd.enabled = false;
			crowd.gameObject.AddComponent<Animator> ().enabled = false;
			Obj ("UICamera");
			Add<MeshRenderer> ("ChamferBox").enabled = false;
			Obj ("characters");
		}
		Translate boat = Add<Translate> ("boat");
		boat.TranslationSpeedZ = 0.1f;
		boat.RotationSpeedY = 0.5f;
		RotatableGuiItem compass = Add<RotatableGuiItem> ("compass");
		compass.transform.position = new Vector3 (100, 50, 0);
		compass.texture = new Texture2D { name = "compass" };
		compass.angle = 30;

		GameObject plane = Obj ("aircraft", null, true, "Player");
		// Half a unit up puts the aircraft's origin just above the ground's top face at y 0.
		plane.transform.position = new Vector3 (0, 0.5f, 0);
		plane.AddComponent<Rigidbody> ();
		plane.AddComponent<BoxCollider> ();
		plane.AddComponent<AccelerometerCalibrator> ().enabled = false;
		plane.AddComponent<collisionDetect> ();
		plane.AddComponent<rayCast> ();
		Add<RotateProperller> ("propeller", plane).speed = 20;
		Add<BoxCollider> ("CamHelper", plane);
		GameObject play = Obj ("gamePlay");
		HeliController h = plane.AddComponent<HeliController> ();
		h.aircraft_obj = plane;
		h.engineAudio = Add<AudioSource> ("engine sound", plane);
		h.flyAudio = Add<AudioSource> ("fly sound", plane);
		h.Throttle = Add<Slider> ("throttle", play);
		h.x1Btn = Obj ("x1", play);
		h.xxBtn = Obj ("xx", play, false);
		h.brakeObj = Obj ("brake", play);
		h.btnHold = Obj ("brake held", play, false);
		h.speedText = Add<Text> ("speed", play).gameObject;
		h.uiNeedle = Obj ("needle", play);
		// These banners are top-level, so hiding gamePlay does not hide them.
		h.checkPointCleared = Obj ("checkpoint banner", null, false);
		h.baloon_cleared = new[] { Obj ("green balloon banner", null, false), Obj ("blue balloon banner", null, false), Obj ("red balloon banner", null, false) };

		Camera cam = Add<Camera> ("Main Camera");
		// Only the level camera carries the MainCamera tag; the menu's camera stays Untagged.
		cam.gameObject.tag = "MainCamera";
		SmoothFollowBB follow = cam.gameObject.AddComponent<SmoothFollowBB> ();
		follow.target = plane.transform;
		follow.distance = 15;
		follow.RotationY = -5;
		cam.gameObject.AddComponent<CamController> ();
		Camera completeCam = Add<Camera> ("completion camera", plane);
		// Rides on the aircraft as a child and starts disabled.
		completeCam.enabled = false;
		SmoothFollowBB1 ahead = completeCam.gameObject.AddComponent<SmoothFollowBB1> ();
		ahead.target = plane.transform;
		ahead.distance = 20;

		Game_Manager g = Add<Game_Manager> ("Game_Manager");
		g.levelcomplete = Obj ("complete banner", null, false);
		g.crashsound = Obj ("crash sound", null, false);
		g.levelfail = Obj ("failed banner", null, false);
		g.aircraft_obj = plane;
		g.aircraft_foot1 = Add<CapsuleCollider> ("foot1", plane).gameObject;
		g.aircraft_foot2 = Add<CapsuleCollider> ("foot2", plane).gameObject;
		g.aircraft_shadow = Obj ("shadow", plane);
		g.isCompleteOnLand = landing;
		g.isBaloon_used = index == 6;
		g.gamePlay = play;
		g.pauseDialogue = Obj ("pause dialog", null, false);
		g.completeDialogue = Obj ("complete dialog", null, false);
		g.stars_reward = new[] { Obj ("star1", g.completeDialogue, false), Obj ("star2", g.completeDialogue, false), Obj ("star3", g.completeDialogue, false) };
		Add<Text> ("CashEarned", g.completeDialogue);
		g.failedDialogue = Obj ("failed dialog", null, false);
		g.radarCamera = Add<Camera> ("radar camera").gameObject;
		g.mainCamera = cam.gameObject;
		g.CameraOnComplete = completeCam.gameObject;
		g.scoreObj = Add<Text> ("score", play).gameObject;
		g.singleJoystick = Add<Aircraft_Handle> ("joystick").gameObject;
		g.singleJoystick.transform.position = new Vector3 (100, 100, 0);
		// Engine.Prefab takes these out of the scene list, so Find and frames never reach them.
		g.explosionPrefab = Engine.Prefab ("explosion");
		g.splashPrefab = Engine.Prefab ("splash");
		g.fuel = new GameObject[0];
		Slider fuel = Add<Slider> ("fuelGauge", play);
		// g.counter is read here before Game_Manager's Awake or Start has run, so the gauge starts
		// full at the field's initial value.
		fuel.maxValue = g.counter;
		fuel.value = g.counter;
		g.fuelSlider_obj = fuel.gameObject;
		g.fuelAnimation = fuel.gameObject.AddComponent<Animator> ();
		g.fuelAnimation.enabled = false;
		g.fuelText = Obj ("fuel warning", null, false);
		g.fuelSound = Add<AudioSource> ("fuel sound");
		g.fuelSound.mute = true;
		g.waterplain_obj = Obj ("water plane", null, false);
		g.waterplain_obj2 = Obj ("water plane 2", null, false);
		Loader (Obj ("loading panel", null, false));
		// The plane list reuses the HeliController's own engine and fly sources.
		Sounds (new[] { Add<AudioSource> ("music") }, new[] { h.engineAudio, h.flyAudio });
	}
}
