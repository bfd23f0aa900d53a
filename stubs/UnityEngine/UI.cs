// Stands in for Unity's UI (UnityEngine.UI): what the game's panels read and write; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
		/// <summary>
		/// Color starts as default(Color), all zero, while Unity's Graphic starts white.
		/// </summary>
		public Color color;
	}

	public class Image : MonoBehaviour
	{
		public Color color;
		public Sprite overrideSprite;
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
		public Image image { get { return GetComponent<Image>(); } }
	}
}
