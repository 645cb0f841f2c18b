/*
 * Shop tests boot the game, build the main menu with BuildMenu through OpenMenu and press its
 * buttons with Click, which goes through a button's active and interactable check. They then read
 * coins and counts both in memory and after Reboot, which quits the engine and boots it again from
 * what was saved. Timed prices and the free gift are moved on by SpendInBackground, which pushes
 * the saved start of each named event back by the given seconds between a pause and a resume.
 * SetDay raises the player's level until the wanted day is reached, and Unlock opens a gun in
 * memory only.
 */
using System.Collections.Generic;
using SolvoTix;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZombieKiller.Player;
using static ZombieKiller.Tests.CTestScenes;

namespace ZombieKiller.Tests
{
	/// <summary>Guns and shop of the main menu: buying and upgrading guns, choosing guns, consumables, the free gift and the coin bank.</summary>
	public class CShopTests : CGameTestBase
	{
		#region Scene
		/// <summary>
		/// Read through the singleton each time, since Reboot replaces the instance and a stored
		/// reference would point at the old game.
		/// </summary>
		private static CZombieKiller Game
		{
			get { return CSingleton<CZombieKiller>.Instance; }
		}
		#endregion

		/// <summary>The menu after its first frame. The stand-in's events keep no persistent calls, so the buttons of the
		/// shop items that the shop instantiated get here the calls that the item prefab holds.</summary>
		private static CMainMenuScene OpenMenu()
		{
			CMainMenuScene tmpScene = BuildMenu();
			// One frame lets the menu start, so the shop's items exist before the loop below.
			EngineHost.Step();
			// Inactive items are included, so items that are hidden at this point get the
			// listeners too.
			foreach (CShopItem tmpItem in tmpScene.shop.GetComponentsInChildren<CShopItem>(true))
			{
				tmpItem.buyButton.onClick.AddListener(tmpItem.button_BuyItem);
				tmpItem.giftButton.GetComponent<Button>().onClick.AddListener(tmpItem.giftButton.button_OnButtonClick);
			}
			return tmpScene;
		}

		/// <summary>The application goes to the background and comes back pSeconds later (by the saved event starts).</summary>
		private static void SpendInBackground(int[] pEventIds, long pSeconds)
		{
			// The starts are moved between pause and resume, as if the time had passed while the
			// application was away.
			EngineHost.Pause(true);
			foreach (int tmpId in pEventIds)
			{
				// The key is "MainMenu" plus the event id; "MainMenu" is the id BuildMenu gives
				// the menu's event controller.
				string tmpKey = "MainMenu" + tmpId;
				// Subtracting moves the start earlier: pSeconds 5 makes a timer that began now
				// look as if it began five seconds ago.
				CPlayerPrefsX.SetLong(tmpKey, CPlayerPrefsX.GetLong(tmpKey) - pSeconds);
			}
			EngineHost.Pause(false);
		}

		private void Reboot()
		{
			EngineHost.Quit();
			this.Boot();
		}

		/// <summary>
		/// Raises the level through the player data until GetDay reaches pDay; a day already
		/// reached leaves the level as it is.
		/// </summary>
		private static void SetDay(int pDay)
		{
			while (Game.GetPlayerData().GetDay() < pDay)
			{
				Game.GetPlayerData().LevelIncrement();
			}
		}

		/// <summary>
		/// The unlock is set in memory only; nothing here saves it.
		/// </summary>
		private static void Unlock(EWeaponId pWeapon)
		{
			Game.weaponDataManager.GetPlayerWeaponData(pWeapon).unlocked = true;
		}

		/// <summary>
		/// Searches active items only, skips the gift entry, which can carry the same item id, and
		/// returns null when the shop shows no such item.
		/// </summary>
		private static CShopItem ShopItem(CMainMenuScene pScene, EShopItemID pItem)
		{
			foreach (CShopItem tmpItem in pScene.shop.GetComponentsInChildren<CShopItem>())
			{
				if (!tmpItem.isGift && tmpItem.itemId == pItem)
				{
					return tmpItem;
				}
			}
			return null;
		}

		/// <summary>
		/// The gift entry is looked up by EShopItemID.None with the gift flag set; its itemId then
		/// names the item the gift gives.
		/// </summary>
		private static CShopItem GiftItem(CMainMenuScene pScene)
		{
			return pScene.shop.GetShopItemFromList(pScene.shop.GetItemIndex(EShopItemID.None, true));
		}

