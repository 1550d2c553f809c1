using UnityEngine;

/// <summary>
/// On the aircraft: looks straight down each frame for water and for ground within distance.
/// </summary>
public class rayCast : MonoBehaviour
{

	public static bool isWater;
	public static bool isLandDistance;

	public float distance = 10;

	void Update ()
	{
		RaycastHit hit;
		if (Physics.Raycast (transform.position, Vector3.down, out hit)) {
			isWater = hit.collider.tag == "water";
			isLandDistance = hit.distance <= distance;
		} else {
			isWater = false;
			isLandDistance = false;
		}
	}
}
