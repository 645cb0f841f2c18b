// Stand-in for UnityEngine.UI layout and masking (layout groups, LayoutElement, ContentSizeFitter, LayoutRebuilder, Mask, RectMask2D, CanvasScaler, GraphicRaycaster) and UnityEngine.RectOffset: settings kept, no layout pass.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	/// <summary>Padding on four sides.</summary>
	[Serializable]
	public class RectOffset
	{
		[SerializeField] private int m_Left;
		[SerializeField] private int m_Right;
		[SerializeField] private int m_Top;
		[SerializeField] private int m_Bottom;

		public RectOffset() { }
		public RectOffset(int pLeft, int pRight, int pTop, int pBottom) { this.m_Left = pLeft; this.m_Right = pRight; this.m_Top = pTop; this.m_Bottom = pBottom; }

		public int left { get { return this.m_Left; } set { this.m_Left = value; } }
		public int right { get { return this.m_Right; } set { this.m_Right = value; } }
		public int top { get { return this.m_Top; } set { this.m_Top = value; } }
		public int bottom { get { return this.m_Bottom; } set { this.m_Bottom = value; } }
		public int horizontal { get { return this.m_Left + this.m_Right; } }
		public int vertical { get { return this.m_Top + this.m_Bottom; } }

		public Rect Add(Rect pRect) { return new Rect(pRect.x - this.m_Left, pRect.y - this.m_Bottom, pRect.width + this.horizontal, pRect.height + this.vertical); }
		public Rect Remove(Rect pRect) { return new Rect(pRect.x + this.m_Left, pRect.y + this.m_Bottom, pRect.width - this.horizontal, pRect.height - this.vertical); }
		public override string ToString() { return string.Format("RectOffset (l:{0} r:{1} t:{2} b:{3})", this.m_Left, this.m_Right, this.m_Top, this.m_Bottom); }
	}
}

namespace UnityEngine.UI
{
	public interface ILayoutController
	{
		void SetLayoutHorizontal();
		void SetLayoutVertical();
	}

	public interface ILayoutGroup : ILayoutController { }

	public interface ILayoutSelfController : ILayoutController { }

	public interface ILayoutIgnorer
	{
		bool ignoreLayout { get; }
	}

	/// <summary>Base of the layout groups: settings only.</summary>
	[RequireComponent(typeof(RectTransform))]
	public abstract class LayoutGroup : UIBehaviour, ILayoutElement, ILayoutGroup
	{
		[SerializeField] protected RectOffset m_Padding = new RectOffset();
		[SerializeField] protected TextAnchor m_ChildAlignment = TextAnchor.UpperLeft;

		public RectOffset padding { get { return this.m_Padding; } set { this.m_Padding = value; } }
		public TextAnchor childAlignment { get { return this.m_ChildAlignment; } set { this.m_ChildAlignment = value; } }
		protected RectTransform rectTransform { get { return this.transform as RectTransform; } }

		/// <summary>The active children that take part in the layout.</summary>
		protected List<RectTransform> rectChildren
		{
			get
			{
				List<RectTransform> tmpChildren = new List<RectTransform>();
				for (int tmpI = 0; tmpI < this.transform.childCount; tmpI++)
				{
					RectTransform tmpChild = this.transform.GetChild(tmpI) as RectTransform;
					if (tmpChild == null || !tmpChild.gameObject.activeInHierarchy)
						continue;
					ILayoutIgnorer tmpIgnorer = tmpChild.GetComponent<ILayoutIgnorer>();
					if (tmpIgnorer == null || !tmpIgnorer.ignoreLayout)
						tmpChildren.Add(tmpChild);
				}
				return tmpChildren;
			}
		}

		public virtual void CalculateLayoutInputHorizontal() { }
		public abstract void CalculateLayoutInputVertical();
		public abstract void SetLayoutHorizontal();
		public abstract void SetLayoutVertical();
		public virtual float minWidth { get { return this.m_Padding.horizontal; } }
		public virtual float preferredWidth { get { return this.m_Padding.horizontal; } }
		public virtual float flexibleWidth { get { return -1f; } }
		public virtual float minHeight { get { return this.m_Padding.vertical; } }
		public virtual float preferredHeight { get { return this.m_Padding.vertical; } }
		public virtual float flexibleHeight { get { return -1f; } }
		public virtual int layoutPriority { get { return 0; } }
		protected void SetDirty() { }
	}

