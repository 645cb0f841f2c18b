// Stand-in for UnityEngine.LayerMask: layer masks and the project's layer names.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A bit mask of layers; converts to and from int.</summary>
	[Serializable]
	public struct LayerMask
	{
		[SerializeField] private int m_Mask;

		private static readonly string[] s_LayerNames = BuildDefaultNames();

		private static string[] BuildDefaultNames()
		{
			string[] tmpNames = new string[32];
			tmpNames[0] = "Default";
			tmpNames[1] = "TransparentFX";
			tmpNames[2] = "Ignore Raycast";
			tmpNames[4] = "Water";
			tmpNames[5] = "UI";
			return tmpNames;
		}

		public int value { get { return this.m_Mask; } set { this.m_Mask = value; } }

		public static implicit operator int(LayerMask pMask) { return pMask.m_Mask; }
		public static implicit operator LayerMask(int pIntVal) { LayerMask tmpMask; tmpMask.m_Mask = pIntVal; return tmpMask; }

		/// <summary>Names a user layer (8..31), as the project settings do; a host calls it.</summary>
		public static void SetLayerName(int pLayer, string pName)
		{
			if (pLayer >= 0 && pLayer < 32)
				s_LayerNames[pLayer] = pName;
		}

		public static string LayerToName(int pLayer)
		{
			return pLayer >= 0 && pLayer < 32 && s_LayerNames[pLayer] != null ? s_LayerNames[pLayer] : string.Empty;
		}

		public static int NameToLayer(string pLayerName)
		{
			for (int tmpI = 0; tmpI < 32; tmpI++)
				if (s_LayerNames[tmpI] == pLayerName)
					return tmpI;
			return -1;
		}

		public static int GetMask(params string[] pLayerNames)
		{
			if (pLayerNames == null)
				throw new ArgumentNullException("layerNames");
			int tmpMask = 0;
			foreach (string tmpName in pLayerNames)
			{
				int tmpLayer = NameToLayer(tmpName);
				if (tmpLayer != -1)
					tmpMask |= 1 << tmpLayer;
			}
			return tmpMask;
		}
	}
}
