// Stand-in for the engine's UI module (UnityEngine.UI): the graphics and the toggle that the
// scripts read and set. Nothing is drawn; the host prints what they hold.
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
		public Font font;
		public TextAnchor alignment;
		public HorizontalWrapMode horizontalOverflow;
	}

	public class Image : Graphic
	{
		public RectTransform rectTransform = new RectTransform();
	}

	public class RawImage : Graphic
	{
		public Texture texture;
	}

	public class Toggle : MonoBehaviour
	{
		public bool isOn;
	}
}
