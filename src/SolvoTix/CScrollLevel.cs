/*
 * One level of a horizontally scrolled level map: the data a CLinkedLevelView shows, with the
 * position of its view inside the scroll content.
 */
using UnityEngine;

namespace SolvoTix
{
	public abstract class CScrollLevel
	{
		#region Constructors
		protected CScrollLevel(Vector2 pViewPosition)
		{
			this.ViewPosition = pViewPosition;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Local position of the level's view in the scroll content.
		/// </summary>
		public Vector2 ViewPosition { get; private set; }
		#endregion
	}
}
