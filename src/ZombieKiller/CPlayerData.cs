/*
 * Holds one player's saved progress (level, currency, weapon and shop item states, hint flags,
 * name and a daily bonus record) and writes it out as a save record. The campaign level and the
 * map level are kept apart: level is serialized here, while the map level lives in player prefs,
 * is read lazily, and moves together with level on increment or decrement. A debug config level of
 * zero or above overrides both when they are read. Nested collections are flattened to
 * ';'-separated text by the Get...String helpers, and WriteToBinaryWriter then encrypts them field
 * by field.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using SolvoTix;
using System;
using Firebase.Analytics;

namespace ZombieKiller
{
	[System.Serializable]
	public class CPlayerData
	{
		public static string saveVersion = "3.47";
		public ObscuredInt level = 0; // The first level will be "1"
		public ObscuredInt coins = 0;
		public ObscuredInt glory = 0;
		public Dictionary<EWeaponId, CPlayerWeaponData> weapons = new Dictionary<EWeaponId, CPlayerWeaponData>();
		public Dictionary<EShopItemID, CPlayerShopItemData> shopItems = new Dictionary<EShopItemID, CPlayerShopItemData>();
		public List<bool> hintGroupsComplete = new List<bool>();
		public string userName;
		/// <summary>
		/// Written by GetDay3BonusDataString and rebuilt by GetDay3BonusDataFromString, which
		/// expects these five slots in this order.
		/// </summary>
		public object[] day3BonusData; // [SpinResult,- index of slot 0-5
										//	LengthOfTime,- remaining seconds 2280-1
										//	MoneyFirstPlaceNumber,- It sholud be 0-9
										//	MoneySecondPlaceNumber,- It sholud be 0-9
										//	BoolSpinNotAvailable]- if spin not available = true, available = false

		private int _playerMapLevel = -9999;
		public EGameTestingDimension gameTestingDimension;

		public CPlayerData()
		{
		}

		/// <summary>
		/// -9999 marks the value as not yet loaded. The first read takes it from player prefs, or
		/// from level when no key is stored, and caches it. Every set writes through to prefs and
		/// saves at once.
		/// </summary>
		private int PlayerMapLevel
		{
			get
			{
				if (_playerMapLevel == -9999)
				{
					if (CPlayerPrefsX.HasKey(CPlayerPrefsInfo.C_PLAYER_MAP_LEVEL))
						_playerMapLevel = CPlayerPrefsX.GetInt(CPlayerPrefsInfo.C_PLAYER_MAP_LEVEL, 0); 
					else
						_playerMapLevel = level;
				}
				return _playerMapLevel;
			}
			set
			{
				_playerMapLevel = value;
				CPlayerPrefsX.SetInt(CPlayerPrefsInfo.C_PLAYER_MAP_LEVEL, _playerMapLevel);
				CPlayerPrefsX.Save();
			}
		}

		public int GetLevelsCount()
		{
			if (!CMainMenuController.IsNull)
				return CZombieKiller.Instance.levelController.GetLevelsCount();
			else if (!CGameController.IsNull)
				return CZombieKiller.Instance.levelController.GetLevelsCount();
			else
				return CZombieKiller.Instance.levelController.GetLevelsCount();
		}

		public int GetLevel()
		{
			// A debug level of zero or above replaces the saved level and is capped at the levels
			// count; for example, with 20 levels a debug level of 25 gives 20.
			if (CScriptableSingleton<CConfigDebug>.Instance.level >= 0)
			{
				if (CScriptableSingleton<CConfigDebug>.Instance.level < GetLevelsCount())
					return CScriptableSingleton<CConfigDebug>.Instance.level;
				else
					return GetLevelsCount();
			}
			else
				return level;
		}

		public int GetDay()
		{
			return GetLevel() + 1;
		}

		/// <summary>
		/// Uses the same debug override but caps it at the last index, so with 20 levels a debug
		/// level of 25 gives 19. Without the override, a stored map level past the last index is
		/// clamped the same way, for example 25 becomes 19.
		/// </summary>
		public int GetMapLevel()
		{
			if (CScriptableSingleton<CConfigDebug>.Instance.level >= 0)
			{
				if (CScriptableSingleton<CConfigDebug>.Instance.level < GetLevelsCount())
					return CScriptableSingleton<CConfigDebug>.Instance.level;
				else
					return GetLevelsCount() - 1;
			}
			else if (PlayerMapLevel > GetLevelsCount() - 1) // Just for the logic of the levels
				return GetLevelsCount() - 1;
			else
				return PlayerMapLevel;
		}

		public int GetMapDay()
		{
			return GetMapLevel() + 1;
		}

		public void SetMapLevel(int pMapLevel)
		{
			PlayerMapLevel = pMapLevel;
		}

		/// <summary>
		/// Allows a step only while the map level equals the campaign level and while level + 1
		/// does not exceed the levels count. With 20 levels, level 19 may step to 20 but level 20
		/// may not.
		/// </summary>
		public bool CanLevelIncrement()
		{
			if (PlayerMapLevel != level)
				return false;

			if (level + 1 > CZombieKiller.Instance.levelController.GetLevelsCount())
				return false;

			return true;
		}

		/// <summary>
		/// The PlayerMapLevel setter persists to prefs at once, while level changes only in memory
		/// until the next save.
		/// </summary>
		public void LevelIncrement()
		{
			PlayerMapLevel++;
			level++;
		}

		public void LevelDecrement()
		{
			PlayerMapLevel--;
			level--;
		}

		public bool IsPlayingNewLevel()
		{
			// True when the map level being played equals the campaign level; both values pass
			// through the debug override first.
			if (GetLevel() == GetMapLevel())
				return true;
			else
				return false;
		}

		public override string ToString()
		{
			string clsStr = "saveVersion: " + saveVersion + "\n";
			clsStr += "level: " + level + "\n";
			clsStr += "coins: " + coins + "\n";
			clsStr += "glory: " + glory + "\n";
			clsStr += "gameTestingDimension: " + gameTestingDimension + "\n";
			return clsStr;
		}

		/// <summary>
		/// The order of writes is the save layout: the version string in plain text, then level,
		/// coins, weapons, testing dimension as an int, shop items, hint groups, glory, user name
		/// and the day 3 bonus, each encrypted with the shared key. Any exception is caught and
		/// reported through pExceptionMessage with a false result, and the writer may already hold
		/// the fields written before the failure.
		/// </summary>
		public bool WriteToBinaryWriter(BinaryWriter bw, out string pExceptionMessage)
		{
			pExceptionMessage = string.Empty;

			try
			{
				bw.Write(saveVersion);
				bw.Write(CEncryptionRC4.Encrypt(level.ToString(), CSaveVersionConvertor.CRYPT_KEY));
				bw.Write(CEncryptionRC4.Encrypt(coins.ToString(), CSaveVersionConvertor.CRYPT_KEY));
				bw.Write(CEncryptionRC4.Encrypt(GetWeaponsString(), CSaveVersionConvertor.CRYPT_KEY));
				bw.Write(CEncryptionRC4.Encrypt(((int)gameTestingDimension).ToString(), CSaveVersionConvertor.CRYPT_KEY));
				bw.Write(CEncryptionRC4.Encrypt(GetShopItemsString(), CSaveVersionConvertor.CRYPT_KEY));
				bw.Write(CEncryptionRC4.Encrypt(GetHintGroupsCompleteString(), CSaveVersionConvertor.CRYPT_KEY));
				bw.Write(CEncryptionRC4.Encrypt(glory.ToString(), CSaveVersionConvertor.CRYPT_KEY));
				// A null name is stored as an empty string.
				bw.Write(CEncryptionRC4.Encrypt(userName == null ? string.Empty : userName, CSaveVersionConvertor.CRYPT_KEY));
				bw.Write(CEncryptionRC4.Encrypt(GetDay3BonusDataString(), CSaveVersionConvertor.CRYPT_KEY));
			}
			catch (Exception bwEx)
			{
				pExceptionMessage = bwEx.Message;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Each weapon becomes 'id:data;', with data from CPlayerWeaponData.ToString; for example
		/// '2:True,3,1,1,1;'.
		/// </summary>
		public string GetWeaponsString()
		{
			string weaponsString = string.Empty;
			foreach (KeyValuePair<EWeaponId, CPlayerWeaponData> weaponKeyValue in weapons)
				weaponsString += (int)weaponKeyValue.Key + ":" + weaponKeyValue.Value + ";";

			return weaponsString;
		}

		public string GetShopItemsString()
		{
			string shopItemsString = string.Empty;
			foreach (KeyValuePair<EShopItemID, CPlayerShopItemData> shopItemKeyValue in shopItems)
				shopItemsString += (int)shopItemKeyValue.Key + ":" + shopItemKeyValue.Value + ";";

			return shopItemsString;
		}

		public string GetHintGroupsCompleteString()
		{
			string hintGroupsString = string.Empty;
			foreach (bool item in hintGroupsComplete)
				hintGroupsString += item + ";";
			return hintGroupsString;
		}

		public string GetDay3BonusDataString()
		{
			string Day3BonusDataString = string.Empty;
			foreach (var item in day3BonusData)
				Day3BonusDataString += item + ";";
			return Day3BonusDataString;
		}

		public static object[] GetDay3BonusDataFromString(string pDay3BonusDataString)
		{
			object[] day3BonusData = new object[5];
			// The trailing ';' written by GetDay3BonusDataString yields an empty sixth piece,
			// which is ignored. Fewer than five pieces, or a piece that does not parse, throws.
			// For example, '2;1500;3;7;False;' gives {2, 1500, 3, 7, false}.
			var cutDay3BonusData = pDay3BonusDataString.Split(';');
			day3BonusData[0] = int.Parse(cutDay3BonusData[0]);
			day3BonusData[1] = int.Parse(cutDay3BonusData[1]);
			day3BonusData[2] = int.Parse(cutDay3BonusData[2]);
			day3BonusData[3] = int.Parse(cutDay3BonusData[3]);
			day3BonusData[4] = bool.Parse(cutDay3BonusData[4]);
			return day3BonusData;
		}
	}
}
