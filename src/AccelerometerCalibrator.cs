using UnityEngine;

public class AccelerometerCalibrator : MonoBehaviour
{

	private static Vector3 FirstInput;
	public static Vector3 CalliberatedInput;


	// Use this for initialization
	void Start ()
	{
	


		FirstInput = Input.acceleration;
	}

	// Update is called once per frame
	void Update ()
	{
	
		// Tilt is reported relative to the reading taken at Start or at the last Calliberate call,
		// so holding the device still reads zero.
		CalliberatedInput = Input.acceleration - FirstInput;
	}

	public static void Calliberate ()
	{
		FirstInput = Input.acceleration; 
	}
}
