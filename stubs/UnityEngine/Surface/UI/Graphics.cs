// Stand-in for UnityEngine.UI graphics (Graphic, Text, Image): values kept for the game and tests, nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public enum HorizontalWrapMode { Wrap = 0, Overflow = 1 }

	/// <summary>Base of the UI visuals: colour, material and raycast settings.</summary>
	[RequireComponent(typeof(CanvasRenderer))]
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : UIBehaviour
	{
		private static Material s_DefaultUI;

		[SerializeField] protected Material m_Material;
		[SerializeField] private Color m_Color = Color.white;
		[SerializeField] private bool m_RaycastTarget = true;

		#region Properties
		public virtual Color color { get { return this.m_Color; } set { this.m_Color = value; } }
		public virtual bool raycastTarget { get { return this.m_RaycastTarget; } set { this.m_RaycastTarget = value; } }
		public static Material defaultGraphicMaterial { get { return s_DefaultUI ?? (s_DefaultUI = new Material(Shader.Find("UI/Default"))); } }
		public virtual Material defaultMaterial { get { return defaultGraphicMaterial; } }
		public virtual Material material { get { return this.m_Material != null ? this.m_Material : this.defaultMaterial; } set { this.m_Material = value; } }
		public RectTransform rectTransform { get { return this.transform as RectTransform; } }
		#endregion
	}

	/// <summary>A text label. Measuring uses the stand-in Font's fixed-pitch glyphs.</summary>
	public class Text : Graphic
	{
		[SerializeField] protected string m_Text = string.Empty;
		private TextGenerator m_TextCache;

		#region Properties
		public virtual string text { get { return this.m_Text; } set { this.m_Text = value ?? string.Empty; } }
		public Font font { get; set; }
		public int fontSize { get; set; } = 14;
		public bool resizeTextForBestFit { get; set; }
		public int resizeTextMinSize { get; set; } = 10;
		public int resizeTextMaxSize { get; set; } = 40;
		public HorizontalWrapMode horizontalOverflow { get; set; }

		private float Width { get { RectTransform tmpRect = this.rectTransform; return tmpRect != null ? tmpRect.rect.width : 0f; } }
		private float Height { get { RectTransform tmpRect = this.rectTransform; return tmpRect != null ? tmpRect.rect.height : 0f; } }

		/// <summary>The layout of the current text in the current rect (best fit picks the largest size that fits).</summary>
		public TextGenerator cachedTextGenerator
		{
			get
			{
				if (this.m_TextCache == null)
					this.m_TextCache = new TextGenerator();
				int tmpSize = this.fontSize;
				if (this.resizeTextForBestFit)
				{
					tmpSize = this.resizeTextMaxSize;
					while (tmpSize > this.resizeTextMinSize)
					{
						this.m_TextCache.Measure(this.m_Text, tmpSize, this.Width);
						if (this.m_TextCache.rectExtents.height <= this.Height || this.Height <= 0f)
							break;
						tmpSize--;
					}
				}
				this.m_TextCache.Measure(this.m_Text, tmpSize, this.horizontalOverflow == HorizontalWrapMode.Wrap ? this.Width : 0f);
				return this.m_TextCache;
			}
		}
		#endregion
	}

	/// <summary>A sprite shown in the UI, with fill settings.</summary>
	public class Image : Graphic
	{
		[SerializeField] private Sprite m_Sprite;
		[SerializeField] private float m_FillAmount = 1f;

		public Sprite sprite { get { return this.m_Sprite; } set { this.m_Sprite = value; } }
		public bool preserveAspect { get; set; }
		/// <summary>0..1 (clamped).</summary>
		public float fillAmount { get { return this.m_FillAmount; } set { this.m_FillAmount = Mathf.Clamp01(value); } }
		public int fillOrigin { get; set; }
	}
}
