/*
 * Exercises the player's save file through the whole game. Each test boots with Boot from
 * CGameTestBase against a data folder. It then changes player data or writes save.dat itself, and
 * reads the result back through a fresh CSaveLoadController, ReloadDataGame or another boot.
 * WriteOlderSave lays out a save of an older version field by field, so the theory over versions
 * can check which values the conversion keeps and which come back as new-game defaults. Damaged
 * saves are caught in Unity's exception log, and a full disk is made by mounting a 256 KB tmpfs
 * over the data folder and filling it. The reset and level-cheat tests go through the options menu
 * and the level methods, then check what a new game or a restart holds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using SolvoTix;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZombieKiller.Player;

namespace ZombieKiller.Tests
{
	/// <summary>The player's progress: new game, save and load, older save formats, damaged saves, low disk space, reset, the level cheat.</summary>
	public class CSaveLoadTests : CGameTestBase
	{
		/// <summary>
		/// Serialized strings that WriteOlderSave puts into older saves and that the loaded data's
		/// strings are compared with; C_WEAPONS is matched only as the start of the weapons string,
		/// which may hold further entries after it.
		/// </summary>
		private const string C_WEAPONS = "2:True,3,4,2,5;5:True,2,1,1,1;";
		private const string C_SHOP_ITEMS = "2:3,12.5,0.25;3:1,0,0;";
		/// <summary>
		/// Ten hint flags with the first and third set: a new game has ten groups, and setting
		/// indexes 0 and 2 gives exactly this string, as the pause-save test checks.
		/// </summary>
		private const string C_HINTS = "True;False;True;False;False;False;False;False;False;False;";
		/// <summary>
		/// The string GetDay3BonusDataString writes for the array { 2, 1500, 7, 3, true }, each
		/// value followed by a semicolon.
		/// </summary>
		private const string C_DAY3_BONUS = "2;1500;7;3;True;";

		private string SavePath
		{
			// Directory.CreateDirectory does nothing when the folder exists and returns it either
			// way, so a test can write save.dat before the game has booted and made the folder.
			get { return Path.Combine(Directory.CreateDirectory(this.dataPath).FullName, "save.dat"); }
		}

		#region New game, save and load
		[Fact]
		public void SaveNewGameStartsFromConfigAndSavesIt()
		{
			// Non-default values are saved first, so the checks below show that SaveNewGame
			// replaces both the data in memory and the file, not just an empty folder.
			CZombieKiller tmpGame = this.Boot();
			tmpGame.GetPlayerData().coins = 9999;
			tmpGame.GetPlayerData().level = 12;
			tmpGame.GetPlayerData().weapons[EWeaponId.Pistol].unlocked = true;
			tmpGame.SaveGame();

			tmpGame.SaveNewGame();
			CPlayerData tmpData = tmpGame.GetPlayerData();

			Assert.Equal(CConfigGame.Instance.GetStartCoins(), (int)tmpData.coins);
			Assert.Equal(CConfigGame.Instance.GetStartGlory(), (int)tmpData.glory);
			Assert.Equal(0, (int)tmpData.level);
			Assert.Equal(tmpGame.configPlayerWeapon.Length, tmpData.weapons.Count);
			// Every weapon of a new game comes out as the same locked entry with the same levels.
			Assert.All(tmpData.weapons.Values, pWeapon => Assert.Equal("False,1,1,1,1", pWeapon.ToString()));
			Assert.Equal(tmpGame.configShopItems.Length, tmpData.shopItems.Count);
			Assert.All(tmpData.shopItems.Values, pItem => Assert.Equal(0, pItem.count));
			Assert.Equal(10, tmpData.hintGroupsComplete.Count);
			Assert.DoesNotContain(true, tmpData.hintGroupsComplete);
			// Either testing dimension is accepted, so the check holds whichever one the new game
			// assigns.
			Assert.Contains(tmpData.gameTestingDimension, new[] { EGameTestingDimension.GameA, EGameTestingDimension.GameB });
			Assert.Equal("0;0;0;0;False;", tmpData.GetDay3BonusDataString());

			// A separate controller reads save.dat from disk, which shows the new game was written
			// and not only set in memory.
			CPlayerData tmpSaved = new CSaveLoadController().LoadData();
			Assert.Equal(CConfigGame.Instance.GetStartCoins(), (int)tmpSaved.coins);
			Assert.Equal(0, (int)tmpSaved.level);
			Assert.Equal(tmpData.GetWeaponsString(), tmpSaved.GetWeaponsString());
		}

		[Fact]
		public void SaveOnPauseThenReloadBringsBackEveryField()
		{
			CZombieKiller tmpGame = this.Boot();
			CPlayerData tmpData = tmpGame.GetPlayerData();
			tmpData.level = 7;
			tmpData.coins = 4321;
			tmpData.glory = 55;
			tmpData.weapons[EWeaponId.Pistol] = new CPlayerWeaponData("True,3,4,2,5");
			tmpData.shopItems[EShopItemID.Grenade] = new CPlayerShopItemData("3,12.5,0.25");
			tmpData.hintGroupsComplete[0] = true;
			tmpData.hintGroupsComplete[2] = true;
			tmpData.userName = "Zed";
			tmpData.day3BonusData = new object[] { 2, 1500, 7, 3, true };
			tmpData.gameTestingDimension = EGameTestingDimension.GameB;
			// The strings are taken before the reload because ReloadDataGame puts a new
			// CPlayerData in place, as the NotSame check below confirms.
			string tmpWeapons = tmpData.GetWeaponsString();
			string tmpShopItems = tmpData.GetShopItemsString();

			// The values set above reach the file only through this pause; ReloadDataGame then
			// rebuilds the player data from that file.
			EngineHost.Pause(true);
			tmpGame.ReloadDataGame();

			CPlayerData tmpLoaded = tmpGame.GetPlayerData();
			Assert.NotSame(tmpData, tmpLoaded);
			Assert.Equal(7, (int)tmpLoaded.level);
			Assert.Equal(4321, (int)tmpLoaded.coins);
			Assert.Equal(55, (int)tmpLoaded.glory);
			Assert.Equal(tmpWeapons, tmpLoaded.GetWeaponsString());
			// levelDamage 3 and the grenade's 12.5 are the second fields of the weapon and
			// shop-item strings set above, so these checks show the strings were parsed back into
			// fields and not only kept as text.
			Assert.Equal(3, tmpLoaded.weapons[EWeaponId.Pistol].levelDamage);
			Assert.Equal(tmpShopItems, tmpLoaded.GetShopItemsString());
			Assert.Equal(12.5f, tmpLoaded.shopItems[EShopItemID.Grenade].initialTimeRemaining);
			Assert.Equal(C_HINTS, tmpLoaded.GetHintGroupsCompleteString());
			Assert.Equal("Zed", tmpLoaded.userName);
			Assert.Equal(C_DAY3_BONUS, tmpLoaded.GetDay3BonusDataString());
			Assert.Equal(EGameTestingDimension.GameB, tmpLoaded.gameTestingDimension);
		}
		#endregion

		#region Older saves
		/// <summary>
		/// Versions 2.6 and 2.7 share layout 1, so the expectations below depend on pFormat alone
		/// and not on the version string.
		/// </summary>
		[Theory]
		[InlineData("2.5", 0)]
		[InlineData("2.6", 1)]
		[InlineData("2.7", 1)]
		[InlineData("2.8", 2)]
		[InlineData("2.9", 3)]
		[InlineData("3.0", 4)]
		[InlineData("3.1", 5)]
		[InlineData("3.45", 6)]
		public void OlderSaveLoadsConvertedToTheLatestVersion(string pVersion, int pFormat)
		{
			this.WriteOlderSave(pVersion, pFormat);
			CHost.Prepare(this.dataPath);
			// PlayerPrefs are set before the boot so the conversion's changes to them show up:
			// Quality 0 must come out as 1 for formats up to 5, and Sensitivity 52.5 as 3.5 for
			// every format.
			PlayerPrefs.SetFloat("Sensitivity", 52.5f);
			PlayerPrefs.SetInt("Quality", 0);
			PlayerPrefs.Save();

			CPlayerData tmpData = this.Boot().GetPlayerData();

			Assert.Equal(7, (int)tmpData.level);
			Assert.Equal(4321, (int)tmpData.coins);
			Assert.Equal(C_WEAPONS, tmpData.GetWeaponsString().Substring(0, C_WEAPONS.Length));
			// Each field is kept from the format that first writes it and otherwise takes its
			// new-game value; pFormat 2, for example, keeps GameB and the three grenades but not
			// the hint flags or the glory of 55.
			Assert.Equal(pFormat >= 1 ? EGameTestingDimension.GameB : EGameTestingDimension.GameA, tmpData.gameTestingDimension);
			Assert.Equal(pFormat >= 2 ? 3 : 0, tmpData.shopItems[EShopItemID.Grenade].count);
			Assert.Equal(pFormat >= 3, tmpData.hintGroupsComplete[0]);
			// The converted save holds twelve hint groups whichever format it came from, two more
			// than a new game's ten.
			Assert.Equal(12, tmpData.hintGroupsComplete.Count);
			Assert.Equal(pFormat >= 4 ? 55 : 0, (int)tmpData.glory);
			// No older layout writes day-3 bonus data, so it loads as the empty default in every
			// case.
			Assert.Equal("0;0;0;0;False;", tmpData.GetDay3BonusDataString());
			Assert.Equal(pFormat <= 5 ? 1 : 0, PlayerPrefs.GetInt("Quality", 0));
			Assert.Equal(3.5f, PlayerPrefs.GetFloat("Sensitivity", 0f), 3);
		}

		[Fact]
		public void SaveOfVersion1StartsANewGame()
		{
			// A version 1.0 file with only the first four values; the boot below does not convert
			// it but starts a new game.
			using (BinaryWriter tmpWriter = new BinaryWriter(File.Create(this.SavePath)))
			{
				tmpWriter.Write("1.0");
				tmpWriter.Write(7);
				tmpWriter.Write(4321);
				tmpWriter.Write(C_WEAPONS);
			}

			this.Boot();
			CPlayerData tmpData = CSingleton<CZombieKiller>.Instance.GetPlayerData();

			Assert.Equal(0, (int)tmpData.level);
			Assert.Equal(CConfigGame.Instance.GetStartCoins(), (int)tmpData.coins);
			Assert.False(tmpData.weapons[EWeaponId.Pistol].unlocked);
			// BinaryReader.ReadString reads back the length-prefixed string the save begins with,
			// so this checks that the boot rewrote save.dat under the current saveVersion.
			Assert.Equal(CPlayerData.saveVersion, new BinaryReader(new MemoryStream(File.ReadAllBytes(this.SavePath))).ReadString());
		}
		#endregion

		#region Damaged saves
		/// <summary>
		/// An empty file and two byte sequences that the loader has to reject.
		/// </summary>
		[Theory]
		[InlineData(new byte[0])]
		[InlineData(new byte[] { 3, (byte)'9', (byte)'.', (byte)'9', 1, 2, 3, 4 })]
		[InlineData(new byte[] { 4, (byte)'3', (byte)'.', (byte)'4', (byte)'7', 8, (byte)'n', (byte)'o', (byte)'t', (byte)'b', (byte)'a', (byte)'s', (byte)'e', (byte)'!' })]
		public void DamagedSaveMakesInitThrowAndKeepsTheFile(byte[] pContent)
		{
			File.WriteAllBytes(this.SavePath, pContent);
			List<string> tmpExceptions = new List<string>();
			// Only entries of type Exception are collected; Boot returns normally here, so the
			// init exception is seen only in the log.
			Application.LogCallback tmpHandler = (pText, pStack, pType) => { if (pType == LogType.Exception) tmpExceptions.Add(pText); };
			Application.logMessageReceived += tmpHandler;
			try
			{
				this.Boot();
			}
			finally
			{
				// The handler is removed in finally so later tests do not add to this list, even
				// when Boot fails.
				Application.logMessageReceived -= tmpHandler;
			}

			// Unity logs an exception as its type name, a colon and the message, so the prefix
			// picks out a CExceptionSaveLoad.
			Assert.Contains(tmpExceptions, pText => pText.StartsWith(nameof(CExceptionSaveLoad) + ":"));
			// The damaged file must still hold the same bytes: a failed load does not overwrite it
			// with a new game.
			Assert.Equal(pContent, File.ReadAllBytes(this.SavePath));
		}
		#endregion

		#region Low disk space
		[Fact]
		public void SaveOnAFullDiskReturnsTheLowSpaceText()
		{
			Directory.CreateDirectory(this.dataPath);
			// A 256 KB tmpfs over the data folder gives a disk small enough to fill; mount needs
			// the rights to run, and Run fails the test on a non-zero exit.
			Run("mount", "-t tmpfs -o size=256k tmpfs " + this.dataPath);
			try
			{
				CZombieKiller tmpGame = this.Boot();
				CSaveLoadController tmpController = new CSaveLoadController();
				string tmpText;
				// With space left the save succeeds and leaves the text empty.
				Assert.True(tmpController.SaveData(tmpGame.GetPlayerData(), out tmpText));
				Assert.Equal(string.Empty, tmpText);

				long tmpFree = new DriveInfo(this.dataPath).AvailableFreeSpace;
				// A filler file of exactly the free bytes leaves no room for the next save.
				File.WriteAllBytes(Path.Combine(this.dataPath, "filler"), new byte[tmpFree]);

				// On the full disk SaveData still returns true; the failure shows only in the
				// text, which starts with the translated low-space message.
				Assert.True(tmpController.SaveData(tmpGame.GetPlayerData(), out tmpText));
				Assert.StartsWith(CSingleton<CTranslation>.Instance.GetText("Save.LowSpace"), tmpText);
			}
			finally
			{
				// Unmounting in finally frees the folder even when an assertion above fails.
				Run("umount", this.dataPath);
			}
		}

		/// <summary>
		/// Runs a command, waits for it to end and fails the test with the command line and its
		/// error output when the exit code is not zero.
		/// </summary>
		private static void Run(string pFile, string pArguments)
		{
			// Standard error is redirected so its text can go into the failure message.
			using (Process tmpProcess = Process.Start(new ProcessStartInfo(pFile, pArguments) { RedirectStandardError = true }))
			{
				tmpProcess.WaitForExit();
				Assert.True(tmpProcess.ExitCode == 0, pFile + " " + pArguments + ": " + tmpProcess.StandardError.ReadToEnd());
			}
		}
		#endregion

		#region Reset
		[Fact]
		public void ResetButtonDeletesTheProgressAndReloadsANewGameInTheTutorial()
		{
			CZombieKiller tmpGame = this.Boot();
			tmpGame.GetPlayerData().coins = 4321;
			tmpGame.GetPlayerData().level = 7;
			// Progress is saved and then moved on by LevelIncrement, so the reset has both the
			// file and the later state to clear.
			tmpGame.SaveGame();
			tmpGame.LevelIncrement();

			// The menus are built under an inactive root, so the components' Awake and OnEnable
			// wait for the SetActive below, by which time their private fields are set.
			GameObject tmpMenus = new GameObject("Menus");
			tmpMenus.SetActive(false);
			CMenuManagerZK tmpManager = tmpMenus.AddComponent<CMenuManagerZK>();
			CUIOptions tmpOptions = this.Child(tmpMenus, "Options").AddComponent<CUIOptions>();
			// CHost.SetField writes serialized private fields that a scene would hold, here the
			// menus' ids.
			CHost.SetField(tmpOptions, "id", EGameMenuId.Options);
			CMenuConfirmDialogZK tmpDialog = this.Child(tmpMenus, "StandardPopup").AddComponent<CMenuConfirmDialogZK>();
			CHost.SetField(tmpDialog, "id", EGameMenuId.StandardPopup);
			CHost.SetField(tmpDialog, "confirmDialogContent", this.Child(tmpDialog.gameObject, "Confirm").AddComponent<Text>());
			CHost.SetField(tmpDialog, "infoDialogContent", this.Child(tmpDialog.gameObject, "Info").AddComponent<Text>());
			GameObject tmpOk = this.Child(tmpDialog.gameObject, "Ok");
			tmpOk.AddComponent<Button>();
			CHost.SetField(tmpDialog, "okButton", tmpOk);
			CHost.SetField(tmpManager, "menus", new CMenuBase[] { tmpOptions, tmpDialog });
			tmpMenus.SetActive(true);
			tmpManager.Init();
			tmpManager.OpenMenu((int)EGameMenuId.Options);
			// A few frames let the options menu open before its Reset button is pressed.
			EngineHost.Run(3);

			tmpOptions.button_Reset();
			EngineHost.Run(3);
			List<string> tmpScenes = ScenesLoaded();
			// onClick.Invoke runs the OK button's listeners directly, confirming the reset without
			// going through a pointer click.
			tmpOk.GetComponent<Button>().onClick.Invoke();
			EngineHost.Run(3);
			CZombieKiller tmpReloaded = CSingleton<CZombieKiller>.Instance;

			// The reload builds a new CZombieKiller singleton, so the old reference must differ
			// from it.
			Assert.NotSame(tmpGame, tmpReloaded);
			Assert.Equal(new[] { CConfigGame.Instance.loadingSceneName, CConfigGame.Instance.mainGameSceneName }, tmpScenes);
			Assert.Equal(EGameModeType.TutorialGameMode, tmpReloaded.gameModeType);
			Assert.Equal(CConfigGame.Instance.GetStartCoins(), (int)tmpReloaded.GetPlayerData().coins);
			Assert.Equal(0, (int)tmpReloaded.GetPlayerData().level);
			// After the reset the map level is 0, its PlayerPrefs key is gone, and the file on
			// disk holds a new game's coins.
			Assert.Equal(0, tmpReloaded.GetPlayerData().GetMapLevel());
			Assert.False(PlayerPrefs.HasKey(CPlayerPrefsInfo.C_PLAYER_MAP_LEVEL));
			Assert.Equal(CConfigGame.Instance.GetStartCoins(), (int)new CSaveLoadController().LoadData().coins);
		}

		/// <summary>
		/// Makes a named child of pParent; passing false keeps the child's local position, rotation
		/// and scale instead of its world ones.
		/// </summary>
		private GameObject Child(GameObject pParent, string pName)
		{
			GameObject tmpChild = new GameObject(pName);
			tmpChild.transform.SetParent(pParent.transform, false);
			return tmpChild;
		}
		#endregion

		#region Level cheat and day
		[Fact]
		public void LevelCheatMovesTheDayAndTheMapDayTogether()
		{
			CZombieKiller tmpGame = this.Boot();
			CPlayerData tmpData = tmpGame.GetPlayerData();

			// From a new game two increments reach day 3, so the day starts at 1 and moves with
			// each increment, and the map day follows it.
			tmpGame.LevelIncrement();
			tmpGame.LevelIncrement();
			Assert.Equal(3, tmpData.GetDay());
			Assert.Equal(3, tmpData.GetMapDay());
			Assert.True(tmpData.CanLevelIncrement());

			tmpGame.LevelDecrement();
			Assert.Equal(2, tmpData.GetDay());
			Assert.Equal(2, tmpData.GetMapDay());

			// Nothing in this test saves directly, so the day 2 found after quitting and booting
			// again comes from what the cheat or the quit stored.
			EngineHost.Quit();
			tmpData = this.Boot().GetPlayerData();
			Assert.Equal(2, tmpData.GetDay());
			Assert.Equal(2, tmpData.GetMapDay());
		}
		#endregion

		#region Save files
		/// <summary>A save as the game wrote it in an older version: pFormat is the layout's place in the list of formats.</summary>
		private void WriteOlderSave(string pVersion, int pFormat)
		{
			// Formats 5 and 6 store each value as an RC4-encrypted string under the convertor's
			// key; earlier formats write plain values.
			bool tmpEncrypted = pFormat >= 5;
			using (BinaryWriter tmpWriter = new BinaryWriter(File.Create(this.SavePath)))
			{
				// Integers go in as four raw bytes when plain, and as the encrypted text of their
				// decimal digits when encrypted.
				Action<int> tmpInt = pValue =>
				{
					if (tmpEncrypted) tmpWriter.Write(CEncryptionRC4.Encrypt(pValue.ToString(), CSaveVersionConvertor.CRYPT_KEY));
					else tmpWriter.Write(pValue);
				};
				Action<string> tmpString = pValue => tmpWriter.Write(tmpEncrypted ? CEncryptionRC4.Encrypt(pValue, CSaveVersionConvertor.CRYPT_KEY) : pValue);

				// The version string is written unencrypted in every format.
				tmpWriter.Write(pVersion);
				tmpInt(7);
				tmpInt(4321);
				tmpString(C_WEAPONS);
				// Each later format adds one field after the weapons: 1 the testing dimension, 2
				// the shop items, 3 the hints, 4 the glory and 6 the user name, while 5 adds none
				// and only turns on encryption; pFormat 3 writes version, 7, 4321, weapons, GameB,
				// shop items and hints.
				if (pFormat >= 1) tmpInt((int)EGameTestingDimension.GameB);
				if (pFormat >= 2) tmpString(C_SHOP_ITEMS);
				if (pFormat >= 3) tmpString(C_HINTS);
				if (pFormat >= 4) tmpInt(55);
				if (pFormat >= 6) tmpString("Zed");
			}
		}
		#endregion
	}
}
