/*
 * Saved upgrade state of one weapon: an unlock flag and four upgrade levels starting at 1. It is
 * written as and read from 'unlocked,damage,ammo,spread,reloading' text.
 */
using UnityEngine;
using SolvoTix;
using System;

namespace ZombieKiller
{
	[Serializable]
	public class CPlayerWeaponData
	{
		public bool unlocked;
		public int levelDamage = 1;
		public int levelAmmo = 1;
		public int levelSpread = 1;
		public int levelReloading = 1;

		public CPlayerWeaponData()
		{
		}

		public CPlayerWeaponData(string pWeaponDataString)
		{
			var cutWeapon = pWeaponDataString.Split(',');
			// All five fields must be present and parse, or this throws; for example
			// 'True,3,2,1,1'.
			unlocked = bool.Parse(cutWeapon[0]);
			levelDamage = int.Parse(cutWeapon[1]);
			levelAmmo = int.Parse(cutWeapon[2]);
			levelSpread = int.Parse(cutWeapon[3]);
			levelReloading = int.Parse(cutWeapon[4]);
		}

		public override string ToString()
		{
			string clsStr = string.Empty;
			clsStr += unlocked + ",";
			clsStr += levelDamage + ",";
			clsStr += levelAmmo + ",";
			clsStr += levelSpread + ",";
			clsStr += levelReloading;
			return clsStr;
		}
	}
}
