// Stand-in for the Unity engine's UI components (UnityEngine.UI): Text, Image and Button keep what
// the scripts set; the example reads them to print the screen in words.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = new Color(1f, 1f, 1f);
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1f, 1f, 1f);
	}

	public class Button : Behaviour { }
}
