// Stand-in for UnityEngine.RectTransform, Canvas, CanvasGroup and CanvasRenderer: the UI layout rectangle with the engine's anchor math, and canvas state.
namespace UnityEngine
{
	/// <summary>
	/// The rectangle of a UI element, placed by anchors in its parent's rectangle. The anchored position is read
	/// from and written to the local position, so both stay in step.
	/// </summary>
	public sealed class RectTransform : Transform
	{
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
		#endregion
	}

	/// <summary>The root of a UI hierarchy.</summary>
	public sealed class Canvas : Behaviour
	{
		public delegate void WillRenderCanvases();

		public static event WillRenderCanvases willRenderCanvases;

		/// <summary>Raises willRenderCanvases, as the engine does before a layout pass.</summary>
		public static void ForceUpdateCanvases()
		{
			WillRenderCanvases tmpHandler = willRenderCanvases;
			if (tmpHandler != null)
				tmpHandler();
		}
	}

	/// <summary>Alpha and interaction settings shared by a UI subtree.</summary>
	public sealed class CanvasGroup : Behaviour
	{
		public bool interactable { get; set; } = true;
		public bool ignoreParentGroups { get; set; }
	}

	/// <summary>The per-element render state of a UI graphic.</summary>
	public sealed class CanvasRenderer : Component { }
}
