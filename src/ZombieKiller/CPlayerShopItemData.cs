/*
 * One player shop item record: the owned count plus the timing values copied from a purchased
 * CShopItem. It is turned into 'count,time,decrease' text and read back from it.
 */
using SolvoTix;
using System;
using System.Globalization;
using UnityEngine;
using ZombieKiller;

namespace ZombieKiller
{
	[Serializable]
	public class CPlayerShopItemData
	{
		public int count;
		public float initialTimeRemaining;
		public float priceDecreasePerSec;

		public CPlayerShopItemData(CShopItem pItem)
		{
			count = pItem.countToBuy;
			initialTimeRemaining = pItem.initialTimeRemaining;
			priceDecreasePerSec = pItem.priceDecreasePerSec;
		}

		public CPlayerShopItemData(int pCount = 0)
		{
			count = pCount;
		}

		/// <summary>
		/// Constructor from string
		/// </summary>
		/// <param name="pItemDataString"></param>
		public CPlayerShopItemData(string pItemDataString)
		{
			var shopItemArray = pItemDataString.Split(',');
			count = int.Parse(shopItemArray[0]);
			// A bare count such as '4' is accepted and leaves both floats at 0; otherwise three
			// fields are read.
			if (shopItemArray.Length > 1)
			{
				// Invariant culture keeps '.' as the decimal mark, so ',' stays free as the field
				// separator under any device locale.
				initialTimeRemaining = float.Parse(shopItemArray[1], CultureInfo.InvariantCulture);
				priceDecreasePerSec = float.Parse(shopItemArray[2], CultureInfo.InvariantCulture);
			}
		}

		public override string ToString()
		{
			string clsStr = string.Empty;
			clsStr += count + ",";
			clsStr += initialTimeRemaining.ToString(CultureInfo.InvariantCulture) + ",";
			clsStr += priceDecreasePerSec.ToString(CultureInfo.InvariantCulture);
			return clsStr;
		}
	}
}