		private static int Count(EShopItemID pItem)
		{
			return Game.GetPlayerData().shopItems[pItem].count;
		}

		#region Buy a gun
		[Fact]
		public void BuyingAGunSpendsItsConfigPriceAndUnlocksItForGood()
		{
			this.Boot();
			CMainMenuScene tmpScene = OpenMenu();
			// The price is read from the revolver's config, so the check follows whatever the
			// config sets.
			int tmpPrice = ((CConfigPlayerWeaponShooter)Game.weaponDataManager.configPlayerWeaponDic[EWeaponId.Revolver]).costFullGun;

			// A new game has the Revolver selected, so the buy button buys it.
			Click(tmpScene.buyGunButton);

			Assert.Equal(CConfigGame.Instance.GetStartCoins() - tmpPrice, (int)Game.GetCoins());
			Assert.True(Game.weaponDataManager.GetPlayerWeaponData(EWeaponId.Revolver).unlocked);
			this.Reboot();
			Assert.Equal(CConfigGame.Instance.GetStartCoins() - tmpPrice, (int)Game.GetCoins());
			Assert.True(Game.weaponDataManager.GetPlayerWeaponData(EWeaponId.Revolver).unlocked);
		}

		[Fact]
		public void AGunCanBeBoughtOnlyOnceTheGunBeforeItIsUnlocked()
		{
			this.Boot();
			Game.GetPlayerData().coins = 5000;
			// Actualgun 1 is the Pistol, the second entry of the gun list.
			Game.settings.Actualgun = 1;
			CMainMenuScene tmpScene = OpenMenu();

			// The pistol cannot be bought while the revolver before it is locked, so coins and
			// unlock stay as they were.
			Click(tmpScene.buyGunButton);
			Assert.Equal(5000, (int)Game.GetCoins());
			Assert.False(Game.weaponDataManager.GetPlayerWeaponData(EWeaponId.Pistol).unlocked);

			// From the pistol, next goes back to the revolver, as the chosen-gun test also shows;
			// a second of frames lets each gun change finish before the buy.
			tmpScene.gunMenu.button_SetNextGun();
			Wait(1f);
			Click(tmpScene.buyGunButton);
			tmpScene.gunMenu.button_SetPrevGun();
			Wait(1f);
			Click(tmpScene.buyGunButton);

			// Both guns end up paid for, the revolver first and then the pistol, 900 coins in all.
			Assert.Equal(5000 - 100 - 800, (int)Game.GetCoins());
			Assert.True(Game.weaponDataManager.GetPlayerWeaponData(EWeaponId.Pistol).unlocked);
		}

		[Fact]
		public void AGunIsNotSoldForLessThanItsPrice()
		{
			this.Boot();
			Game.GetPlayerData().coins = 99;
			CMainMenuScene tmpScene = OpenMenu();

			// 99 coins are below the revolver's price; both the button and a direct button_BuyGun
			// call are refused.
			Click(tmpScene.buyGunButton);
			tmpScene.gunMenu.button_BuyGun();

			Assert.Equal(99, (int)Game.GetCoins());
			Assert.False(Game.weaponDataManager.GetPlayerWeaponData(EWeaponId.Revolver).unlocked);
		}
		#endregion

		#region Upgrade a gun
		/// <summary>
		/// Each step costs 20 times the level it starts from: damage 1 to 2 costs 20 and 2 to 3
		/// costs 40, and ammo, spread and reloading 1 to 2 cost 20 each, 120 in all, which leaves
		/// 880.
		/// </summary>
		[Fact]
		public void EachUpgradeCostsTheBasePlusAStepPerLevelReached()
		{
			this.Boot();
			Unlock(EWeaponId.Revolver);
			Game.GetPlayerData().coins = 1000;
			CMainMenuScene tmpScene = OpenMenu();

			Click(tmpScene.damageButton);
			Click(tmpScene.damageButton);
			Click(tmpScene.ammoButton);
			Click(tmpScene.spreadButton);
			Click(tmpScene.reloadingButton);

			CPlayerWeaponData tmpData = Game.weaponDataManager.GetPlayerWeaponData(EWeaponId.Revolver);
			Assert.Equal(1000 - 20 - 40 - 20 - 20 - 20, (int)Game.GetCoins());
			Assert.Equal(new[] { 3, 2, 2, 2 }, new[] { tmpData.levelDamage, tmpData.levelAmmo, tmpData.levelSpread, tmpData.levelReloading });
			// The next damage step, 3 to 4, comes to 60 by the same rule.
			Assert.Equal(60, Game.weaponDataManager.GetDamageWeaponLevelCost(EWeaponId.Revolver));
			this.Reboot();
			tmpData = Game.weaponDataManager.GetPlayerWeaponData(EWeaponId.Revolver);
			Assert.Equal(new[] { 3, 2, 2, 2 }, new[] { tmpData.levelDamage, tmpData.levelAmmo, tmpData.levelSpread, tmpData.levelReloading });
			Assert.Equal(880, (int)Game.GetCoins());
		}

