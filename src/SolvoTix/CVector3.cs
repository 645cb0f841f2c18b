/*
 * Shared Vector3 values.
 */
using UnityEngine;

namespace SolvoTix
{
	public static class CVector3
	{
		/// <summary>(0, 0, 0).</summary>
		public static readonly Vector3 zero = new Vector3(0f, 0f, 0f);
	}
}
