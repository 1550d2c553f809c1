/*
 * Moves the joystick knob with the pointer, clamped to a circle of the given radius around its
 * start, and publishes the offset divided by radius through the static position. A drag 100 right
 * with radius 50 gives (1, 0). Pointer-up or Start resets it to zero.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The on-screen joystick's handle: position holds its deflection, each axis from -1 to 1.
/// </summary>
public class Aircraft_Handle : MonoBehaviour, IDragHandler, IPointerUpHandler
{

	public static Vector2 position;
	public float radius = 50;

	Vector3 startPos;

	void Start ()
	{
		startPos = transform.position;
		position = Vector2.zero;
	}

	public void OnDrag (PointerEventData eventData)
	{
		Vector2 offset = Vector2.ClampMagnitude (eventData.position - new Vector2 (startPos.x, startPos.y), radius);
		transform.position = startPos + new Vector3 (offset.x, offset.y, 0);
		position = offset / radius;
	}

	public void OnPointerUp (PointerEventData eventData)
	{
		transform.position = startPos;
		position = Vector2.zero;
	}
}
