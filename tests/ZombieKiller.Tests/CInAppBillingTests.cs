/*
 * Exercises in-app purchases through the UnityPurchasing test hooks. TestPrices sets the prices
 * the store reports, and TestPurchasesPaid decides whether a purchase is paid. Each test boots,
 * builds a main menu holding the buy menu and the top-deal pop-up, presses a purchase button and
 * compares coins and item counts with the rewards CConfigGame gives. Both hooks are static, so
 * every test that sets them restores them in a finally block. Test parallelization is off for the
 * assembly, so running tests never share these hooks.
 */
using System;
using SolvoTix;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using ZombieKiller.Player;
using static ZombieKiller.Tests.CTestScenes;

namespace ZombieKiller.Tests
{
	/// <summary>In-app purchases: the prices the store reads back, and what each product pays when the store answers paid.</summary>
	public class CInAppBillingTests : CGameTestBase
	{
		#region Scene
		/// <summary>The parts of the main-menu scene that the buy menu, the top-deal pop-up and a paid purchase use.</summary>
		private sealed class CMenuScene
		{
			/// <summary>
			/// The components and Text fields a test reads back once the menu scene has been built.
			/// </summary>
			public CUIBuyMenu buyMenu;
			public CUITopDealMenu topDeal;
			public Button topDealButton;
			public Text priceSmall;
			public Text priceNormal;
			public Text priceMonster;
			public Text priceFakeNormal;
			public Text priceTopDeal;
		}

		/// <summary>The main menu of CTestScenes.BuildMenu with a menu manager, the buy menu and the top-deal pop-up added.</summary>
		private static CMenuScene BuildMenu()
		{
			CMenuScene tmpScene = new CMenuScene();
			// tmpScene is filled inside this callback, so its fields are only set once
			// CTestScenes.BuildMenu has run it. The menu manager is added to the controller before
			// the buy menu and the pop-up are built.
			CTestScenes.BuildMenu(pMenu =>
			{
				pMenu.controller.menuManager = pMenu.root.AddComponent<CMainMenuManager>();

				// buy menu
				GameObject tmpBuy = ChildObject(pMenu.root, "BuyMenu");
				tmpScene.buyMenu = tmpBuy.AddComponent<CUIBuyMenu>();
				tmpScene.priceSmall = Child<Text>(tmpBuy, "PriceSmall");
				tmpScene.priceNormal = Child<Text>(tmpBuy, "PriceNormal");
				tmpScene.priceMonster = Child<Text>(tmpBuy, "PriceMonster");
				tmpScene.priceFakeNormal = Child<Text>(tmpBuy, "PriceFakeNormal");
				CHost.SetField(tmpScene.buyMenu, "priceSmall", tmpScene.priceSmall);
				CHost.SetField(tmpScene.buyMenu, "priceNormal", tmpScene.priceNormal);
				CHost.SetField(tmpScene.buyMenu, "priceMonster", tmpScene.priceMonster);
				CHost.SetField(tmpScene.buyMenu, "priceFakeNormal", tmpScene.priceFakeNormal);
				CHost.SetField(tmpScene.buyMenu, "purchaseRewardSmallPack", Child<Text>(tmpBuy, "RewardSmall"));
				CHost.SetField(tmpScene.buyMenu, "purchaseRewardNormalPack", Child<Text>(tmpBuy, "RewardNormal"));
				CHost.SetField(tmpScene.buyMenu, "purchaseRewardMonsterPack", Child<Text>(tmpBuy, "RewardMonster"));

				// top-deal pop-up
				GameObject tmpTopDeal = ChildObject(pMenu.root, "TopDealPopUp");
				tmpScene.topDeal = tmpTopDeal.AddComponent<CUITopDealMenu>();
				tmpScene.priceTopDeal = Child<Text>(tmpTopDeal, "PackagePrice");
				CHost.SetField(tmpScene.topDeal, "packagePrice", tmpScene.priceTopDeal);
				CHost.SetField(tmpScene.topDeal, "packageRewardCoins", Child<Text>(tmpTopDeal, "RewardCoins"));
				CHost.SetField(tmpScene.topDeal, "numberOfGrenades", Child<Text>(tmpTopDeal, "Grenades"));
				CHost.SetField(tmpScene.topDeal, "numberOfFirstAidKits", Child<Text>(tmpTopDeal, "FirstAidKits"));
				CHost.SetField(tmpScene.topDeal, "numberOfSniperAmmo", Child<Text>(tmpTopDeal, "SniperAmmo"));
				tmpScene.topDealButton = Child<Button>(tmpTopDeal, "BuyTopDeal");
				CHost.SetField(tmpScene.topDeal, "buyTopDealButton", tmpScene.topDealButton);
				CHost.SetField(tmpScene.topDeal, "buyTopDealAnim", tmpScene.topDealButton.gameObject.AddComponent<CScaleAnimationComponent>());
			});
			return tmpScene;
		}

		/// <summary>Runs pBuy with the store answering paid, as only test code may switch it.</summary>
		private static void Paid(Action pBuy)
		{
			// The flag is reset in finally, so a purchase that throws cannot leave later tests
			// with paid purchases.
			UnityPurchasing.TestPurchasesPaid = true;
			try
			{
				pBuy();
			}
			finally
			{
				UnityPurchasing.TestPurchasesPaid = false;
			}
		}

		private static int ItemCount(CZombieKiller pGame, EShopItemID pItem)
		{
			return pGame.ShopItemDataManager.GetPlayerShopItemData(pItem).count;
		}
		#endregion

