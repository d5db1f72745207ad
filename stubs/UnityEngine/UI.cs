// Stand-in for Unity's UI: graphics that hold a colour, and buttons the host clicks.
using System;

namespace UnityEngine.UI {
	public class Graphic : Component {
		public Color color = Color.white;
	}

	public class Text : Graphic {
		public string text = "";
	}

	public class Image : Graphic {
	}

	public class RawImage : Graphic {
	}

	public class Button : Component {
		public bool interactable = true;
		// What the button calls, as set in the inspector.
		public Action onClick;
	}
}
