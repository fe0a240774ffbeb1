// Stand-in for Unity's UI, event system and scene manager namespaces: the Graphic, Text, Image and
// Button components the scripts read and write (nothing is drawn; the host prints the Texts).
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
		public RectTransform rectTransform => transform as RectTransform;
	}
	public class Text : Graphic
	{
		public string text = "";
	}
	public class Image : Graphic { }
	/// <summary>A button: the host's "click" calls its target method.</summary>
	public class Button : MonoBehaviour { }
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour { }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}
