// Stand-in for Unity's UI (UnityEngine.UI): a Text keeps its string and an Image its sprite; nothing
// is drawn.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		public Sprite sprite;
	}
}
