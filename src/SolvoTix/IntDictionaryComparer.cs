/*
 * Equality of int keys without boxing, for Dictionary<int, T> on AOT platforms.
 */
using System.Collections.Generic;

namespace SolvoTix
{
	public class IntDictionaryComparer : IEqualityComparer<int>
	{
		public bool Equals(int pX, int pY)
		{
			return pX == pY;
		}

		public int GetHashCode(int pValue)
		{
			return pValue;
		}
	}
}
