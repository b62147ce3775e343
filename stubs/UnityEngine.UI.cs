// Stand-in for Unity's UI: the components the scripts and the scene use, with what a player sees of them.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = string.Empty;
		public int fontSize = 14;
	}

	public class Image : Component
	{
		public Color color = new Color(1f, 1f, 1f);
	}

	public class RawImage : Component
	{
		public Texture texture;
	}

	public class Button : Component
	{
		public bool interactable = true;
		public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

		// A CanvasGroup above the button that is not interactable blocks it too.
		public bool IsInteractable()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				CanvasGroup group = t.GetComponent<CanvasGroup>();
				if (group && !group.interactable) return false;
			}
			return interactable;
		}

		public class ButtonClickedEvent
		{
			private readonly List<Action> listeners = new List<Action>();
			public void AddListener(Action call) { listeners.Add(call); }
			public void Invoke() { listeners.ForEach(call => call()); }
		}
	}
}