		[Fact]
		public void InitialisingReadsEachPriceBackIntoTheMenus()
		{
			// The prices are set before Boot because initialising the billing during the boot
			// reads them. Clearing them in finally stops them from reaching later tests.
			UnityPurchasing.TestPrices["small_pack"] = 1.49m;
			UnityPurchasing.TestPrices["normal_pack"] = 4.99m;
			UnityPurchasing.TestPrices["monster_pack"] = 9.99m;
			UnityPurchasing.TestPrices["normal_pack_full"] = 7.49m;
			UnityPurchasing.TestPrices["top_offer_pack"] = 2.99m;
			try
			{
				CZombieKiller tmpGame = this.Boot();
				Assert.True(tmpGame.inAppBilling.IsInitialized());

				CMenuScene tmpScene = BuildMenu();

				// Each price is shown as a dollar amount with two decimals, for example 1.49m
				// becomes "$1.49".
				Assert.Equal("$1.49", tmpScene.priceSmall.text);
				Assert.Equal("$4.99", tmpScene.priceNormal.text);
				Assert.Equal("$9.99", tmpScene.priceMonster.text);
				Assert.Equal("$7.49", tmpScene.priceFakeNormal.text);
				Assert.Equal("$2.99", tmpScene.priceTopDeal.text);
			}
			finally
			{
				UnityPurchasing.TestPrices.Clear();
			}
		}

		[Fact]
		public void PaidPacksAddTheirCoins()
		{
			CZombieKiller tmpGame = this.Boot();
			CMenuScene tmpScene = BuildMenu();
			// Coins are counted from this baseline, and each paid pack adds its reward to the
			// running total.
			int tmpCoins = tmpGame.GetPlayerData().coins;

			Paid(tmpScene.buyMenu.ButtonSmallCoinPackage);
			tmpCoins += CConfigGame.Instance.GetSmallPackRewards();
			Assert.Equal(tmpCoins, (int)tmpGame.GetCoins());

			Paid(tmpScene.buyMenu.ButtonNormalCoinPackage);
			tmpCoins += CConfigGame.Instance.GetNormalPackRewards();
			Assert.Equal(tmpCoins, (int)tmpGame.GetCoins());

			Paid(tmpScene.buyMenu.ButtonMonsterCoinPackage);
			tmpCoins += CConfigGame.Instance.GetMonsterPackRewards();
			Assert.Equal(tmpCoins, (int)tmpGame.GetCoins());
		}

		[Fact]
		public void PaidTopDealAddsItsCoinsAndItems()
		{
			CZombieKiller tmpGame = this.Boot();
			CMenuScene tmpScene = BuildMenu();
			int tmpCoins = tmpGame.GetPlayerData().coins;
			int tmpKits = ItemCount(tmpGame, EShopItemID.FirstAidKid);
			int tmpGrenades = ItemCount(tmpGame, EShopItemID.Grenade);
			int tmpAmmo = ItemCount(tmpGame, EShopItemID.SniperAmmo);

			Paid(tmpScene.topDeal.button_BuyTopDeal);

			Assert.Equal(tmpCoins + CConfigGame.Instance.GetTopDealRewards(), (int)tmpGame.GetCoins());
			Assert.Equal(tmpKits + CConfigGame.Instance.GetTopDealFirstAidKits(), ItemCount(tmpGame, EShopItemID.FirstAidKid));
			Assert.Equal(tmpGrenades + CConfigGame.Instance.GetTopDealGrenades(), ItemCount(tmpGame, EShopItemID.Grenade));
			Assert.Equal(tmpAmmo + CConfigGame.Instance.GetTopDealSniperAmmo(), ItemCount(tmpGame, EShopItemID.SniperAmmo));
		}

		[Fact]
		public void RefusedTopDealPaysNothingAndFreesItsButtonASecondLater()
		{
			CZombieKiller tmpGame = this.Boot();
			CMenuScene tmpScene = BuildMenu();
			int tmpCoins = tmpGame.GetPlayerData().coins;
			int tmpGrenades = ItemCount(tmpGame, EShopItemID.Grenade);

			// Without Paid the store refuses the purchase. The button is disabled at once and
			// nothing is added.
			tmpScene.topDeal.button_BuyTopDeal();

			Assert.False(tmpScene.topDealButton.interactable);
			Assert.Equal(tmpCoins, (int)tmpGame.GetCoins());
			Assert.Equal(tmpGrenades, ItemCount(tmpGame, EShopItemID.Grenade));
			// After 70 frames, about a second going by the test's name, the button is interactable
			// again.
			EngineHost.Run(70);
			Assert.True(tmpScene.topDealButton.interactable);
		}

		[Fact]
		public void PaidNoAdsTurnsTheAdsOffAfterTheSettingsReload()
		{
			CZombieKiller tmpGame = this.Boot();
			CMenuScene tmpScene = BuildMenu();
			Assert.True(tmpGame.settings.adsEnabled);

			Paid(tmpScene.buyMenu.ButtonRemoveAds);
			// adsEnabled only changes after the settings are reloaded.
			tmpGame.ReloadOnlineSettings();

			Assert.False(tmpGame.settings.adsEnabled);
			EngineHost.Quit();
			// Booting again on the same data folder shows that the ads stay off across a restart.
			Assert.False(this.Boot().settings.adsEnabled);
		}
	}
}
