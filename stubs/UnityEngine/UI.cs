// Stand-in for Unity's UI (UnityEngine.UI): the components keep what the scripts set; nothing is
// drawn. A Button's onClick holds what the player's tap calls.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			listeners.Add(call);
		}

		public void Invoke()
		{
			foreach (var listener in listeners.ToArray()) listener();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : Events.UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public Image image { get { return GetComponent<Image>(); } }
	}

	public class InputField : Behaviour
	{
		public string text = string.Empty;
	}

	public class GridLayoutGroup : Behaviour
	{
		public enum Axis { Horizontal, Vertical }

		public Axis startAxis;
		public Vector2 cellSize;
	}
}
