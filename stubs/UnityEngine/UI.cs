// Stand-in for uGUI (UnityEngine.UI: Graphic, Image, Text, Selectable, Button, Slider), UnityEngine.RectTransform as a graphic's
// view of its transform, and UnityEngine.Events.UnityEvent: components that hold colour, sprite, text, value and interactability
// and run click listeners; nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
		internal void CopyTo(UnityEvent other) { other.listeners.AddRange(listeners); }
	}
}

namespace UnityEngine
{
	// The transform of a UI object seen as a RectTransform; anchoredPosition is its local position in the parent's plane.
	public sealed class RectTransform
	{
		readonly Transform t;
		internal RectTransform(Transform t) { this.t = t; }
		public Vector3 localScale { get { return t.localScale; } set { t.localScale = value; } }
		public Vector2 anchoredPosition
		{
			get { return t.localPosition; }
			set { t.localPosition = new Vector3(value.x, value.y, t.localPosition.z); }
		}
	}
}

namespace UnityEngine.UI
{
	public abstract class Graphic : Behaviour
	{
		public Color color { get; set; } = Color.white;
		public RectTransform rectTransform { get { return new RectTransform(transform); } }
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { Color c = color; c.a = alpha; color = c; }
	}

	public abstract class MaskableGraphic : Graphic { }

	public class Image : MaskableGraphic
	{
		public Sprite sprite { get; set; }
	}

	public class Text : MaskableGraphic
	{
		public string text { get; set; } = "";
	}

	public class Selectable : Behaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { internal Button owner; }

		ButtonClickedEvent onClickValue;
		public Button() { onClickValue = new ButtonClickedEvent { owner = this }; }

		// A clone made by Instantiate starts with the original's event object; it gets its own copy, listeners included.
		public ButtonClickedEvent onClick
		{
			get
			{
				if (!ReferenceEquals(onClickValue.owner, this))
				{
					var own = new ButtonClickedEvent { owner = this };
					onClickValue.CopyTo(own);
					onClickValue = own;
				}
				return onClickValue;
			}
		}
	}

	public class Slider : Selectable
	{
		float current;
		public float value { get { return current; } set { current = Mathf.Clamp01(value); } }
	}
}
