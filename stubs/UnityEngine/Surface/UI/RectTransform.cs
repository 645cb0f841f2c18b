// Stand-in for UnityEngine.RectTransform, Canvas, CanvasGroup and CanvasRenderer: the UI layout rectangle with the engine's anchor math, and canvas state.
using System;

namespace UnityEngine
{
	public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

	/// <summary>
	/// The rectangle of a UI element, placed by anchors in its parent's rectangle. The anchored position is read
	/// from and written to the local position, so both stay in step.
	/// </summary>
	public sealed class RectTransform : Transform
	{
		public enum Axis { Horizontal = 0, Vertical = 1 }

		public enum Edge { Left = 0, Right = 1, Top = 2, Bottom = 3 }

		public delegate void ReapplyDrivenProperties(RectTransform driven);

		public static event ReapplyDrivenProperties reapplyDrivenProperties;

		private Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
		private Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
		private Vector2 m_SizeDelta = new Vector2(100f, 100f);
		private Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

		#region Parent geometry
		/// <summary>The parent's rect when the parent is a RectTransform; an empty rect otherwise.</summary>
		private Rect ParentRect
		{
			get
			{
				RectTransform tmpParent = this.parent as RectTransform;
				return tmpParent != null ? tmpParent.rect : new Rect(0f, 0f, 0f, 0f);
			}
		}

		/// <summary>The point in the parent's space from which anchoredPosition is measured.</summary>
		private Vector2 AnchorReference
		{
			get
			{
				Rect tmpParent = this.ParentRect;
				return new Vector2(
					tmpParent.x + tmpParent.width * Mathf.LerpUnclamped(this.m_AnchorMin.x, this.m_AnchorMax.x, this.m_Pivot.x),
					tmpParent.y + tmpParent.height * Mathf.LerpUnclamped(this.m_AnchorMin.y, this.m_AnchorMax.y, this.m_Pivot.y));
			}
		}
		#endregion

		#region Layout properties
		public Vector2 anchorMin
		{
			get { return this.m_AnchorMin; }
			set { Vector2 tmpAnchored = this.anchoredPosition; this.m_AnchorMin = value; this.anchoredPosition = tmpAnchored; }
		}

		public Vector2 anchorMax
		{
			get { return this.m_AnchorMax; }
			set { Vector2 tmpAnchored = this.anchoredPosition; this.m_AnchorMax = value; this.anchoredPosition = tmpAnchored; }
		}

		public Vector2 pivot
		{
			get { return this.m_Pivot; }
			set { Vector2 tmpAnchored = this.anchoredPosition; this.m_Pivot = value; this.anchoredPosition = tmpAnchored; }
		}

		public Vector2 sizeDelta { get { return this.m_SizeDelta; } set { this.m_SizeDelta = value; } }

		/// <summary>The pivot's position relative to the anchor reference point.</summary>
		public Vector2 anchoredPosition
		{
			get
			{
				Vector3 tmpLocal = this.localPosition;
				Vector2 tmpReference = this.AnchorReference;
				return new Vector2(tmpLocal.x - tmpReference.x, tmpLocal.y - tmpReference.y);
			}
			set
			{
				Vector2 tmpReference = this.AnchorReference;
				this.localPosition = new Vector3(value.x + tmpReference.x, value.y + tmpReference.y, this.localPosition.z);
			}
		}

		public Vector3 anchoredPosition3D
		{
			get { Vector2 tmpAnchored = this.anchoredPosition; return new Vector3(tmpAnchored.x, tmpAnchored.y, this.localPosition.z); }
			set { this.anchoredPosition = new Vector2(value.x, value.y); Vector3 tmpLocal = this.localPosition; tmpLocal.z = value.z; this.localPosition = tmpLocal; }
		}

		public Vector2 offsetMin
		{
			get { return this.anchoredPosition - Vector2.Scale(this.m_SizeDelta, this.m_Pivot); }
			set
			{
				Vector2 tmpOffset = value - this.offsetMin;
				Vector2 tmpAnchored = this.anchoredPosition;
				this.m_SizeDelta -= tmpOffset;
				this.anchoredPosition = tmpAnchored + Vector2.Scale(tmpOffset, Vector2.one - this.m_Pivot);
			}
		}

