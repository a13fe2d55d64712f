// Stand-in for the Unity engine's UI (UnityEngine.UI): an Image keeps its colour; nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
	}
}
