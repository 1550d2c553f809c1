/*
 * Tilts the camera toward the calibrated accelerometer reading on Android, or toward the
 * Horizontal and Vertical axes elsewhere, but only while it is above a height of 20. Otherwise it
 * snaps back to its starting angles.
 */
using UnityEngine;

public class CamController : MonoBehaviour
{

	private Vector3 rot;
	private Vector3 startPos;
	private Vector3 input;
	// Use this for initialization
	void Start ()
	{
	
		startPos = rot = transform.localEulerAngles;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
		input = (Application.platform == RuntimePlatform.Android) ? AccelerometerCalibrator.CalliberatedInput : new Vector3 (Input.GetAxis ("Horizontal"), Input.GetAxis ("Vertical"), 0);

		if (transform.position.y > 20) {

			// Full input on an axis aims for 45 degrees of pitch, or 70 degrees of yaw and 50
			// degrees of roll. LerpAngle eases toward that angle at a rate scaled by frame time.
			rot.x = Mathf.LerpAngle (rot.x, input.y * 45, Time.deltaTime * 1.75f);
			rot.y = Mathf.LerpAngle (rot.y, input.x * 70, Time.deltaTime * 1.5f);
			rot.z = Mathf.LerpAngle (rot.z, input.x * 50, Time.deltaTime * 1.5f);
			transform.localEulerAngles = rot;





		} else {
			transform.localEulerAngles = startPos;

		}
	
	}
}
