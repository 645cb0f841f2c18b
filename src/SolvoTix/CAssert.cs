/*
 * Soft assertions: a failed check logs an error (with the caller's place in the stack trace) and
 * returns the result, so the game goes on as it does in a release build. Unity objects count as
 * null once destroyed.
 */
using UnityEngine;

namespace SolvoTix
{
	public static class CAssert
	{
		#region Public Methods
		/// <summary>
		/// Logs an error when pObject is null (or a destroyed Unity object). Returns true when assigned.
		/// </summary>
		public static bool IsAssigned(object pObject)
		{
			if (IsNullObject(pObject))
			{
				Debug.LogError("CAssert.IsAssigned: a required reference is not assigned\n" + System.Environment.StackTrace);
				return false;
			}
			return true;
		}

		/// <summary>
		/// True when pObject is null (or a destroyed Unity object).
		/// </summary>
		public static bool IsNull(object pObject)
		{
			return IsNullObject(pObject);
		}
		#endregion

		#region Private Methods
		private static bool IsNullObject(object pObject)
		{
			if (pObject == null)
			{
				return true;
			}
			Object tmpUnityObject = pObject as Object;
			if (!ReferenceEquals(tmpUnityObject, null))
			{
				return tmpUnityObject == null;
			}
			return false;
		}
		#endregion
	}
}