		[Fact]
		public void AnUpgradeStopsAtTheMaxLevel()
		{
			this.Boot();
			Unlock(EWeaponId.Revolver);
			// Damage starts at 4, one below the maximum of 5: the first click pays 80 and raises
			// it, and the second click and the direct BuyDamage call change nothing.
			Game.weaponDataManager.GetPlayerWeaponData(EWeaponId.Revolver).levelDamage = 4;
			Game.GetPlayerData().coins = 1000;
			CMainMenuScene tmpScene = OpenMenu();

			Click(tmpScene.damageButton);
			Click(tmpScene.damageButton);
			tmpScene.gunManager.BuyDamage();

			Assert.Equal(5, Game.weaponDataManager.GetPlayerWeaponData(EWeaponId.Revolver).levelDamage);
			Assert.Equal(1000 - 80, (int)Game.GetCoins());
		}

		[Fact]
		public void AnUpgradeIsRefusedWhenCoinsAreShort()
		{
			this.Boot();
			Unlock(EWeaponId.Revolver);
			// 19 coins are one short of the first step's 20, so neither upgrade goes through.
			Game.GetPlayerData().coins = 19;
			CMainMenuScene tmpScene = OpenMenu();

			Click(tmpScene.damageButton);
			tmpScene.panelBelow.button_Ammo();

			CPlayerWeaponData tmpData = Game.weaponDataManager.GetPlayerWeaponData(EWeaponId.Revolver);
			Assert.Equal(19, (int)Game.GetCoins());
			Assert.Equal(new[] { 1, 1 }, new[] { tmpData.levelDamage, tmpData.levelAmmo });
		}
		#endregion

		#region Choose guns
		[Fact]
		public void TheChosenGunIsKeptForTheNextGame()
		{
			this.Boot();
			CMainMenuScene tmpScene = OpenMenu();
			Assert.Equal(new[] { EWeaponId.Revolver }, Game.selectedWeaponsForGame);

			// Two presses with no frames between them end on Actualgun 1, the Pistol.
			tmpScene.gunMenu.button_SetPrevGun();
			tmpScene.gunMenu.button_SetPrevGun();
			Wait(1f);

			Assert.Equal(1, Game.settings.Actualgun);
			Assert.Equal(new[] { EWeaponId.Pistol }, Game.selectedWeaponsForGame);
			this.Reboot();
			// The chosen gun is saved in PlayerPrefs under ActualGun and selected again after the
			// reboot.
			Assert.Equal(1, CPlayerPrefsX.GetInt("ActualGun"));
			tmpScene = OpenMenu();
			Assert.Equal(new[] { EWeaponId.Pistol }, Game.selectedWeaponsForGame);

			tmpScene.gunMenu.button_SetNextGun();
			Wait(1f);
			Assert.Equal(0, Game.settings.Actualgun);
			Assert.Equal(new[] { EWeaponId.Revolver }, Game.selectedWeaponsForGame);
		}
		#endregion

