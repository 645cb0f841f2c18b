/*
 * Easing formulas for tweening a value between a start and an end by a progress from 0 to 1. It
 * lives in the global namespace because its callers in ZombieKiller do not import SolvoTix.
 */
using UnityEngine;

public static class CEasingFunction
{
	#region Public Methods
	/// <summary>
	/// Sine ease-in: slow at the start, full speed at the end. pValue 0 gives pStart, 1 gives pEnd.
	/// </summary>
	public static float EaseInSine(float pStart, float pEnd, float pValue)
	{
		float tmpRange = pEnd - pStart;
		return -tmpRange * Mathf.Cos(pValue * (Mathf.PI * 0.5f)) + tmpRange + pStart;
	}
	#endregion
}