	public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
	{
		public float spacing { get; set; }
		public bool childForceExpandWidth { get; set; } = true;
		public bool childForceExpandHeight { get; set; } = true;
		public bool childControlWidth { get; set; } = true;
		public bool childControlHeight { get; set; } = true;
		public bool childScaleWidth { get; set; }
		public bool childScaleHeight { get; set; }
	}

	public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
	{
		protected HorizontalLayoutGroup() { }
		public override void CalculateLayoutInputVertical() { }
		public override void SetLayoutHorizontal() { }
		public override void SetLayoutVertical() { }
	}

	public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
	{
		protected VerticalLayoutGroup() { }
		public override void CalculateLayoutInputVertical() { }
		public override void SetLayoutHorizontal() { }
		public override void SetLayoutVertical() { }
	}

	public class GridLayoutGroup : LayoutGroup
	{
		public enum Corner { UpperLeft = 0, UpperRight = 1, LowerLeft = 2, LowerRight = 3 }

		public enum Axis { Horizontal = 0, Vertical = 1 }

		public enum Constraint { Flexible = 0, FixedColumnCount = 1, FixedRowCount = 2 }

		protected GridLayoutGroup() { }

		public Corner startCorner { get; set; }
		public Axis startAxis { get; set; }
		public Vector2 cellSize { get; set; } = new Vector2(100f, 100f);
		public Vector2 spacing { get; set; }
		public Constraint constraint { get; set; }
		public int constraintCount { get; set; } = 2;

		public override void CalculateLayoutInputVertical() { }
		public override void SetLayoutHorizontal() { }
		public override void SetLayoutVertical() { }
	}

	/// <summary>Size overrides for a layout child.</summary>
	public class LayoutElement : UIBehaviour, ILayoutElement, ILayoutIgnorer
	{
		protected LayoutElement() { }

		public virtual bool ignoreLayout { get; set; }
		public virtual float minWidth { get; set; } = -1f;
		public virtual float minHeight { get; set; } = -1f;
		public virtual float preferredWidth { get; set; } = -1f;
		public virtual float preferredHeight { get; set; } = -1f;
		public virtual float flexibleWidth { get; set; } = -1f;
		public virtual float flexibleHeight { get; set; } = -1f;
		public virtual int layoutPriority { get; set; } = 1;
		public virtual void CalculateLayoutInputHorizontal() { }
		public virtual void CalculateLayoutInputVertical() { }
	}

	/// <summary>Sizes its rect to its content's preferred size (settings only).</summary>
	[RequireComponent(typeof(RectTransform))]
	public class ContentSizeFitter : UIBehaviour, ILayoutSelfController
	{
		public enum FitMode { Unconstrained = 0, MinSize = 1, PreferredSize = 2 }

		protected ContentSizeFitter() { }

		public FitMode horizontalFit { get; set; }
		public FitMode verticalFit { get; set; }
		public virtual void SetLayoutHorizontal() { }
		public virtual void SetLayoutVertical() { }
	}

	public class AspectRatioFitter : UIBehaviour, ILayoutSelfController
	{
		public enum AspectMode { None = 0, WidthControlsHeight = 1, HeightControlsWidth = 2, FitInParent = 3, EnvelopeParent = 4 }

		protected AspectRatioFitter() { }

		public AspectMode aspectMode { get; set; }
		public float aspectRatio { get; set; } = 1f;
		public virtual void SetLayoutHorizontal() { }
		public virtual void SetLayoutVertical() { }
	}

	/// <summary>Layout rebuild requests; there is no layout pass, so they only call the controllers.</summary>
	public class LayoutRebuilder
	{
		public static void ForceRebuildLayoutImmediate(RectTransform pLayoutRoot)
		{
			if (pLayoutRoot == null)
				return;
			foreach (ILayoutController tmpController in pLayoutRoot.GetComponentsInChildren<ILayoutController>())
			{
				tmpController.SetLayoutHorizontal();
				tmpController.SetLayoutVertical();
			}
		}

