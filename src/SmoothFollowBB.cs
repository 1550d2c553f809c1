using UnityEngine;

public class SmoothFollowBB : MonoBehaviour
{
	
	public Transform target;
	public int distance;

	public float RotationX = 0.0f;
	public float RotationY = 0.0f;
	public float RotationZ = 0.0f;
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
		// The camera sits distance units behind the target, then shifts by minus the offset, so
		// (0,-5,0) lifts it 5 units.
		transform.position=(target.position-(target.forward.normalized*distance + new Vector3(RotationX,RotationY,RotationZ)));
		transform.LookAt(target);

	}
	
	
}
