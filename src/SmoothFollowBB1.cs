using UnityEngine;

public class SmoothFollowBB1 : MonoBehaviour
{
	
	public Transform target;
	public int distance;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	
	void LateUpdate ()
	{
		// Early out if we don't have a target
		if (!target)
			return;
		// The double negation places the camera distance units ahead of the target and 7 units
		// below, facing back at it.
		transform.position=(target.position-(-target.forward.normalized*distance) + new Vector3(0,-7,0));
		transform.LookAt(target);

	}
	
	
}
