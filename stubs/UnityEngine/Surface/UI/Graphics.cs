// Stand-in for UnityEngine.UI graphics (Graphic, MaskableGraphic, Text, Image, RawImage, Shadow, Outline): values kept for the game and tests, nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public enum HorizontalWrapMode { Wrap = 0, Overflow = 1 }

	public enum VerticalWrapMode { Truncate = 0, Overflow = 1 }

	/// <summary>Size preferences of a layout element.</summary>
	public interface ILayoutElement
	{
		void CalculateLayoutInputHorizontal();
		void CalculateLayoutInputVertical();
		float minWidth { get; }
		float preferredWidth { get; }
		float flexibleWidth { get; }
		float minHeight { get; }
		float preferredHeight { get; }
		float flexibleHeight { get; }
		int layoutPriority { get; }
	}

	public interface ICanvasElement
	{
		void Rebuild(CanvasUpdate pExecuting);
		Transform transform { get; }
		void LayoutComplete();
		void GraphicUpdateComplete();
		bool IsDestroyed();
	}

	public enum CanvasUpdate { Prelayout = 0, Layout = 1, PostLayout = 2, PreRender = 3, LatePreRender = 4, MaxUpdateValue = 5 }

	/// <summary>Base of the UI visuals: colour, material and raycast settings.</summary>
	[RequireComponent(typeof(CanvasRenderer))]
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : UIBehaviour, ICanvasElement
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
		public virtual Material materialForRendering { get { return this.material; } }
		public virtual Texture mainTexture { get { return Texture2D.whiteTexture; } }
		public RectTransform rectTransform { get { return this.transform as RectTransform; } }
		public Canvas canvas { get { return this.gameObject != null ? this.GetComponentInParent<Canvas>() : null; } }

		public CanvasRenderer canvasRenderer
		{
			get
			{
				CanvasRenderer tmpRenderer = this.GetComponent<CanvasRenderer>();
				return tmpRenderer != null ? tmpRenderer : this.gameObject.AddComponent<CanvasRenderer>();
			}
		}

		public int depth { get { return -1; } }
		#endregion

		#region Dirty marking and rebuilds (no rendering)
		public virtual void SetAllDirty() { }
		public virtual void SetLayoutDirty() { }
		public virtual void SetVerticesDirty() { }
		public virtual void SetMaterialDirty() { }
		public virtual void Rebuild(CanvasUpdate pUpdate) { }
		public virtual void LayoutComplete() { }
		public virtual void GraphicUpdateComplete() { }
		public virtual void SetNativeSize() { }
		public virtual bool Raycast(Vector2 pScreenPoint, Camera pEventCamera) { return this.isActiveAndEnabled && this.raycastTarget; }
		public void RegisterDirtyLayoutCallback(UnityAction pAction) { }
		public void UnregisterDirtyLayoutCallback(UnityAction pAction) { }
		public void RegisterDirtyVerticesCallback(UnityAction pAction) { }
		public void UnregisterDirtyVerticesCallback(UnityAction pAction) { }
		public void RegisterDirtyMaterialCallback(UnityAction pAction) { }
		public void UnregisterDirtyMaterialCallback(UnityAction pAction) { }
		#endregion

		#region Cross fades
		/// <summary>Tints the canvas renderer; there is no tween, so the target is applied at once.</summary>
		public virtual void CrossFadeColor(Color pTargetColor, float pDuration, bool pIgnoreTimeScale, bool pUseAlpha)
		{
			this.CrossFadeColor(pTargetColor, pDuration, pIgnoreTimeScale, pUseAlpha, true);
		}

		public virtual void CrossFadeColor(Color pTargetColor, float pDuration, bool pIgnoreTimeScale, bool pUseAlpha, bool pUseRGB)
		{
			CanvasRenderer tmpRenderer = this.canvasRenderer;
			Color tmpCurrent = tmpRenderer.GetColor();
			Color tmpTarget = new Color(pUseRGB ? pTargetColor.r : tmpCurrent.r, pUseRGB ? pTargetColor.g : tmpCurrent.g, pUseRGB ? pTargetColor.b : tmpCurrent.b, pUseAlpha ? pTargetColor.a : tmpCurrent.a);
			tmpRenderer.SetColor(tmpTarget);
		}

		public virtual void CrossFadeAlpha(float pAlpha, float pDuration, bool pIgnoreTimeScale) { this.canvasRenderer.SetAlpha(pAlpha); }
		#endregion
	}

	/// <summary>A graphic that masks can clip.</summary>
	public abstract class MaskableGraphic : Graphic
	{
		[Serializable]
		public class CullStateChangedEvent : UnityEvent<bool> { }

		[SerializeField] private CullStateChangedEvent m_OnCullStateChanged = new CullStateChangedEvent();

		public bool maskable { get; set; } = true;
		public CullStateChangedEvent onCullStateChanged { get { return this.m_OnCullStateChanged; } set { this.m_OnCullStateChanged = value; } }
		public virtual void RecalculateClipping() { }
		public virtual void RecalculateMasking() { }
		public virtual void Cull(Rect pClipRect, bool pValidRect) { }
		public virtual void SetClipRect(Rect pClipRect, bool pValidRect) { }
		public virtual Material GetModifiedMaterial(Material pBaseMaterial) { return pBaseMaterial; }
	}

	/// <summary>A text label. Measuring uses the stand-in Font's fixed-pitch glyphs.</summary>
	public class Text : MaskableGraphic, ILayoutElement
	{
		[SerializeField] protected string m_Text = string.Empty;
		private TextGenerator m_TextCache;
		private TextGenerator m_TextCacheForLayout;

		protected Text() { }

		#region Properties
		public virtual string text { get { return this.m_Text; } set { this.m_Text = value ?? string.Empty; } }
		public Font font { get; set; }
		public int fontSize { get; set; } = 14;
		public FontStyle fontStyle { get; set; }
		public TextAnchor alignment { get; set; }
		public bool alignByGeometry { get; set; }
		public bool supportRichText { get; set; } = true;
		public bool resizeTextForBestFit { get; set; }
		public int resizeTextMinSize { get; set; } = 10;
		public int resizeTextMaxSize { get; set; } = 40;
		public float lineSpacing { get; set; } = 1f;
		public HorizontalWrapMode horizontalOverflow { get; set; }
		public VerticalWrapMode verticalOverflow { get; set; }
		public float pixelsPerUnit { get { return 1f; } }
		public override Texture mainTexture { get { return this.font != null && this.font.material != null ? this.font.material.mainTexture : Texture2D.whiteTexture; } }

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

		public TextGenerator cachedTextGeneratorForLayout
		{
			get
			{
				if (this.m_TextCacheForLayout == null)
					this.m_TextCacheForLayout = new TextGenerator();
				this.m_TextCacheForLayout.Measure(this.m_Text, this.fontSize, 0f);
				return this.m_TextCacheForLayout;
			}
		}

		public TextGenerationSettings GetGenerationSettings(Vector2 pExtents)
		{
			TextGenerationSettings tmpSettings = new TextGenerationSettings();
			tmpSettings.font = this.font;
			tmpSettings.fontSize = this.fontSize;
			tmpSettings.generationExtents = pExtents;
			return tmpSettings;
		}

		public static Vector2 GetTextAnchorPivot(TextAnchor pAnchor)
		{
			int tmpIndex = (int)pAnchor;
			return new Vector2((tmpIndex % 3) * 0.5f, 1f - (tmpIndex / 3) * 0.5f);
		}

		public void FontTextureChanged() { }
		#endregion

		#region ILayoutElement
		public virtual void CalculateLayoutInputHorizontal() { }
		public virtual void CalculateLayoutInputVertical() { }
		public virtual float minWidth { get { return 0f; } }
		public virtual float preferredWidth { get { return this.cachedTextGeneratorForLayout.rectExtents.width; } }
		public virtual float flexibleWidth { get { return -1f; } }
		public virtual float minHeight { get { return 0f; } }
		public virtual float preferredHeight { get { TextGenerator tmpGenerator = new TextGenerator(); tmpGenerator.Measure(this.m_Text, this.fontSize, this.Width); return tmpGenerator.rectExtents.height; } }
		public virtual float flexibleHeight { get { return -1f; } }
		public virtual int layoutPriority { get { return 0; } }
		#endregion
	}

	/// <summary>Settings for a text layout.</summary>
	public struct TextGenerationSettings
	{
		public Font font;
		public Color color;
		public int fontSize;
		public float lineSpacing;
		public bool richText;
		public float scaleFactor;
		public FontStyle fontStyle;
		public TextAnchor textAnchor;
		public bool alignByGeometry;
		public bool resizeTextForBestFit;
		public int resizeTextMinSize;
		public int resizeTextMaxSize;
		public bool updateBounds;
		public VerticalWrapMode verticalOverflow;
		public HorizontalWrapMode horizontalOverflow;
		public Vector2 generationExtents;
		public Vector2 pivot;
		public bool generateOutOfBounds;
	}

	/// <summary>A sprite shown in the UI, with fill settings.</summary>
	public class Image : MaskableGraphic, ILayoutElement
	{
		public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }

		public enum FillMethod { Horizontal = 0, Vertical = 1, Radial90 = 2, Radial180 = 3, Radial360 = 4 }

		public enum OriginHorizontal { Left = 0, Right = 1 }

		public enum OriginVertical { Bottom = 0, Top = 1 }

		public enum Origin90 { BottomLeft = 0, TopLeft = 1, TopRight = 2, BottomRight = 3 }

		public enum Origin180 { Bottom = 0, Left = 1, Top = 2, Right = 3 }

		public enum Origin360 { Bottom = 0, Right = 1, Top = 2, Left = 3 }

		[SerializeField] private Sprite m_Sprite;
		[SerializeField] private float m_FillAmount = 1f;

		protected Image() { }

		public Sprite sprite { get { return this.m_Sprite; } set { this.m_Sprite = value; } }
		public Sprite overrideSprite { get { return this.m_OverrideSprite != null ? this.m_OverrideSprite : this.m_Sprite; } set { this.m_OverrideSprite = value; } }
		private Sprite m_OverrideSprite;
		public Type type { get; set; }
		public bool preserveAspect { get; set; }
		public bool fillCenter { get; set; } = true;
		public FillMethod fillMethod { get; set; } = FillMethod.Radial360;
		/// <summary>0..1 (clamped).</summary>
		public float fillAmount { get { return this.m_FillAmount; } set { this.m_FillAmount = Mathf.Clamp01(value); } }
		public bool fillClockwise { get; set; } = true;
		public int fillOrigin { get; set; }
		public float alphaHitTestMinimumThreshold { get; set; }
		public bool useSpriteMesh { get; set; }
		public bool hasBorder { get { return this.overrideSprite != null && this.overrideSprite.border.sqrMagnitude > 0f; } }
		public float pixelsPerUnit { get { return this.overrideSprite != null ? this.overrideSprite.pixelsPerUnit / 100f : 1f; } }
		public override Texture mainTexture { get { return this.overrideSprite != null ? this.overrideSprite.texture : Texture2D.whiteTexture; } }

		/// <summary>Sizes the rect to the sprite's pixel size.</summary>
		public override void SetNativeSize()
		{
			if (this.overrideSprite == null || this.rectTransform == null)
				return;
			RectTransform tmpRect = this.rectTransform;
			tmpRect.anchorMax = tmpRect.anchorMin;
			tmpRect.sizeDelta = new Vector2(this.overrideSprite.rect.width / this.pixelsPerUnit, this.overrideSprite.rect.height / this.pixelsPerUnit);
		}

		public virtual void CalculateLayoutInputHorizontal() { }
		public virtual void CalculateLayoutInputVertical() { }
		public virtual float minWidth { get { return 0f; } }
		public virtual float preferredWidth { get { return this.overrideSprite != null ? this.overrideSprite.rect.width / this.pixelsPerUnit : 0f; } }
		public virtual float flexibleWidth { get { return -1f; } }
		public virtual float minHeight { get { return 0f; } }
		public virtual float preferredHeight { get { return this.overrideSprite != null ? this.overrideSprite.rect.height / this.pixelsPerUnit : 0f; } }
		public virtual float flexibleHeight { get { return -1f; } }
		public virtual int layoutPriority { get { return 0; } }
	}

	/// <summary>A texture shown in the UI.</summary>
	public class RawImage : MaskableGraphic
	{
		protected RawImage() { }

		public Texture texture { get; set; }
		public Rect uvRect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public override Texture mainTexture { get { return this.texture != null ? this.texture : Texture2D.whiteTexture; } }

		public override void SetNativeSize()
		{
			if (this.texture != null && this.rectTransform != null)
				this.rectTransform.sizeDelta = new Vector2(this.texture.width * this.uvRect.width, this.texture.height * this.uvRect.height);
		}
	}

	/// <summary>Base of the vertex effects.</summary>
	[RequireComponent(typeof(Graphic))]
	public abstract class BaseMeshEffect : UIBehaviour
	{
		public Graphic graphic { get { return this.GetComponent<Graphic>(); } }
	}

	public class Shadow : BaseMeshEffect
	{
		protected Shadow() { }

		public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
		public Vector2 effectDistance { get; set; } = new Vector2(1f, -1f);
		public bool useGraphicAlpha { get; set; } = true;
	}

	public class Outline : Shadow
	{
		protected Outline() { }
	}

	public class PositionAsUV1 : BaseMeshEffect
	{
		protected PositionAsUV1() { }
	}
}