		public static void MarkLayoutForRebuild(RectTransform pRect) { }
	}

	/// <summary>Clips children to a graphic's shape (settings only).</summary>
	[RequireComponent(typeof(RectTransform))]
	public class Mask : UIBehaviour
	{
		protected Mask() { }

		public bool showMaskGraphic { get; set; } = true;
		public RectTransform rectTransform { get { return this.transform as RectTransform; } }
		public Graphic graphic { get { return this.GetComponent<Graphic>(); } }
		public virtual bool MaskEnabled() { return this.IsActive() && this.graphic != null; }
		public virtual bool IsRaycastLocationValid(Vector2 pScreenPoint, Camera pEventCamera) { return true; }
	}

	[RequireComponent(typeof(RectTransform))]
	public class RectMask2D : UIBehaviour
	{
		protected RectMask2D() { }

		public RectTransform rectTransform { get { return this.transform as RectTransform; } }
		public Rect canvasRect { get { return this.rectTransform != null ? this.rectTransform.rect : new Rect(); } }
		public virtual bool IsRaycastLocationValid(Vector2 pScreenPoint, Camera pEventCamera) { return true; }
		public virtual void PerformClipping() { }
	}

	/// <summary>Canvas scaling settings. The scale factor follows the reference resolution when asked for.</summary>
	[RequireComponent(typeof(Canvas))]
	public class CanvasScaler : UIBehaviour
	{
		public enum ScaleMode { ConstantPixelSize = 0, ScaleWithScreenSize = 1, ConstantPhysicalSize = 2 }

		public enum ScreenMatchMode { MatchWidthOrHeight = 0, Expand = 1, Shrink = 2 }

		public enum Unit { Centimeters = 0, Millimeters = 1, Inches = 2, Points = 3, Picas = 4 }

		protected CanvasScaler() { }

		public ScaleMode uiScaleMode { get; set; }
		public float referencePixelsPerUnit { get; set; } = 100f;
		public float scaleFactor { get; set; } = 1f;
		public Vector2 referenceResolution { get; set; } = new Vector2(800f, 600f);
		public ScreenMatchMode screenMatchMode { get; set; }
		public float matchWidthOrHeight { get; set; }
		public Unit physicalUnit { get; set; } = Unit.Points;
		public float fallbackScreenDPI { get; set; } = 96f;
		public float defaultSpriteDPI { get; set; } = 96f;
		public float dynamicPixelsPerUnit { get; set; } = 1f;

		/// <summary>Applies the scale the settings give to the Canvas.</summary>
		protected virtual void Handle()
		{
			Canvas tmpCanvas = this.GetComponent<Canvas>();
			if (tmpCanvas == null)
				return;
			float tmpScale = this.scaleFactor;
			if (this.uiScaleMode == ScaleMode.ScaleWithScreenSize && this.referenceResolution.x > 0f && this.referenceResolution.y > 0f)
			{
				float tmpLogWidth = Mathf.Log(Screen.width / this.referenceResolution.x, 2f);
				float tmpLogHeight = Mathf.Log(Screen.height / this.referenceResolution.y, 2f);
				tmpScale = Mathf.Pow(2f, Mathf.Lerp(tmpLogWidth, tmpLogHeight, this.matchWidthOrHeight));
			}
			tmpCanvas.scaleFactor = tmpScale;
		}

		protected override void OnEnable() { base.OnEnable(); this.Handle(); }
	}

	/// <summary>Raycasts the UI graphics of a canvas (no hits: nothing is rendered).</summary>
	[RequireComponent(typeof(Canvas))]
	public class GraphicRaycaster : BaseRaycaster
	{
		public enum BlockingObjects { None = 0, TwoD = 1, ThreeD = 2, All = 3 }

		protected GraphicRaycaster() { }

		public bool ignoreReversedGraphics { get; set; } = true;
		public BlockingObjects blockingObjects { get; set; }
	}
}
