using UnityEngine;

/// <summary>
/// Turns the menu camera around its target by the mouse axes, keeping its distance.
/// </summary>
public class MouseOrbit : MonoBehaviour
{

	public Transform target;
	public float xSpeed = 120;
	public float ySpeed = 120;

	void LateUpdate ()
	{
		float x = Input.GetAxis ("Mouse X");
		float y = Input.GetAxis ("Mouse Y");
		if (x == 0 && y == 0)
			return;

		Vector3 angles = transform.eulerAngles;
		float distance = (transform.position - target.position).magnitude;
		Quaternion rotation = Quaternion.Euler (angles.x - y * ySpeed * 0.02f, angles.y + x * xSpeed * 0.02f, 0);
		transform.rotation = rotation;
		transform.position = target.position + rotation * new Vector3 (0, 0, -distance);
	}
}
