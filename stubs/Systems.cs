// Stand-in for the game engine: time, input, the application, saved settings, physics queries, cameras,
// sound and GUI drawing, as plain state that prints what a player would see or hear change.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float timeScale = 1;
		// One frame at 60 frames a second.
		public static float deltaTime { get { return timeScale / 60; } }
	}

	public enum KeyCode
	{
		Escape
	}

	// Set by the host: keys go down for one frame.
	public static class Input
	{
		public static Vector3 acceleration;
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key); }

		/// <summary>
		/// An axis the host never set gives 0 in this stub, unlike Unity, which throws an
		/// ArgumentException for an axis not set up in its input manager.
		/// </summary>
		public static float GetAxis (string axisName)
		{
			float v;
			axes.TryGetValue (axisName, out v);
			return v;
		}
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static bool isEditor;
		public static int targetFrameRate;
		public static bool quit;

		// The scene is replaced at the end of the frame.
		public static void LoadLevel (int index) { Engine.nextScene = index; }

		public static void Quit ()
		{
			quit = true;
			Engine.Say ("quit");
		}

		public static void OpenURL (string url) { Engine.Say ("open " + url); }
	}

	public class AsyncOperation
	{
		public float progress;
		public bool isDone;
		internal int index;
	}

	// Saved ints, kept in a file so that the next start reads them.
	public class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		static string file;

		public static void Open (string path)
		{
			file = path;
			ints.Clear ();
			if (path != null && File.Exists (path))
				foreach (string line in File.ReadAllLines (path))
					ints [line.Split ('=') [0]] = int.Parse (line.Split ('=') [1]);
		}

		public static bool HasKey (string key) { return ints.ContainsKey (key); }

		public static int GetInt (string key)
		{
			int v;
			ints.TryGetValue (key, out v);
			return v;
		}

		/// <summary>
		/// Each change is written to the file at once here, while Unity keeps PlayerPrefs in memory
		/// until Save or a normal quit.
		/// </summary>
		public static void SetInt (string key, int value)
		{
			if (!HasKey (key) || ints [key] != value) {
				ints [key] = value;
				Save ();
			}
		}

		public static void DeleteAll ()
		{
			if (ints.Count > 0) {
				ints.Clear ();
				Save ();
			}
		}

		public static void Save ()
		{
			if (file != null)
				File.WriteAllLines (file, ints.Select (kv => kv.Key + "=" + kv.Value));
		}
	}

	public static class Debug
	{
		/// <summary>
		/// A null message throws a NullReferenceException here, while Unity logs it as Null.
		/// </summary>
		public static void Log (object message) { Engine.Say (message.ToString ()); }
	}

	public static class Random
	{
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class CapsuleCollider : Collider
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		// The nearest box collider that the ray enters, its box taken unturned; boxes holding the origin are passed.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			hitInfo = new RaycastHit { distance = maxDistance };
			foreach (BoxCollider box in Engine.Live ().SelectMany (g => g.components.OfType<BoxCollider> ()).Where (b => b.enabled)) {
				Vector3 c = box.transform.position + box.center;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int i = 0; i < 3; i++) {
					float lo = c [i] - box.size [i] / 2, hi = c [i] + box.size [i] / 2;
					if (direction [i] == 0) {
						if (origin [i] < lo || origin [i] > hi)
							far = -1;
					} else {
						float t1 = (lo - origin [i]) / direction [i], t2 = (hi - origin [i]) / direction [i];
						near = Math.Max (near, Math.Min (t1, t2));
						far = Math.Min (far, Math.Max (t1, t2));
					}
				}
				if (near >= 0 && near <= far && near <= hitInfo.distance)
					hitInfo = new RaycastHit { collider = box, distance = near };
			}
			return hitInfo.collider != null;
		}
	}

	public enum RigidbodyConstraints
	{
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// Starts false, unlike Unity, where a new Rigidbody has useGravity on.
		/// </summary>
		bool gravity;
		public RigidbodyConstraints constraints;

		public bool useGravity
		{
			get { return gravity; }
			set
			{
				if (gravity != value)
					Engine.Say (gameObject.name + (value ? " falls" : " stops falling"));
				gravity = value;
			}
		}
	}

	public class MeshRenderer : Behaviour
	{
	}

	public class Camera : Behaviour
	{
		public float farClipPlane = 1000;
	}

	public class Animator : Behaviour
	{
	}

	public class AudioClip : Object
	{
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		bool muted;

		public bool mute
		{
			get { return muted; }
			set
			{
				if (muted != value)
					Engine.Say (gameObject.name + (value ? " muted" : " unmuted"));
				muted = value;
			}
		}

		public void Play () { Engine.Say (gameObject.name + " plays"); }
		public void Pause () { Engine.Say (gameObject.name + " paused"); }
		public void PlayOneShot (AudioClip clip, float volume) { Engine.Say ("sound " + clip.name); }
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume) { Engine.Say ("sound " + clip.name); }
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;
		internal static string drawn;

		// Prints a drawing only when it differs from the last one.
		public static void DrawTexture (Rect position, Texture image)
		{
			string line = "draw " + image.name + " at " + position + " turned " + matrix.angle + " about " + matrix.pivot;
			if (line != drawn)
				Engine.Say (line);
			drawn = line;
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot (float angle, Vector2 pivotPoint)
		{
			GUI.matrix = new Matrix4x4 { angle = GUI.matrix.angle + angle, pivot = pivotPoint };
		}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (int sceneBuildIndex) { Application.LoadLevel (sceneBuildIndex); }

		// Loads over four frames, then replaces the scene.
		public static AsyncOperation LoadSceneAsync (int sceneBuildIndex)
		{
			return Engine.loading = new AsyncOperation { index = sceneBuildIndex };
		}
	}
}
