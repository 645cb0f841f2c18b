/*
 * Small helpers for game objects and the screen.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SolvoTix
{
	public static class CUtils
	{
		#region Public Methods
		/// <summary>
		/// Sets the active state of pObject when it differs; a null object is ignored.
		/// </summary>
		public static void SetActive(GameObject pObject, bool pState)
		{
			if (pObject != null && pObject.activeSelf != pState)
			{
				pObject.SetActive(pState);
			}
		}

		/// <summary>
		/// The screen's resolutions, one per size (the highest refresh rate kept), from the smallest to
		/// the largest.
		/// </summary>
		public static List<Resolution> GetAvalibleResolutions()
		{
			List<Resolution> tmpResult = new List<Resolution>();
			Resolution[] tmpResolutions = Screen.resolutions;
			for (int i = 0; i < tmpResolutions.Length; i++)
			{
				Resolution tmpResolution = tmpResolutions[i];
				int tmpIndex = tmpResult.FindIndex(a => a.width == tmpResolution.width && a.height == tmpResolution.height);
				if (tmpIndex < 0)
				{
					tmpResult.Add(tmpResolution);
				}
				else if (tmpResult[tmpIndex].refreshRate < tmpResolution.refreshRate)
				{
					tmpResult[tmpIndex] = tmpResolution;
				}
			}
			tmpResult.Sort((a, b) => a.width != b.width ? a.width.CompareTo(b.width) : a.height.CompareTo(b.height));
			return tmpResult;
		}
		#endregion
	}
}
