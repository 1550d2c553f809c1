using UnityEngine;

public class RotateProperller : MonoBehaviour {

	public float speed;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// In level 1 the propeller always spins. Elsewhere it stops on failure, and the step is
		// per frame rather than per second.
		if(Application.loadedLevel == 1)
		{
			transform.Rotate (0, 0, speed);
		}
		

		if(Application.loadedLevel != 1)
		{
			if (!Game_Manager.isFailed) {
				transform.Rotate (0, 0, speed);
			}
		}
	
	}
}
