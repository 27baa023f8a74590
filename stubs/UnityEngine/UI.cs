// Engine stand-in: the two UnityEngine.UI components the game's scripts use.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color = Color.white;
	}

	public class GraphicRaycaster : Behaviour { }
}
