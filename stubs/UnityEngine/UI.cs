// Stand-in for the Unity engine (Unity can't run here): the UI components.
namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
		public Font font;
	}

	public class Image : Behaviour {
		public Sprite sprite;
		public Color color = Color.white;
	}
}