		public Vector2 offsetMax
		{
			get { return this.anchoredPosition + Vector2.Scale(this.m_SizeDelta, Vector2.one - this.m_Pivot); }
			set
			{
				Vector2 tmpOffset = value - this.offsetMax;
				Vector2 tmpAnchored = this.anchoredPosition;
				this.m_SizeDelta += tmpOffset;
				this.anchoredPosition = tmpAnchored + Vector2.Scale(tmpOffset, this.m_Pivot);
			}
		}

		/// <summary>The rectangle in local space, relative to the pivot.</summary>
		public Rect rect
		{
			get
			{
				Rect tmpParent = this.ParentRect;
				Vector2 tmpSize = new Vector2(
					tmpParent.width * (this.m_AnchorMax.x - this.m_AnchorMin.x) + this.m_SizeDelta.x,
					tmpParent.height * (this.m_AnchorMax.y - this.m_AnchorMin.y) + this.m_SizeDelta.y);
				return new Rect(-this.m_Pivot.x * tmpSize.x, -this.m_Pivot.y * tmpSize.y, tmpSize.x, tmpSize.y);
			}
		}

		public Object drivenByObject { get; internal set; }
		#endregion

		#region Methods
		/// <summary>Bottom-left, top-left, top-right, bottom-right, in local space.</summary>
		public void GetLocalCorners(Vector3[] pFourCornersArray)
		{
			if (pFourCornersArray == null || pFourCornersArray.Length < 4)
			{
				Debug.LogError("Calling GetLocalCorners with an array that is null or has less than 4 elements.");
				return;
			}
			Rect tmpRect = this.rect;
			pFourCornersArray[0] = new Vector3(tmpRect.xMin, tmpRect.yMin, 0f);
			pFourCornersArray[1] = new Vector3(tmpRect.xMin, tmpRect.yMax, 0f);
			pFourCornersArray[2] = new Vector3(tmpRect.xMax, tmpRect.yMax, 0f);
			pFourCornersArray[3] = new Vector3(tmpRect.xMax, tmpRect.yMin, 0f);
		}

		/// <summary>The four corners in world space (same order as GetLocalCorners).</summary>
		public void GetWorldCorners(Vector3[] pFourCornersArray)
		{
			if (pFourCornersArray == null || pFourCornersArray.Length < 4)
			{
				Debug.LogError("Calling GetWorldCorners with an array that is null or has less than 4 elements.");
				return;
			}
			this.GetLocalCorners(pFourCornersArray);
			for (int tmpI = 0; tmpI < 4; tmpI++)
				pFourCornersArray[tmpI] = this.TransformPoint(pFourCornersArray[tmpI]);
		}

		/// <summary>Sets the size along an axis, keeping the current anchors.</summary>
		public void SetSizeWithCurrentAnchors(Axis pAxis, float pSize)
		{
			int tmpI = (int)pAxis;
			Rect tmpParent = this.ParentRect;
			float tmpParentSize = tmpI == 0 ? tmpParent.width : tmpParent.height;
			Vector2 tmpSizeDelta = this.m_SizeDelta;
			tmpSizeDelta[tmpI] = pSize - tmpParentSize * (this.m_AnchorMax[tmpI] - this.m_AnchorMin[tmpI]);
			this.m_SizeDelta = tmpSizeDelta;
		}

