using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// On the level list: when a drag ends, moves the list to the nearest level page. OnNextIndex is
/// set while that move is under way; clearing it stops the move.
/// </summary>
public class ScrollRectSnap : MonoBehaviour, IEndDragHandler
{

	public static bool OnNextIndex;
	public int pages = 6;
	public float snapSpeed = 10;

	ScrollRect scrollRect;
	float targetPos;

	void Start ()
	{
		scrollRect = GetComponent<ScrollRect> ();
	}

	public void OnEndDrag (PointerEventData eventData)
	{
		float page = 1f / (pages - 1);
		targetPos = Mathf.Round (scrollRect.horizontalNormalizedPosition / page) * page;
		OnNextIndex = true;
	}

	void Update ()
	{
		if (OnNextIndex) {
			scrollRect.horizontalNormalizedPosition = Mathf.Lerp (scrollRect.horizontalNormalizedPosition, targetPos, Time.deltaTime * snapSpeed);
			if (Mathf.Abs (scrollRect.horizontalNormalizedPosition - targetPos) < 0.001f) {
				scrollRect.horizontalNormalizedPosition = targetPos;
				OnNextIndex = false;
			}
		}
	}
}
