/*
 * A serialized interval of floats, edited with MinMaxRangeAttribute.
 */
using System;

namespace SolvoTix
{
	[Serializable]
	public struct RangedFloat
	{
		public float minValue;
		public float maxValue;
	}
}
