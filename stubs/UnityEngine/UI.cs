// Stand-in for Unity's UI: plain components that hold what a player would see.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
		public Color color = new Color(0.196f, 0.196f, 0.196f, 1f);
	}

	public class Image : Component { }

	public class Button : Component { }
}
