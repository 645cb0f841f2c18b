/*
 * A horizontally scrolled map of levels. Setup sizes the scroll content, scrolls the starting level
 * to the middle of the viewport and shows views only for the levels within the viewport widened by
 * ViewportPadding on each side. Views are made by InstantiateLevelView and reused: as the content
 * moves, views of levels that left the range are hidden and handed to levels that entered it, and
 * neighbouring views are linked. Each movement of the content is passed to OnScroll.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SolvoTix
{
	public abstract class CScrollLevelSelect<TLevel, TView> : MonoBehaviour
		where TLevel : CScrollLevel
		where TView : CLinkedLevelView<TLevel>
	{
		#region Fields
		[Header("Scroll Level Select")]
		[SerializeField]
		[Tooltip("Content of the scroll view; the level views are its children.")]
		protected RectTransform scrollViewContent;

		[SerializeField]
		[Tooltip("Prefab of a level view.")]
		private TView levelViewPrefab;

		protected List<TLevel> levels = new List<TLevel>();

		/// <summary>
		/// Every view made so far, shown or waiting for reuse.
		/// </summary>
		protected List<TView> levelViews = new List<TView>();

		private readonly Dictionary<int, TView> shownViews = new Dictionary<int, TView>();
		private readonly Stack<TView> freeViews = new Stack<TView>();
		private Vector3 lastContentPosition;
		private bool isSetup;
		#endregion

		#region Properties
		/// <summary>
		/// Extra width on each side of the viewport within which views are kept.
		/// </summary>
		protected virtual float ViewportPadding
		{
			get { return 200f; }
		}

		/// <summary>
		/// Width of the scroll content: by default the last view position plus the padding.
		/// </summary>
		protected virtual float ScrollViewContentWidth
		{
			get
			{
				float tmpWidth = 0f;
				for (int i = 0; i < this.levels.Count; i++)
				{
					tmpWidth = Mathf.Max(tmpWidth, this.levels[i].ViewPosition.x);
				}
				return tmpWidth + this.ViewportPadding;
			}
		}
		#endregion

		#region Unity Methods
		protected virtual void LateUpdate()
		{
			if (!this.isSetup || this.scrollViewContent == null)
			{
				return;
			}
			Vector3 tmpPosition = this.scrollViewContent.localPosition;
			if (tmpPosition != this.lastContentPosition)
			{
				Vector3 tmpDelta = tmpPosition - this.lastContentPosition;
				this.lastContentPosition = tmpPosition;
				this.RefreshViews();
				this.OnScroll(tmpDelta);
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Shows pLevels with the level at pStartingLevelIndex in the middle of the viewport.
		/// </summary>
		public void Setup(List<TLevel> pLevels, int pStartingLevelIndex)
		{
			foreach (KeyValuePair<int, TView> tmpPair in this.shownViews)
			{
				this.FreeView(tmpPair.Value);
			}
			this.shownViews.Clear();
			this.levels = pLevels ?? new List<TLevel>();

			Vector2 tmpSize = this.scrollViewContent.sizeDelta;
			tmpSize.x = this.ScrollViewContentWidth;
			this.scrollViewContent.sizeDelta = tmpSize;

			Vector3 tmpPosition = this.scrollViewContent.localPosition;
			if (this.levels.Count > 0)
			{
				int tmpIndex = Mathf.Clamp(pStartingLevelIndex, 0, this.levels.Count - 1);
				float tmpViewportWidth = this.GetViewportWidth();
				float tmpMinX = Mathf.Min(0f, tmpViewportWidth - tmpSize.x);
				tmpPosition.x = Mathf.Clamp(tmpViewportWidth * 0.5f - this.levels[tmpIndex].ViewPosition.x, tmpMinX, 0f);
			}
			this.scrollViewContent.localPosition = tmpPosition;
			this.lastContentPosition = tmpPosition;
			this.isSetup = true;
			this.RefreshViews();
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// Makes a new view under the scroll content, or returns null when there is no prefab.
		/// </summary>
		protected virtual TView InstantiateLevelView()
		{
			if (this.levelViewPrefab == null)
			{
				return null;
			}
			return Instantiate(this.levelViewPrefab, this.scrollViewContent, false);
		}

		/// <summary>
		/// Called after the content moved by pScrollDelta.
		/// </summary>
		protected virtual void OnScroll(Vector3 pScrollDelta)
		{
		}
		#endregion

		#region Private Methods
		private float GetViewportWidth()
		{
			RectTransform tmpViewport = this.scrollViewContent.parent as RectTransform;
			if (tmpViewport != null && tmpViewport.rect.width > 0f)
			{
				return tmpViewport.rect.width;
			}
			return Screen.width;
		}

		/// <summary>
		/// Frees the views that left the shown range, gives views to the levels that entered it and
		/// links each shown view to its shown neighbours.
		/// </summary>
		private void RefreshViews()
		{
			float tmpLeft = -this.scrollViewContent.localPosition.x - this.ViewportPadding;
			float tmpRight = -this.scrollViewContent.localPosition.x + this.GetViewportWidth() + this.ViewportPadding;

			List<int> tmpLeaving = new List<int>();
			foreach (KeyValuePair<int, TView> tmpPair in this.shownViews)
			{
				float tmpX = this.levels[tmpPair.Key].ViewPosition.x;
				if (tmpX < tmpLeft || tmpX > tmpRight || tmpPair.Value == null)
				{
					tmpLeaving.Add(tmpPair.Key);
				}
			}
			for (int i = 0; i < tmpLeaving.Count; i++)
			{
				this.FreeView(this.shownViews[tmpLeaving[i]]);
				this.shownViews.Remove(tmpLeaving[i]);
			}

			for (int i = 0; i < this.levels.Count; i++)
			{
				float tmpX = this.levels[i].ViewPosition.x;
				if (tmpX < tmpLeft || tmpX > tmpRight)
				{
					continue;
				}
				TView tmpView;
				if (this.shownViews.TryGetValue(i, out tmpView))
				{
					tmpView.SetLinks(this.GetShownView(i - 1), this.GetShownView(i + 1));
					continue;
				}
				tmpView = this.TakeView();
				if (tmpView == null)
				{
					continue;
				}
				this.shownViews[i] = tmpView;
				tmpView.transform.localPosition = this.levels[i].ViewPosition;
				tmpView.SetLevel(this.levels[i], this.GetShownView(i - 1), this.GetShownView(i + 1));
			}
		}

		private TView GetShownView(int pIndex)
		{
			TView tmpView;
			return this.shownViews.TryGetValue(pIndex, out tmpView) ? tmpView : null;
		}

		private TView TakeView()
		{
			while (this.freeViews.Count > 0)
			{
				TView tmpFree = this.freeViews.Pop();
				if (tmpFree != null)
				{
					tmpFree.gameObject.SetActive(true);
					return tmpFree;
				}
			}
			TView tmpView = this.InstantiateLevelView();
			if (tmpView != null)
			{
				this.levelViews.Add(tmpView);
			}
			return tmpView;
		}

		private void FreeView(TView pView)
		{
			if (pView == null)
			{
				return;
			}
			pView.ClearLevel();
			pView.gameObject.SetActive(false);
			this.freeViews.Push(pView);
		}
		#endregion
	}
}
