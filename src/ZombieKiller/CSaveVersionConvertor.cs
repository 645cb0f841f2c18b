/*
 * Turns a binary save of any known version into an array of field strings, upgrades that array
 * step by step to the newest layout and builds a CPlayerData from it. GetStringForm reads the raw
 * fields according to the stored version. ConvertToLatestVersionStringForm then repeatedly applies
 * GetIncreasedStringForm, which moves the array forward one version per call, and
 * GetPlayerDataFromStringForm parses the final array by fixed index. Index 0 holds the version
 * string; later indices are level, coins, weapons, gameTestingDimension, shop items, hints, glory,
 * user name and day-3 bonus data. Some upgrade steps also reset game data, write PlayerPrefs or
 * read from the live CZombieKiller player data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public class CSaveVersionConvertor
    {
        #region Static fields

        /// <summary>
        /// Key passed to CEncryptionRC4.Decrypt for every field of saves at version 3.1 and later.
        /// </summary>
        public const string CRYPT_KEY = "ZK_cryptoKey_3.1";

        /// <summary>
        /// Ordered list of versions. The position of the stored version decides where the upgrade
        /// loop in ConvertToLatestVersionStringForm starts, and its length of nine decides where it
        /// stops. A version missing from the list, such as 3.1, starts at index 0.
        /// </summary>
        private static List<string> versionChanges = new List<string>
        {
            "1.0",
            "2.5",
            "2.6",
            "2.7",
            "2.8",
            "2.9",
            "3.0",
            "3.45",
            "3.47"
        };

        #endregion

        #region Public methods

        /// <summary>
        /// The reader is rewound so the version can be read regardless of its current position; it
        /// is closed here once the raw fields are read, before any upgrade runs.
        /// </summary>
        public static string[] ConvertToLatestVersionStringForm(BinaryReader br)
        {
            br.BaseStream.Seek(0, SeekOrigin.Begin);
            string readVersion = br.ReadString();

            //find index of version after which data is saved
            int startFromVersion = 0;
            for (int i = 0; i < versionChanges.Count; i++)
            {
                if (readVersion == versionChanges[i])
                {
                    startFromVersion = i;
                    break;
                }
            }

            string[] stringForm = GetStringForm(br);
            // GetStringForm returns only the version element for versions it has no layout for, so
            // a length of one means an unknown format.
            if (stringForm.Length <= 1)
            {
                throw new CExceptionSaveLoad("Failed to GetStringForm of version " + readVersion);
            }

            br.Close();

            // Runs one GetIncreasedStringForm call per remaining list entry. Example: a 2.9 save
            // sits at index 5, so four calls run: 2.9 to 3.0, 3.0 to 3.1, 3.1 to 3.45 and 3.45 to
            // 3.47. A 1.0 save gets nine calls, one per step. Extra calls on an array already at
            // 3.47 change nothing, because the switch has no case for it.
            for (int i = startFromVersion; i < versionChanges.Count; i++)
            {
                try
                {
                    stringForm = GetIncreasedStringForm(stringForm);
                }
                catch (Exception e)
                {
                    // stringForm[0] here is the last version reached, which shows the step that
                    // failed.
                    throw new CExceptionSaveLoad("Failed to GetIncreasedStringForm of version " + stringForm[0], e);

                }
            }

            return stringForm;
        }

        /// <summary>
        /// Reads the version from the reader's current position without rewinding and returns true
        /// when it matches any entry in versionChanges; the reader is left just past the version
        /// string.
        /// </summary>
        public static bool NeedsConversion(BinaryReader br)
        {
            string readVersion = br.ReadString();
            for (int i = 0; i < versionChanges.Count; i++)
            {
                if (readVersion == versionChanges[i])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Parses fields by fixed index. A version other than CPlayerData.saveVersion is only
        /// logged, and parsing continues. int.Parse throws on non-numeric text, and each length
        /// guard's else branch throws CExceptionSaveLoad through LogSaveStringLengthError.
        /// </summary>
        public static CPlayerData GetPlayerDataFromStringForm(string[] pStringForm)
        {
            string currentVersion = pStringForm[0];
            if (currentVersion != CPlayerData.saveVersion)
            {
                Debug.LogError("Cant read this version! " + currentVersion);
                Debug.Log("Need version: " + CPlayerData.saveVersion);
            }

            CPlayerData pd = new CPlayerData();

            pd.level = int.Parse(pStringForm[1]);
            pd.coins = int.Parse(pStringForm[2]);

            if(pStringForm.Length >= 3)
            {
                string weaponString = pStringForm[3];
                // Weapons, shop items and hints are decoded by the data managers on the
                // CZombieKiller singleton, so it must exist before loading.
                pd.weapons = CSingleton<CZombieKiller>.Instance.WeaponDataManager.GetWeaponsFromString(weaponString);
            }
            else
            {
                LogSaveStringLengthError(currentVersion, pStringForm);
            }

            if (pStringForm.Length >= 4)
            {
                // The stored integer is cast straight to the enum with no range check.
                pd.gameTestingDimension = (EGameTestingDimension)int.Parse(pStringForm[4]);
            }
            else
            {
                LogSaveStringLengthError(currentVersion, pStringForm);
            }

            if (pStringForm.Length >= 5)
            {
                string shopItemsString = pStringForm[5];
                pd.shopItems = CSingleton<CZombieKiller>.Instance.ShopItemDataManager.GetShopItemsFromString(shopItemsString);
            }
			else
            {
                LogSaveStringLengthError(currentVersion, pStringForm);
            }

            if (pStringForm.Length >= 6)
            {
                string hintsString = pStringForm[6];
                pd.hintGroupsComplete = CSingleton<CZombieKiller>.Instance.HintDataManager.GetHintGroupsFromString(hintsString);
            }
            else
            {
                LogSaveStringLengthError(currentVersion, pStringForm);
            }

            if (pStringForm.Length >= 7)
            {
                pd.glory = int.Parse(pStringForm[7]);
            }
            else
            {
                LogSaveStringLengthError(currentVersion, pStringForm);
            }

            if (pStringForm.Length >= 8)
            {
                // An empty stored name becomes null, which matches the empty string the 3.1 to
                // 3.45 step writes.
                pd.userName = string.IsNullOrEmpty(pStringForm[8]) ? null : pStringForm[8];
            }
            else
            {
                LogSaveStringLengthError(currentVersion, pStringForm);
            }

            if (pStringForm.Length >= 9)
            {
                pd.day3BonusData = CPlayerData.GetDay3BonusDataFromString(pStringForm[9]);
            }
            else
            {
                LogSaveStringLengthError(currentVersion, pStringForm);
            }

            

            return pd;
        }

        /// <summary>
        /// Logs the actual array length and then throws, so it never returns normally.
        /// </summary>
        private static void LogSaveStringLengthError(string pCurrentVersion, string[] pStringForm)
        {
            Debug.LogError("version: " + pCurrentVersion + " pStringForm.Length = " + pStringForm.Length +
                           " are you testing conversion?");
            throw new CExceptionSaveLoad("Failed to GetPlayerDataFromStringForm of version " + pCurrentVersion);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Moves the array forward exactly one version according to stringForm[0] and returns it.
        /// Array.Resize can replace the array, which is why callers must use the returned
        /// reference. New fields are filled with defaults or from the live player data.
        /// </summary>
        private static string[] GetIncreasedStringForm(string[] stringForm)
        {
            switch (stringForm[0])
            {
                case "1.0":
                    // The 1.0 fields are not carried over: all game data is reset and the fields
                    // are refilled from the fresh player data, with level forced to 0.
                    CSaveLoadController.ResetGameData();

                    stringForm[0] = "2.5";
                    stringForm[1] = "0"; //level
                    stringForm[2] = "" + CSingleton<CZombieKiller>.Instance.GetPlayerData().coins;
                    stringForm[3] = CSingleton<CZombieKiller>.Instance.GetPlayerData().GetWeaponsString();

                    break;

                case "2.5":
                    Debug.Log("conversion from 2.5 to 2.6");

                    // Adds gameTestingDimension with the default value 1.
                    Array.Resize(ref stringForm, 5);
                    stringForm[0] = "2.6";
                    stringForm[4] = "1";
                    break;

                case "2.6":
                    Debug.Log("conversion from 2.6 to 2.7");

                    // The steps 2.6 to 2.7 and 3.0 to 3.1 only relabel the version; the field
                    // layout stays the same.
                    stringForm[0] = "2.7";
                    break;

                case "2.7":
                    Debug.Log("conversion from 2.7 to 2.8");

                    Array.Resize(ref stringForm, 6);
                    stringForm[0] = "2.8";
                    // Shop items are taken from the current player data, not from the file.
                    stringForm[5] = CSingleton<CZombieKiller>.Instance.GetPlayerData().GetShopItemsString();
                    break;

                case "2.8":
                    Debug.Log("conversion from 2.8 to 2.9");

                    Array.Resize(ref stringForm, 7);
                    stringForm[0] = "2.9";

                    // Hint data is reset before the hint string is read back from the player data.
                    CSingleton<CZombieKiller>.Instance.HintDataManager.ResetData();
                    stringForm[6] = CSingleton<CZombieKiller>.Instance.GetPlayerData().GetHintGroupsCompleteString();
                    break;

                case "2.9":
                    Debug.Log("conversion from 2.9 to 3.0");

                    Array.Resize(ref stringForm, 8);
                    stringForm[0] = "3.0";

                    stringForm[7] = "" + CSingleton<CZombieKiller>.Instance.GetPlayerData().glory;

                    break;

                case "3.0":
                    Debug.Log("conversion from 3.0 to 3.1");

                    stringForm[0] = "3.1";
                    break;

                case "3.1":
                    Debug.Log("conversion from 3.1 to 3.45");

                    Array.Resize(ref stringForm, 9);
                    stringForm[0] = "3.45";

                    // A stored quality of 0, or no stored quality since the default is 0, is
                    // raised to 1 and saved at once.
                    if (CPlayerPrefsX.GetInt(CPlayerPrefsInfo.C_QUALITY, 0) == 0)
                    {
                        Debug.Log("Changing quality from LOW to MEDIUM.");
                        CPlayerPrefsX.SetInt(CPlayerPrefsInfo.C_QUALITY, 1);
                        CPlayerPrefsX.Save();
                    }

                    // userName starts empty; GetPlayerDataFromStringForm turns that into null.
                    stringForm[8] = "";

                    break;

                case "3.45":
                    Debug.Log("conversion from 3.45 to 3.47");

                    Array.Resize(ref stringForm, 10);
                    stringForm[0] = "3.47";

                    
                    // Appends two false flags to the hints string; concatenating a bool gives
                    // "False", so the added text is "False;False;".
                    stringForm[6] += "" + false + ";" + false + ";";
                    // The default day-3 bonus data is four zeros followed by a false flag.
                    stringForm[9] = "0;0;0;0;false;";

                    Debug.Log("Converting sensitivity.");
                    float xMinSensitivity = 5f;
                    float xMaxSensitivity = 100f;

                    float yMinSensitivity = 1f;
                    float yMaxSensitivity = 6f;

                    float defaultSensitivity = CPlayerPrefsX.GetFloat(CPlayerPrefsInfo.C_SENSITIVITY, 3.5f);
                    float oldSensY = defaultSensitivity;
                    // Linear remap from the old 5..100 range to 1..6. For example, 5 becomes 1,
                    // 52.5 becomes 47.5 * 5 / 95 + 1 = 3.5, and 100 becomes 6. Values outside the
                    // old range land outside 1..6; the 3.5 fallback gives about 0.92.
                    float newSensitivity = (oldSensY - xMinSensitivity) * (yMaxSensitivity - yMinSensitivity) / (xMaxSensitivity - xMinSensitivity) + yMinSensitivity;

                    CPlayerPrefsX.SetFloat(CPlayerPrefsInfo.C_SENSITIVITY, newSensitivity);
                    CPlayerPrefsX.Save();

                    break;
            }

            return stringForm;
        }

        /// <summary>
        /// Cache built on first use that maps each version to its stored field layout; versions
        /// that share a number are laid out identically.
        /// </summary>
        private static Dictionary<string, int> dataFormat;
        private static string[] GetStringForm(BinaryReader br)
        {
            // Rewinds and rereads the version, so the fields that follow are read from the right
            // offset.
            br.BaseStream.Seek(0, SeekOrigin.Begin);
            string version = br.ReadString();
            string[] stringForm = new[] { version };

            if (dataFormat == null)
            {
                dataFormat = new Dictionary<string, int>(10)
                {
                    {"1.0", 0},
                    {"2.5", 0},
                    {"2.6", 1},
                    {"2.7", 1},
                    {"2.8", 2},
                    {"2.9", 3},
                    {"3.0", 4},
                    {"3.1", 5},
                    {"3.45", 6},
                    {"3.47", 7}
                };
            }

            int index;
            // Unknown versions skip reading and leave a one-element array, which
            // ConvertToLatestVersionStringForm rejects.
            if (dataFormat.TryGetValue(version, out index))
            {
                switch (index)
                {
                    // Versions up to 3.0 store numbers with ReadInt32 and text with ReadString;
                    // the numbers are turned into strings here so every version shares one
                    // representation.
                    case 0: //1.0 and 2.5
                        Array.Resize(ref stringForm, 4);
                        stringForm[1] = br.ReadInt32().ToString(); //level
                        stringForm[2] = br.ReadInt32().ToString(); //coins
                        stringForm[3] = br.ReadString(); //weapons
                        break;
                    case 1: //2.6; 2.7
                        Array.Resize(ref stringForm, 5);
                        stringForm[1] = br.ReadInt32().ToString(); //level
                        stringForm[2] = br.ReadInt32().ToString(); //coins
                        stringForm[3] = br.ReadString(); //weapons
                        stringForm[4] = br.ReadInt32().ToString(); //gameTestingDimension
                        break;

                    case 2: //2.8
                        Array.Resize(ref stringForm, 6);
                        stringForm[1] = br.ReadInt32().ToString(); //level
                        stringForm[2] = br.ReadInt32().ToString(); //coins
                        stringForm[3] = br.ReadString(); //weapons
                        stringForm[4] = br.ReadInt32().ToString(); //gameTestingDimension
                        stringForm[5] = br.ReadString(); //shopItems
                        break;

                    case 3: //2.9
                        Array.Resize(ref stringForm, 7);
                        stringForm[1] = br.ReadInt32().ToString(); //level
                        stringForm[2] = br.ReadInt32().ToString(); //coins
                        stringForm[3] = br.ReadString(); //weapons
                        stringForm[4] = br.ReadInt32().ToString(); //gameTestingDimension
                        stringForm[5] = br.ReadString(); //shopItems
                        stringForm[6] = br.ReadString(); //hints
                        break;

                    case 4: //3.0
                        Array.Resize(ref stringForm, 8);
                        stringForm[1] = br.ReadInt32().ToString(); //level
                        stringForm[2] = br.ReadInt32().ToString(); //coins
                        stringForm[3] = br.ReadString(); //weapons
                        stringForm[4] = br.ReadInt32().ToString(); //gameTestingDimension
                        stringForm[5] = br.ReadString(); //shopItems
                        stringForm[6] = br.ReadString(); //hints
                        stringForm[7] = br.ReadInt32().ToString(); //glory
                        break;

                    // From 3.1 on, every field, numbers included, is stored as an encrypted string
                    // and decrypted with CRYPT_KEY; the field count matches 3.0.
                    case 5: //3.1
                        Array.Resize(ref stringForm, 8);
                        stringForm[1] = CEncryptionRC4.Decrypt(br.ReadString(), CRYPT_KEY); //level
                        stringForm[2] = CEncryptionRC4.Decrypt(br.ReadString(), CRYPT_KEY); //coins
                        stringForm[3] = CEncryptionRC4.Decrypt(br.ReadString(), CRYPT_KEY); //weapons
                        stringForm[4] = CEncryptionRC4.Decrypt(br.ReadString(), CRYPT_KEY); //gameTestingDimension
                        stringForm[5] = CEncryptionRC4.Decrypt(br.ReadString(), CRYPT_KEY); //shopItems
                        stringForm[6] = CEncryptionRC4.Decrypt(br.ReadString(), CRYPT_KEY); //hints
                        stringForm[7] = CEncryptionRC4.Decrypt(br.ReadString(), CRYPT_KEY); //glory
                        break;

                    case 6: //3.45
                        Array.Resize(ref stringForm, 9);
                        stringForm[1] = CEncryptionRC4.Decrypt(br.ReadString(), CRYPT_KEY); //level
                        stringForm[2] = CEncryptionRC4.Decrypt(br.ReadString(), CRYPT_KEY); //coins
                        stringForm[3] = CEncryptionRC4.Decrypt(br.ReadString(), CRYPT_KEY); //weapons
                        stringForm[4] = CEncryptionRC4.Decrypt(br.ReadString(), CRYPT_KEY); //gameTestingDimension
                        stringForm[5] = CEncryptionRC4.Decrypt(br.ReadString(), CRYPT_KEY); //shopItems
                        stringForm[6] = CEncryptionRC4.Decrypt(br.ReadString(), CRYPT_KEY); //hints
                        stringForm[7] = CEncryptionRC4.Decrypt(br.ReadString(), CRYPT_KEY); //glory
                        stringForm[8] = CEncryptionRC4.Decrypt(br.ReadString(), CRYPT_KEY); //userName
                        break;

                    // 3.47, the last entry in versionChanges, adds day3BonusData at index 9.
                    case 7: //3.47
                        Array.Resize(ref stringForm, 10);
                        stringForm[1] = CEncryptionRC4.Decrypt(br.ReadString(), CRYPT_KEY); //level
                        stringForm[2] = CEncryptionRC4.Decrypt(br.ReadString(), CRYPT_KEY); //coins
                        stringForm[3] = CEncryptionRC4.Decrypt(br.ReadString(), CRYPT_KEY); //weapons
                        stringForm[4] = CEncryptionRC4.Decrypt(br.ReadString(), CRYPT_KEY); //gameTestingDimension
                        stringForm[5] = CEncryptionRC4.Decrypt(br.ReadString(), CRYPT_KEY); //shopItems
                        stringForm[6] = CEncryptionRC4.Decrypt(br.ReadString(), CRYPT_KEY); //hints
                        stringForm[7] = CEncryptionRC4.Decrypt(br.ReadString(), CRYPT_KEY); //glory
                        stringForm[8] = CEncryptionRC4.Decrypt(br.ReadString(), CRYPT_KEY); //userName
                        stringForm[9] = CEncryptionRC4.Decrypt(br.ReadString(), CRYPT_KEY); //day3BonusData
                        break;
                }
            }
            else
            {
                Debug.LogError("Version " + version  + " does not have string representation defined!");
            }

            return stringForm;
        }
        #endregion

    }
}
