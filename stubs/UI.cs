// Stand-in for Unity's UI components (UnityEngine.UI): values are kept, nothing is drawn.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1;
		/// <summary>Sizes the rect to the sprite's pixels.</summary>
		public void SetNativeSize()
		{
			if (sprite != null && rectTransform != null) rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
		}
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public Graphic targetGraphic;
	}
}
