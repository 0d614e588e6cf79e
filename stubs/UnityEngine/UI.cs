// A stand-in for the Unity engine's UI, not Unity itself: buttons, images and texts.
using System;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Image : Graphic
	{
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public readonly ButtonClickedEvent onClick = new ButtonClickedEvent ();

		// The Image on the button's object.
		public Image image { get { return GetComponent<Image> (); } }

		public class ButtonClickedEvent
		{
			Action calls;

			public void AddListener (Action call)
			{
				calls += call;
			}

			// A click.
			public void Invoke ()
			{
				if (calls != null) {
					calls ();
				}
			}
		}
	}
}
