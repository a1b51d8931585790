// Stand-in for the Unity engine: the UI components that the scripts set. Nothing is drawn.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic { }
	public class RawImage : Graphic { }
}