		/// <summary>Anchors to one parent edge, pInset from it, with size pSize along that axis.</summary>
		public void SetInsetAndSizeFromParentEdge(Edge pEdge, float pInset, float pSize)
		{
			int tmpAxis = pEdge == Edge.Top || pEdge == Edge.Bottom ? 1 : 0;
			bool tmpEnd = pEdge == Edge.Top || pEdge == Edge.Right;
			float tmpAnchorValue = tmpEnd ? 1f : 0f;
			Vector2 tmpAnchored = this.anchoredPosition;
			Vector2 tmpMin = this.m_AnchorMin, tmpMax = this.m_AnchorMax;
			tmpMin[tmpAxis] = tmpAnchorValue;
			tmpMax[tmpAxis] = tmpAnchorValue;
			this.m_AnchorMin = tmpMin;
			this.m_AnchorMax = tmpMax;
			Vector2 tmpSizeDelta = this.m_SizeDelta;
			tmpSizeDelta[tmpAxis] = pSize;
			this.m_SizeDelta = tmpSizeDelta;
			tmpAnchored[tmpAxis] = tmpEnd ? -pInset - pSize * (1f - this.m_Pivot[tmpAxis]) : pInset + pSize * this.m_Pivot[tmpAxis];
			this.anchoredPosition = tmpAnchored;
		}

		public void ForceUpdateRectTransforms() { }
		#endregion
	}

	/// <summary>The root of a UI hierarchy; its settings as state.</summary>
	public sealed class Canvas : Behaviour
	{
		public delegate void WillRenderCanvases();

		public static event WillRenderCanvases willRenderCanvases;

		public RenderMode renderMode { get; set; }
		public Camera worldCamera { get; set; }
		public float scaleFactor { get; set; } = 1f;
		public float referencePixelsPerUnit { get; set; } = 100f;
		public bool pixelPerfect { get; set; }
		public float planeDistance { get; set; } = 100f;
		public bool overrideSorting { get; set; }
		public bool overridePixelPerfect { get; set; }
		public int sortingOrder { get; set; }
		public int sortingLayerID { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public int targetDisplay { get; set; }
		public AdditionalCanvasShaderChannels additionalShaderChannels { get; set; }
		public float normalizedSortingGridSize { get; set; } = 0.1f;

		public bool isRootCanvas { get { return this.transform.parent == null || this.transform.parent.GetComponentInParent<Canvas>() == null; } }

		public Canvas rootCanvas
		{
			get
			{
				Canvas tmpRoot = this;
				Transform tmpCurrent = this.transform.parent;
				while (tmpCurrent != null)
				{
					Canvas tmpCanvas = tmpCurrent.GetComponent<Canvas>();
					if (tmpCanvas != null)
						tmpRoot = tmpCanvas;
					tmpCurrent = tmpCurrent.parent;
				}
				return tmpRoot;
			}
		}

		public Rect pixelRect { get { return new Rect(0f, 0f, Screen.width, Screen.height); } }

		/// <summary>Raises willRenderCanvases, as the engine does before a layout pass.</summary>
		public static void ForceUpdateCanvases()
		{
			WillRenderCanvases tmpHandler = willRenderCanvases;
			if (tmpHandler != null)
				tmpHandler();
		}
	}

	[Flags]
	public enum AdditionalCanvasShaderChannels { None = 0, TexCoord1 = 1, TexCoord2 = 2, TexCoord3 = 4, Normal = 8, Tangent = 16 }

	/// <summary>Alpha and interaction settings shared by a UI subtree.</summary>
	public sealed class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
		public bool blocksRaycasts { get; set; } = true;
		public bool ignoreParentGroups { get; set; }

		public bool IsRaycastLocationValid(Vector2 pScreenPoint, Camera pEventCamera) { return this.blocksRaycasts; }
	}

	/// <summary>The per-element render state of a UI graphic.</summary>
	public sealed class CanvasRenderer : Component
	{
		private Color m_Color = Color.white;
		private float m_Alpha = 1f;

		public bool cull { get; set; }
		public bool cullTransparentMesh { get; set; }
		public bool hasPopInstruction { get; set; }
		public int materialCount { get; set; }
		public int absoluteDepth { get { return 0; } }

		public void SetColor(Color pColor) { this.m_Color = pColor; }
		public Color GetColor() { return this.m_Color; }
		public void SetAlpha(float pAlpha) { this.m_Alpha = pAlpha; }
		public float GetAlpha() { return this.m_Alpha; }
		public void SetMaterial(Material pMaterial, int pIndex) { }
		public void SetTexture(Texture pTexture) { }
		public void Clear() { }
	}
}
