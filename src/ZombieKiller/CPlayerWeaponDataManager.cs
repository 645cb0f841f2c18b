/*
 * Manages the player's weapon upgrade data on top of a CPlayerData instance and derives upgrade
 * costs and stat values from weapon configs. A config lookup is built once from CZombieKiller's
 * config array. The stat and cost methods read the weapon's config from that lookup and its
 * current level from the player data, then pass both to CConfigWeaponFormula. GetWeaponsFromString
 * rebuilds the weapons dictionary from save text and adds a default record for any configured
 * weapon the text lacks.
 */
using SolvoTix;
using System.Collections.Generic;
using UnityEngine;

namespace ZombieKiller
{
	public class CPlayerWeaponDataManager
	{
		CPlayerData playerData;
		public Dictionary<EWeaponId, CConfigPlayerWeaponBase> configPlayerWeaponDic = new Dictionary<EWeaponId, CConfigPlayerWeaponBase>(); // It should be only public for the "Shop" canvas, to generate player weapons in play mode
		public CPlayerWeaponDataManager(CPlayerData pPlayerData)
		{
			playerData = pPlayerData;
			// Dictionary.Add throws if two configs share a WeaponID.
			for (int i = 0; i < CZombieKiller.Instance.configPlayerWeapon.Length; i++)
				configPlayerWeaponDic.Add(CZombieKiller.Instance.configPlayerWeapon[i].WeaponID, CZombieKiller.Instance.configPlayerWeapon[i]);
		}

		/// <summary>
		/// First time create all things
		/// </summary>
		public void ResetGame()
		{
			// Appends one default record per config, locked with all levels at 1; Add throws if
			// the dictionary already holds that weapon.
			for (int i = 0; i < CZombieKiller.Instance.configPlayerWeapon.Length; i++)
				playerData.weapons.Add(CZombieKiller.Instance.configPlayerWeapon[i].WeaponID, new CPlayerWeaponData());
		}

		public CPlayerWeaponData GetPlayerWeaponData(EWeaponId pWeaponId)
		{
			if (playerData.weapons.Count == 0 || !playerData.weapons.ContainsKey(pWeaponId))
			{
				Debug.LogError("KeyNotFoundException ERROR - " + "TODO:FIX");
			}
			return playerData.weapons[pWeaponId];
		}

		public void SetPlayerWeaponData(EWeaponId pWeaponId, CPlayerWeaponData pWeaponData)
		{
			playerData.weapons[pWeaponId] = pWeaponData;
		}

		public Dictionary<EWeaponId, CPlayerWeaponData> GetWeaponsFromString(string pWeaponsString)
		{
			Dictionary<EWeaponId, CPlayerWeaponData> weapons = new Dictionary<EWeaponId, CPlayerWeaponData>();
			string[] cutWeapons = pWeaponsString.Split(';');
			foreach (var cutItem in cutWeapons)
			{
				// Parsing stops at the empty piece after the final ';'. Each record is 'id:data'
				// as written by CPlayerData.GetWeaponsString, and a repeated id throws.
				if (cutItem.Length == 0)
					break;

				var cutWeapon = cutItem.Split(':');
				int index = int.Parse(cutWeapon[0]);
				weapons.Add((EWeaponId)index, new CPlayerWeaponData(cutWeapon[1]));
			}

			// Configured weapons missing from the text get a fresh locked record at level 1.
			foreach (CConfigPlayerWeaponBase weaponConfigItem in CZombieKiller.Instance.configPlayerWeapon)
			{
				if (!weapons.ContainsKey(weaponConfigItem.WeaponID))
					weapons.Add(weaponConfigItem.WeaponID, new CPlayerWeaponData());
			}

			return weapons;
		}

		#region Damage
		/// <summary>
		/// Only shooter configs have costs. The price comes from the stat's base cost, the current
		/// damage level and the config's nextLevelCost. Any other config type is logged and yields
		/// -1, and an id absent from the config lookup throws at the indexer.
		/// </summary>
		public int GetDamageWeaponLevelCost(EWeaponId pWeaponId)
		{
			if (configPlayerWeaponDic[pWeaponId] is CConfigPlayerWeaponShooter)
				return CConfigWeaponFormula.GetValuePrice(((CConfigPlayerWeaponShooter)configPlayerWeaponDic[pWeaponId]).damageCost, GetPlayerWeaponData(pWeaponId).levelDamage, ((CConfigPlayerWeaponShooter)configPlayerWeaponDic[pWeaponId]).nextLevelCost);

			CDebug.LogError("CZombieKiller -> GetDamageWeaponLevelCost() -> config is not CConfigPlayerWeaponProjectile");
			return -1;
		}

		/// <summary>
		/// Combines the base damage, the per-level addition and the current damage level through
		/// the shared formula; non-shooter configs give -1.
		/// </summary>
		public float GetWeaponDamageForActualLevel(EWeaponId pWeaponId)
		{
			if (configPlayerWeaponDic[pWeaponId] is CConfigPlayerWeaponShooter)
				return CConfigWeaponFormula.GetValue(((CConfigPlayerWeaponShooter)configPlayerWeaponDic[pWeaponId]).damage, ((CConfigPlayerWeaponShooter)configPlayerWeaponDic[pWeaponId]).damageAdd, GetPlayerWeaponData(pWeaponId).levelDamage);

			CDebug.LogError("CZombieKiller -> GetDamageWeaponLevel() -> config is not CConfigPlayerWeaponProjectile");
			return -1;
		}
		#endregion

