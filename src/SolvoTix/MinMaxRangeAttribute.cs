/*
 * Limits of a RangedFloat field in the inspector (editor decoration only).
 */
using UnityEngine;

namespace SolvoTix
{
	public class MinMaxRangeAttribute : PropertyAttribute
	{
		#region Fields
		public readonly float min;
		public readonly float max;
		#endregion

		#region Constructors
		public MinMaxRangeAttribute(float pMin, float pMax)
		{
			this.min = pMin;
			this.max = pMax;
		}
		#endregion
	}
}
