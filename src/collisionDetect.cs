using UnityEngine;

/// <summary>
/// On the aircraft: hitting water or an obstacle fails the level; water also picks the splash.
/// </summary>
public class collisionDetect : MonoBehaviour
{

	public static bool isWaterDetected;

	void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.tag == "water") {
			isWaterDetected = true;
			Game_Manager.isFailed = true;
		} else if (collision.gameObject.tag == "obstacle") {
			Game_Manager.isFailed = true;
		}
	}
}