		#region Ammo
		public int GetAmmoWeaponLevelCost(EWeaponId pWeaponId)
		{
			if (configPlayerWeaponDic[pWeaponId] is CConfigPlayerWeaponShooter)
				return CConfigWeaponFormula.GetValuePrice(((CConfigPlayerWeaponShooter)configPlayerWeaponDic[pWeaponId]).ammoCost, GetPlayerWeaponData(pWeaponId).levelAmmo, ((CConfigPlayerWeaponShooter)configPlayerWeaponDic[pWeaponId]).nextLevelCost);

			CDebug.LogError("CZombieKiller -> GetAmmoWeaponLevelCost() -> config is not CConfigPlayerWeaponProjectile");
			return -1;
		}

		public int GetWeaponAmmoForActualLevel(EWeaponId pWeaponId)
		{
			// The formula result is cast to int, which drops the fraction, so 12.7 becomes 12.
			if (configPlayerWeaponDic[pWeaponId] is CConfigPlayerWeaponShooter)
				return (int)CConfigWeaponFormula.GetValue(((CConfigPlayerWeaponShooter)configPlayerWeaponDic[pWeaponId]).ammo, ((CConfigPlayerWeaponShooter)configPlayerWeaponDic[pWeaponId]).ammoAdd, GetPlayerWeaponData(pWeaponId).levelAmmo);

			CDebug.LogError("CZombieKiller -> GetAmmoWeaponLevel() -> config is not CConfigPlayerWeaponProjectile");
			return -1;
		}
		#endregion

		#region Spread
		public int GetSpreadWeaponLevelCost(EWeaponId pWeaponId)
		{
			if (configPlayerWeaponDic[pWeaponId] is CConfigPlayerWeaponShooter)
				return CConfigWeaponFormula.GetValuePrice(((CConfigPlayerWeaponShooter)configPlayerWeaponDic[pWeaponId]).spreadCost, GetPlayerWeaponData(pWeaponId).levelSpread, ((CConfigPlayerWeaponShooter)configPlayerWeaponDic[pWeaponId]).nextLevelCost);

			CDebug.LogError("CZombieKiller -> GetSpreadWeaponLevelCost() -> config is not CConfigPlayerWeaponProjectile");
			return -1;
		}

		public float GetWeaponSpreadForActualLevel(EWeaponId pWeaponId)
		{
			if (configPlayerWeaponDic[pWeaponId] is CConfigPlayerWeaponShooter)
				return CConfigWeaponFormula.GetValue(((CConfigPlayerWeaponShooter)configPlayerWeaponDic[pWeaponId]).spread, ((CConfigPlayerWeaponShooter)configPlayerWeaponDic[pWeaponId]).spreadAdd, GetPlayerWeaponData(pWeaponId).levelSpread);

			CDebug.LogError("CZombieKiller -> GetSpreadWeaponLevel() -> config is not CConfigPlayerWeaponProjectile");
			return -1;
		}
		#endregion

		/// <summary>
		/// These four methods read the raw stored level, not a derived stat.
		/// </summary>
		public int GetLevelOfSpread(EWeaponId pWeaponId)
		{
			return GetPlayerWeaponData(pWeaponId).levelSpread;
		}

		public int GetLevelOfAmmo(EWeaponId pWeaponId)
		{
			return GetPlayerWeaponData(pWeaponId).levelAmmo;
		}

		public int GetLevelOfReloading(EWeaponId pWeaponId)
		{
			return GetPlayerWeaponData(pWeaponId).levelReloading;
		}

		public int GetLevelOfDamage(EWeaponId pWeaponId)
		{
			return GetPlayerWeaponData(pWeaponId).levelDamage;
		}

		#region Reloading
		/// <summary>
		/// Uses the same scheme as damage, with reloadingCost and levelReloading; non-shooter
		/// configs give -1.
		/// </summary>
		public int GetReloadingWeaponLevelCost(EWeaponId pWeaponId)
		{
			if (configPlayerWeaponDic[pWeaponId] is CConfigPlayerWeaponShooter)
				return CConfigWeaponFormula.GetValuePrice(((CConfigPlayerWeaponShooter)configPlayerWeaponDic[pWeaponId]).reloadingCost, GetPlayerWeaponData(pWeaponId).levelReloading, ((CConfigPlayerWeaponShooter)configPlayerWeaponDic[pWeaponId]).nextLevelCost);

			CDebug.LogError("CZombieKiller -> GetReloadingWeaponLevelCost() -> config is not CConfigPlayerWeaponProjectile");
			return -1;
		}

		/// <summary>
		/// Combines base reloading, reloadingAdd and levelReloading through the same formula as the
		/// other stats.
		/// </summary>
		public float GetWeaponReloadingForActualLevel(EWeaponId pWeaponId)
		{
			if (configPlayerWeaponDic[pWeaponId] is CConfigPlayerWeaponShooter)
				return CConfigWeaponFormula.GetValue(((CConfigPlayerWeaponShooter)configPlayerWeaponDic[pWeaponId]).reloading, ((CConfigPlayerWeaponShooter)configPlayerWeaponDic[pWeaponId]).reloadingAdd, GetPlayerWeaponData(pWeaponId).levelReloading);

			CDebug.LogError("CZombieKiller -> GetReloadingWeaponLevel() -> config is not CConfigPlayerWeaponProjectile");
			return -1;
		}
		#endregion
	}
}
