// Stand-in for the game engine's UI and pointer events: texts, sliders and the scrolling list as plain state.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		string shown = "";

		public string text
		{
			get { return shown; }
			set
			{
				if (shown != value)
					Engine.Say (gameObject.name + ": " + value);
				shown = value;
			}
		}
	}

	// Keeps its value within its min and max.
	public class Slider : Behaviour
	{
		public float minValue, maxValue = 1;
		float at;

		public float value { get { return at; } set { at = Mathf.Clamp (value, minValue, maxValue); } }
	}

	public class ScrollRect : Behaviour, IDragHandler
	{
		public float horizontalNormalizedPosition;

		// The host gives the pointer's place along the list, from 0 to 1.
		public void OnDrag (PointerEventData eventData)
		{
			horizontalNormalizedPosition = Mathf.Clamp01 (eventData.position.x);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
	}

	public class PointerEventData : BaseEventData
	{
		public Vector2 position;
	}

	public interface IDragHandler
	{
		void OnDrag (PointerEventData eventData);
	}

	public interface IEndDragHandler
	{
		void OnEndDrag (PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp (PointerEventData eventData);
	}
}
