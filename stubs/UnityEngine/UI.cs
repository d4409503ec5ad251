// A stand-in for the Unity engine's UI, not the engine: a text and an image that keep what they show.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour {
		public Color color = new Color (1f, 1f, 1f, 1f);
		public Sprite sprite;
	}
}
