// Plays the engine's part: registers the scene builders, loads build index 0 and runs the game on typed lines.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
	static void Main ()
	{
		PlayerPrefs.Open ("playerprefs.txt");
		Start ();
		string line;
		// Stops at the end of input, or once a script sets Application.quit. Each line is one
		// command.
		while (!Application.quit && (line = Console.ReadLine ()) != null)
			Do (line);
	}

	/// <summary>
	/// Resets the static clock, quit flag and inputs before loading build index 0, so calling this
	/// again restarts from the same state. Register only overwrites the same keys.
	/// </summary>
	public static void Start ()
	{
		Scenes.Register ();
		Time.time = 0;
		Time.timeScale = 1;
		Application.quit = false;
		Input.axes.Clear ();
		Input.acceleration = Vector3.zero;
		Engine.Load (0);
	}

	static float F (string s)
	{
		// The invariant culture makes "0.5" parse the same way whatever the machine's locale.
		return float.Parse (s, CultureInfo.InvariantCulture);
	}

	static GameObject Named (string name)
	{
		GameObject g = GameObject.Find (name);
		if (g == null)
			Engine.output ("no object " + name);
		return g;
	}

	public static void Do (string line)
	{
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// An empty line or "run" steps one frame. "run 10" steps ten, stopping early once a script
		// quits.
		if (w.Length == 0 || w [0] == "run") {
			for (int i = w.Length > 1 ? int.Parse (w [1]) : 1; i > 0 && !Application.quit; i--)
				Engine.Frame ();
			return;
		}
		if (w [0] == "key") {
			// The word must match a KeyCode name exactly, or Enum.Parse throws. Engine.Frame
			// clears keysDown, so a key is down for one frame only.
			Input.keysDown.Add (Enum.Parse<KeyCode> (w [1]));
			return;
		}
		if (w [0] == "axis") {
			Input.axes [w [1]] = F (w [2]);
			return;
		}
		if (w [0] == "mouse") {
			// Frame removes both mouse axes at its end, so a mouse move lasts one frame, while
			// other axes set with "axis" stay until changed.
			Input.axes ["Mouse X"] = F (w [1]);
			Input.axes ["Mouse Y"] = F (w [2]);
			return;
		}
		if (w [0] == "tilt") {
			Input.acceleration = new Vector3 (F (w [1]), F (w [2]), F (w [3]));
			return;
		}
		// "where" takes the rest of the line as the name, so "where Main Camera" finds a name with
		// a space in it. Other commands use only the second word.
		GameObject target = w.Length > 1 ? Named (w [0] == "where" ? line.Trim ().Substring (5).Trim () : w [1]) : null;
		if (target == null)
			return;
		GameObject aircraft = GameObject.Find ("aircraft");
		Collider collider = target.GetComponent<Collider> ();
		PointerEventData pointer = new PointerEventData ();
		switch (w [0]) {
		case "click":
			bool flag;
			int number;
			// An optional fourth word is sent as a bool if it parses as one, else as an int, else
			// as the string. For example, "click x Go 3" sends the int 3 to each Go method on x.
			target.SendMessage (w [2], w.Length < 4 ? null : bool.TryParse (w [3], out flag) ? flag : int.TryParse (w [3], out number) ? number : (object)w [3]);
			break;
		case "slider":
			target.GetComponent<Slider> ().value = F (w [2]);
			break;
		case "drag":
			pointer.position = new Vector2 (F (w [2]), F (w [3]));
			target.SendMessage ("OnDrag", pointer);
			break;
		case "release":
			target.SendMessage ("OnPointerUp", pointer);
			target.SendMessage ("OnEndDrag", pointer);
			break;
		case "touch":
			if (collider != null && collider.isTrigger)
				aircraft.SendMessage ("OnTriggerEnter", collider);
			else
				aircraft.SendMessage ("OnCollisionEnter", new Collision { gameObject = target });
			break;
		case "stay":
			// The loop ends early once target is destroyed, since its bool test checks
			// destruction, not whether the object is hidden.
			for (int i = int.Parse (w [2]); i > 0 && target; i--) {
				aircraft.SendMessage ("OnTriggerStay", collider);
				Engine.Frame ();
			}
			break;
		case "leave":
			aircraft.SendMessage ("OnTriggerExit", collider);
			break;
		case "where":
			Engine.output (target.name + " at " + target.transform.position + ", angles " + target.transform.eulerAngles);
			break;
		default:
			Engine.output ("unknown input: " + line);
			break;
		}
	}
}
