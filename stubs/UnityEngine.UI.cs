// Stand-in for the engine's UI types: only the members that the scripts call.
namespace UnityEngine.UI {

	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class Sprite : Object {
	}

	public class Button : Component {
		public bool interactable = true;
	}

	public class Text : Component {
		public string text;
	}
}
