/*
 * The view of one CScrollLevel, linked to the views of the levels before and after it (null when
 * that view is not shown). CScrollLevelSelect reuses views as the map scrolls, so SetLevel may be
 * called again with another level.
 */
using UnityEngine;

namespace SolvoTix
{
	public abstract class CLinkedLevelView<TLevel> : MonoBehaviour where TLevel : CScrollLevel
	{
		#region Fields
		private CLinkedLevelView<TLevel> prevLevelView;
		private CLinkedLevelView<TLevel> nextLevelView;
		#endregion

		#region Properties
		/// <summary>
		/// The level shown, or null while the view is unused.
		/// </summary>
		public TLevel Level { get; private set; }
		#endregion

		#region Public Methods
		/// <summary>
		/// Shows pLevel at its view position, linked to pPrevLevelView and pNextLevelView.
		/// </summary>
		public virtual void SetLevel(TLevel pLevel, CLinkedLevelView<TLevel> pPrevLevelView, CLinkedLevelView<TLevel> pNextLevelView)
		{
			this.Level = pLevel;
			this.nextLevelView = pNextLevelView;
			this.prevLevelView = pPrevLevelView;
			this.OnPrevLevelViewSet(pPrevLevelView);
		}
		#endregion

		#region Internal Methods
		/// <summary>
		/// Changes the links only, when a neighbour view comes or goes.
		/// </summary>
		internal void SetLinks(CLinkedLevelView<TLevel> pPrevLevelView, CLinkedLevelView<TLevel> pNextLevelView)
		{
			this.nextLevelView = pNextLevelView;
			if (this.prevLevelView != pPrevLevelView)
			{
				this.prevLevelView = pPrevLevelView;
				this.OnPrevLevelViewSet(pPrevLevelView);
			}
		}

		/// <summary>
		/// Frees the view for another level.
		/// </summary>
		internal void ClearLevel()
		{
			this.Level = null;
			this.prevLevelView = null;
			this.nextLevelView = null;
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// Called when the previous view is set or changes; pPrevLevelView may be null.
		/// </summary>
		protected virtual void OnPrevLevelViewSet(CLinkedLevelView<TLevel> pPrevLevelView)
		{
		}
		#endregion
	}
}