		#region Consumables
		[Fact]
		public void AnItemCostsTheDayRewardTimesItsPriceAndRisesByATenthABuy()
		{
			this.Boot();
			// Day 5 is the first day the shop shows items, as the locked-shop test checks.
			SetDay(5);
			Game.GetPlayerData().coins = 1000;
			CMainMenuScene tmpScene = OpenMenu();
			CShopItem tmpGrenade = ShopItem(tmpScene, EShopItemID.Grenade);
			// The base price is the reward for level 4 divided by 10 in integers and then times 5:
			// a reward of 250 would give 25 * 5 = 125.
			int tmpPrice = Game.GetRewardForLevel(4) / 10 * 5;
			Assert.Equal(tmpPrice, tmpGrenade.GetActualPrice());

			Click(tmpGrenade.buyButton);

			Assert.Equal(1000 - tmpPrice, (int)Game.GetCoins());
			// One buy adds three grenades.
			Assert.Equal(3, Count(EShopItemID.Grenade));
			// The raise is a tenth of the base price, and GetActualPrice adds it onto the base.
			Assert.Equal(tmpPrice * 0.1f, tmpGrenade.priceIncrease, 3);
			Assert.InRange(tmpGrenade.GetActualPrice(), tmpPrice + 8, tmpPrice + 9);
			this.Reboot();
			Assert.Equal(3, Count(EShopItemID.Grenade));
			// After the reboot the raise comes back in the grenade's initialTimeRemaining.
			Assert.Equal(tmpPrice * 0.1f, Game.GetPlayerData().shopItems[EShopItemID.Grenade].initialTimeRemaining, 3);
		}

		[Fact]
		public void ARaisedPriceFallsBackOverTime()
		{
			this.Boot();
			SetDay(5);
			Game.GetPlayerData().coins = 1000;
			CMainMenuScene tmpScene = OpenMenu();
			CShopItem tmpGrenade = ShopItem(tmpScene, EShopItemID.Grenade);
			int tmpPrice = tmpGrenade.GetActualPrice();
			Click(tmpGrenade.buyButton);

			// Five seconds away bring the price part way down, and the buy button's text shows the
			// same value.
			SpendInBackground(new[] { (int)EEventId.GrenadeTimer }, 5);
			Wait(1f);
			Assert.InRange(tmpGrenade.GetActualPrice(), tmpPrice + 2, tmpPrice + 4);
			Assert.InRange(int.Parse(tmpGrenade.buttonTextRight.text), tmpPrice + 2, tmpPrice + 4);

			// Sixty more seconds end the raise: the price is back at its base and priceIncrease is
			// 0.
			SpendInBackground(new[] { (int)EEventId.GrenadeTimer }, 60);
			Wait(1f);
			Assert.Equal(tmpPrice, tmpGrenade.GetActualPrice());
			Assert.Equal(0f, tmpGrenade.priceIncrease);
		}

		[Fact]
		public void ABuyWhileThePriceFallsRaisesItByATenthOfThePricePaid()
		{
			this.Boot();
			SetDay(5);
			Game.GetPlayerData().coins = 1000;
			CMainMenuScene tmpScene = OpenMenu();
			CShopItem tmpGrenade = ShopItem(tmpScene, EShopItemID.Grenade);
			Click(tmpGrenade.buyButton);
			SpendInBackground(new[] { (int)EEventId.GrenadeTimer }, 5);
			Wait(1f);
			// The price paid now is the falling one, between the base and the raised price.
			int tmpPaid = tmpGrenade.GetActualPrice();

			Click(tmpGrenade.buyButton);

			// The new raise is a tenth of that paid price, truncated, give or take one coin.
			Assert.InRange(tmpGrenade.GetActualPrice(), tmpPaid + (int)(tmpPaid * 0.1f) - 1, tmpPaid + (int)(tmpPaid * 0.1f));
		}

		[Fact]
		public void AnItemIsLockedBeforeItsDayAndTheShopBeforeItsOwn()
		{
			this.Boot();
			SetDay(4);
			CMainMenuScene tmpScene = OpenMenu();
			// On day 4 the shop holds no active items.
			Assert.Empty(tmpScene.shop.GetComponentsInChildren<CShopItem>());

			this.Reboot();
			SetDay(5);
			Game.GetPlayerData().coins = 1000;
			tmpScene = OpenMenu();
			// Sniper ammo is shown on day 5 but still locked, so its buy is refused and the unlock
			// icon stays on.
			CShopItem tmpSniperAmmo = ShopItem(tmpScene, EShopItemID.SniperAmmo);
			Click(tmpSniperAmmo.buyButton);

			Assert.True(tmpSniperAmmo.unlockIcon.activeSelf);
			Assert.Equal(1000, (int)Game.GetCoins());
			Assert.Equal(0, Count(EShopItemID.SniperAmmo));
		}

