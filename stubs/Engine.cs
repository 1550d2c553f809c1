// Stand-in for the game engine: objects, components, the frame loop and scene loading. Drawing and sound do
// nothing; it prints a line for each thing a player would see or hear change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o)
		{
			return o != null && !o.destroyed;
		}

		/// <summary>
		/// Unity clones every component and returns the copy. This stub returns nothing and copies
		/// only the name, tag, position and rotation.
		/// </summary>
		public static void Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject g = new GameObject (original.name + "(Clone)");
			g.tag = original.tag;
			g.transform.position = position;
			g.transform.rotation = rotation;
			Engine.Say ("created " + g.name);
		}

		public static void Destroy (GameObject obj, float t = 0)
		{
			Engine.destroys.Add (new KeyValuePair<float, GameObject> (Time.time + t, obj));
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name = "New Game Object")
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			if (active != value)
				Engine.Say (name + (value ? " shown" : " hidden"));
			active = value;
		}

		/// <summary>
		/// Unity calls Awake as soon as a script is added to an active object; here Awake waits for
		/// the next Engine.Frame.
		/// </summary>
		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// A missing receiver is skipped silently here, whereas Unity's default SendMessage logs an
		/// error.
		/// </summary>
		public void SendMessage (string method, object value)
		{
			foreach (Component c in components.ToArray ())
				Engine.Call (c, method, value);
		}

		public static GameObject Find (string name) { return Engine.Live ().FirstOrDefault (g => g.name == name); }
		public static GameObject FindGameObjectWithTag (string tag) { return Engine.Live ().FirstOrDefault (g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Engine.Live ().Where (g => g.tag == tag).ToArray (); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on != value && !(this is MonoBehaviour))
					Engine.Say (gameObject.name + ": " + GetType ().Name + (value ? " on" : " off"));
				on = value;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke (string method, float time)
		{
			InvokeRepeating (method, time, -1);
		}

		public void InvokeRepeating (string method, float time, float repeatRate)
		{
			Engine.timers.Add (new Engine.Timer { script = this, method = method, at = Time.time + time, rate = repeatRate });
		}

		/// <summary>
		/// Unity runs a coroutine up to its first yield inside StartCoroutine and returns a
		/// Coroutine. Here it returns nothing, and the first step runs in the next frame, after
		/// Update.
		/// </summary>
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.routines.Add (new KeyValuePair<MonoBehaviour, IEnumerator> (this, routine));
		}
	}

	public class Transform : Component
	{
		Transform up;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		// A new parent keeps the world position and rotation.
		public Transform parent
		{
			get { return up; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				up = value;
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get { return up == null ? localPosition : up.position + up.rotation * localPosition; }
			set { localPosition = up == null ? value : Quaternion.Inverse (up.rotation) * (value - up.position); }
		}

		public Quaternion rotation
		{
			get { return up == null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up == null ? value : Quaternion.Inverse (up.rotation) * value; }
		}

		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler (value); } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Translate (Vector3 v) { position += rotation * v; }
		public void Translate (float x, float y, float z) { Translate (new Vector3 (x, y, z)); }
		public void Rotate (float x, float y, float z) { localRotation = localRotation * Quaternion.Euler (x, y, z); }
		public void LookAt (Transform target) { rotation = Quaternion.LookRotation (target.position - position); }

		public Transform FindChild (string name)
		{
			GameObject child = Engine.objects.FirstOrDefault (g => g.transform.up == this && g.name == name);
			return child == null ? null : child.transform;
		}
	}

	// The host's side: it registers a builder for each build index, then runs frames.
	public static class Engine
	{
		internal class Timer
		{
			public MonoBehaviour script;
			public string method;
			public float at, rate;
		}

		public static Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>> ();
		public static Action<string> output = Console.WriteLine;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Timer> timers = new List<Timer> ();
		internal static List<KeyValuePair<MonoBehaviour, IEnumerator>> routines = new List<KeyValuePair<MonoBehaviour, IEnumerator>> ();
		internal static List<KeyValuePair<float, GameObject>> destroys = new List<KeyValuePair<float, GameObject>> ();
		internal static AsyncOperation loading;
		internal static int nextScene = -1;
		static bool building;

		public static void Say (string line)
		{
			if (!building)
				output (line);
		}

		internal static IEnumerable<GameObject> Live () { return objects.Where (g => g.activeInHierarchy).ToList (); }

		internal static void Call (Component c, string method, object arg)
		{
			MethodInfo m = c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			try {
				m.Invoke (c, m.GetParameters ().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				Say ("error in " + c.GetType ().Name + "." + method + ": " + e.InnerException.Message);
			}
		}

		// Replaces the scene's objects with those the builder of this build index makes.
		public static void Load (int index)
		{
			foreach (GameObject g in objects)
				g.destroyed = true;
			objects.Clear ();
			timers.Clear ();
			routines.Clear ();
			destroys.Clear ();
			loading = null;
			nextScene = -1;
			GUI.drawn = null;
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes [index].Key;
			building = true;
			scenes [index].Value ();
			building = false;
			Say ("scene " + index + " loaded: " + scenes [index].Key);
		}

		static List<MonoBehaviour> Scripts ()
		{
			return Live ().SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static void Each (string method)
		{
			foreach (MonoBehaviour b in Scripts ())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy)
					Call (b, method, null);
		}

		public static void Frame ()
		{
			foreach (MonoBehaviour b in Scripts ())
				if (!b.awoken) {
					b.awoken = true;
					Call (b, "Awake", null);
				}
			foreach (MonoBehaviour b in Scripts ())
				if (b.enabled && !b.started) {
					b.started = true;
					Call (b, "Start", null);
				}
			Each ("Update");
			foreach (Timer t in timers.ToArray ())
				if (t.at <= Time.time && !t.script.gameObject.destroyed) {
					if (t.rate < 0)
						timers.Remove (t);
					t.at += t.rate;
					Call (t.script, t.method, null);
				}
			foreach (KeyValuePair<MonoBehaviour, IEnumerator> r in routines.ToArray ()) {
				AsyncOperation wait = r.Value.Current as AsyncOperation;
				if ((wait == null || wait.isDone) && !r.Value.MoveNext ())
					routines.Remove (r);
			}
			Each ("LateUpdate");
			// Unity may call OnGUI several times a frame, once per GUI event; here it runs once
			// per frame.
			Each ("OnGUI");
			Time.time += Time.deltaTime;
			foreach (KeyValuePair<float, GameObject> d in destroys.ToArray ())
				if (d.Key <= Time.time) {
					destroys.Remove (d);
					if (!d.Value.destroyed)
						Say ("destroyed " + d.Value.name);
					d.Value.destroyed = true;
					foreach (GameObject g in objects.Where (Gone).ToList ())
						g.destroyed = true;
					objects.RemoveAll (g => g.destroyed);
				}
			if (loading != null) {
				loading.progress = Mathf.Min (1, loading.progress + 0.25f);
				if (loading.progress >= 1) {
					loading.isDone = true;
					nextScene = loading.index;
				}
			}
			Input.keysDown.Clear ();
			Input.axes.Remove ("Mouse X");
			Input.axes.Remove ("Mouse Y");
			if (nextScene >= 0)
				Load (nextScene);
		}

		static bool Gone (GameObject g)
		{
			return g.destroyed || g.transform.parent != null && Gone (g.transform.parent.gameObject);
		}

		public static GameObject Prefab (string name)
		{
			GameObject g = new GameObject (name);
			objects.Remove (g);
			return g;
		}
	}
}
