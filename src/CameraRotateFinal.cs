using UnityEngine;

/// <summary>
/// Turns the menu camera around the aircraft on show while isRotateCamera is set.
/// </summary>
public class CameraRotateFinal : MonoBehaviour
{

	public static bool isRotateCamera = true;
	public Transform target;
	public float speed = 10;

	void Update ()
	{
		if (isRotateCamera) {
			transform.position = target.position + Quaternion.Euler (0, speed * Time.deltaTime, 0) * (transform.position - target.position);
			transform.LookAt (target);
		}
	}
}