		[Fact]
		public void UsingAnItemTakesOneAway()
		{
			this.Boot();
			// Each use takes one away and is saved, so the count survives the reboot.
			Game.GetPlayerData().shopItems[EShopItemID.FirstAidKid].count = 2;

			Game.ShopItemDataManager.UseShopItem(EShopItemID.FirstAidKid);
			Assert.Equal(1, Count(EShopItemID.FirstAidKid));
			this.Reboot();
			Assert.Equal(1, Count(EShopItemID.FirstAidKid));

			Game.ShopItemDataManager.UseShopItem(EShopItemID.FirstAidKid);
			Game.ShopItemDataManager.UseShopItem(EShopItemID.FirstAidKid);
			// A use at zero leaves the count at 0.
			Assert.Equal(0, Count(EShopItemID.FirstAidKid));
		}
		#endregion

		#region Free gift
		[Fact]
		public void TheFreeGiftIsGivenWhenItsTimerRunsOutAndThenRestarts()
		{
			this.Boot();
			SetDay(5);
			CMainMenuScene tmpScene = OpenMenu();
			CShopItem tmpGift = GiftItem(tmpScene);
			EShopItemID tmpItem = tmpGift.itemId;
			Button tmpGiftButton = tmpGift.giftButton.GetComponent<Button>();
			// Clicking before the timer has run out gives nothing.
			Click(tmpGiftButton);
			Assert.Equal(0, Count(tmpItem));

			// The gift event is moved back a second past the gift time; 1.5 seconds of frames then
			// let the timer notice it has run out.
			SpendInBackground(new[] { (int)EEventId.GiftItem }, CConfigGame.Instance.GetGiftTime() + 1);
			Wait(1.5f);
			Click(tmpGiftButton);

			CConfigConsumableShopItem tmpConfig = (CConfigConsumableShopItem)Game.ShopItemDataManager.GetShopItemConfig(tmpItem);
			Assert.Equal(tmpConfig.numberInGiftPack, Count(tmpItem));
			// The timer restarts at the full gift time and the button turns off, so the click that
			// follows adds nothing.
			Assert.InRange(tmpGift.giftButton.GetRemainingTime(), CConfigGame.Instance.GetGiftTime() - 1, CConfigGame.Instance.GetGiftTime());
			Assert.False(tmpGiftButton.interactable);
			// A notification is scheduled to fire no sooner than a minute short of the new gift
			// time from now.
			Assert.Contains(UTNotifications.Manager.Instance.ScheduledNotifications, pItem => pItem.id == 888 && pItem.triggerDateTime > System.DateTime.Now.AddSeconds(CConfigGame.Instance.GetGiftTime() - 60));
			Assert.Equal((int)tmpGift.itemId, Game.settings.LastGift);
			Assert.True(((CConfigConsumableShopItem)Game.ShopItemDataManager.GetShopItemConfig(tmpGift.itemId)).IsAvailable());
			Click(tmpGiftButton);
			Assert.Equal(tmpConfig.numberInGiftPack, Count(tmpItem));

			int tmpLastGift = Game.settings.LastGift;
			// After the reboot the same item is still the gift and its button stays off, since the
			// timer was saved.
			this.Reboot();
			Assert.Equal(tmpConfig.numberInGiftPack, Count(tmpItem));
			tmpScene = OpenMenu();
			Assert.Equal(tmpLastGift, (int)GiftItem(tmpScene).itemId);
			Assert.False(GiftItem(tmpScene).giftButton.GetComponent<Button>().interactable);
		}
		#endregion

		#region Coin bank
		[Fact]
		public void BankedCoinsMoveIntoTheCoinsOnTheMenusFirstFrame()
		{
			this.Boot();
			// Two payments into the bank add up to 500.
			CCoinsController.AddCoinsToBank(300);
			CCoinsController.AddCoinsToBank(200);
			CMainMenuScene tmpScene = BuildMenu();
			// Before the menu's first frame the bank has not been moved into the coins.
			Assert.Equal(CConfigGame.Instance.GetStartCoins(), (int)Game.GetCoins());

			EngineHost.Step();
			Assert.Equal(CConfigGame.Instance.GetStartCoins() + 500, (int)Game.GetCoins());
			this.Reboot();
			// After a reboot the coins hold the 500 once, which shows the move emptied the bank.
			OpenMenu();
			Wait(0.5f);
			Assert.Equal(CConfigGame.Instance.GetStartCoins() + 500, (int)Game.GetCoins());
		}
		#endregion
	}
}
