using System.Collections.Generic;
using SolvoTix;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using ZombieKiller.Player;

namespace ZombieKiller.Tests
{
	/// <summary>Guns and shop of the main menu: buying and upgrading guns, choosing guns, consumables, the free gift and the coin bank.</summary>
	public class CShopTests : CGameTestBase
	{
		#region Scene
		/// <summary>The parts of the main-menu scene that the gun select and the shop use, as the scene holds them.</summary>
		private sealed class CMenuScene
		{
			public GameObject root;
			public CMainMenuController controller;
			public CEventControllerNew eventController;
			public CGunSelectMenuManager gunManager;
			public CUIGunMenu gunMenu;
			public CUIGunSelectorMenu gunSelectorMenu;
			public CCoinsController coins;
			public CPanelBelowController panelBelow;
			public Button buyGunButton;
			public Button damageButton;
			public Button ammoButton;
			public Button spreadButton;
			public Button reloadingButton;
			public CShopMenu shop;
			public CShopMenuButton shopButton;
		}

		private static readonly EWeaponId[] guns =
		{
			EWeaponId.Revolver, EWeaponId.Pistol, EWeaponId.DesertEagle, EWeaponId.Shotgun, EWeaponId.SMG, EWeaponId.AK47,
			EWeaponId.M4A1, EWeaponId.M1Garand, EWeaponId.Uzi, EWeaponId.FNScar, EWeaponId.SawnOffShotgun, EWeaponId.DualDesertEagle
		};

		private static T Child<T>(GameObject pParent, string pName) where T : Component
		{
			GameObject tmpObject = new GameObject(pName);
			tmpObject.transform.SetParent(pParent.transform, false);
			return tmpObject.GetComponent<T>() ?? tmpObject.AddComponent<T>();
		}

		private static GameObject ChildObject(GameObject pParent, string pName)
		{
			return Child<Transform>(pParent, pName).gameObject;
		}

		/// <summary>An array field of a private element type, empty as the engine deserializes it.</summary>
		private static void EmptyArray(object pTarget, string pName)
		{
			System.Reflection.FieldInfo tmpField = pTarget.GetType().GetField(pName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
			CHost.SetField(pTarget, pName, System.Array.CreateInstance(tmpField.FieldType.GetElementType(), 0));
		}

		private static CUIEffects Effect(GameObject pParent, string pName)
		{
			CUIEffects tmpEffect = Child<CUIEffects>(pParent, pName);
			EmptyArray(tmpEffect, "particleTypes");
			return tmpEffect;
		}

		private static Button WeaponProperty(GameObject pParent, string pName, CPanelBelowController pPanel, string pField)
		{
			CWeaponProperty tmpProperty = Child<CWeaponProperty>(pParent, pName);
			Button tmpButton = tmpProperty.gameObject.AddComponent<Button>();
			tmpProperty.value = Child<Text>(tmpProperty.gameObject, "Value");
			tmpProperty.valueAdd = Child<Text>(tmpProperty.gameObject, "ValueAdd");
			tmpProperty.price = Child<Text>(tmpProperty.gameObject, "Price");
			CHost.SetField(tmpProperty, "priceBlock", ChildObject(tmpProperty.gameObject, "PriceBlock"));
			CHost.SetField(tmpProperty, "addBlock", ChildObject(tmpProperty.gameObject, "AddBlock"));
			CHost.SetField(tmpProperty, "maxInfoBlock", ChildObject(tmpProperty.gameObject, "MaxInfoBlock"));
			tmpProperty.progressbar = Child<CWeaponPropertyProgressBar>(tmpProperty.gameObject, "Progressbar");
			CHost.SetField(tmpProperty.progressbar, "progressbarElements", new List<CWeaponPropertyProgressBarElement>());
			CHost.SetField(pPanel, pField, tmpProperty);
			return tmpButton;
		}

		private static GameObject ShopItemPrefab(GameObject pParent)
		{
			GameObject tmpPrefab = new GameObject("ShopItem");
			tmpPrefab.AddComponent<RectTransform>();
			tmpPrefab.transform.SetParent(pParent.transform, false);
			tmpPrefab.SetActive(false);
			CShopItem tmpItem = tmpPrefab.AddComponent<CShopItem>();
			tmpItem.background = Child<Image>(tmpPrefab, "Background");
			tmpItem.icon = Child<Image>(tmpPrefab, "Icon");
			tmpItem.giftLabel = ChildObject(tmpPrefab, "GiftLabel");
			tmpItem.header = Child<Text>(tmpPrefab, "Header");
			tmpItem.unlockIcon = ChildObject(tmpPrefab, "UnlockIcon");
			tmpItem.unlockText = Child<Text>(tmpPrefab, "UnlockText");
			tmpItem.currentCount = Child<Text>(tmpPrefab, "CurrentCount");
			tmpItem.buyButton = Child<Button>(tmpPrefab, "BuyButton");
			tmpItem.buttonCointIcon = Child<Image>(tmpPrefab, "CoinIcon");
			tmpItem.buttonTextLeft = Child<Text>(tmpPrefab, "TextLeft");
			tmpItem.buttonTextRight = Child<Text>(tmpPrefab, "TextRight");
			tmpItem.textTimeToNormalPrice = Child<Text>(tmpPrefab, "TimeToNormalPrice");
			CHost.SetField(tmpItem, "coinsParticleSystem", Child<ParticleSystem>(tmpPrefab, "Coins"));
			tmpItem.giftButton = Child<CHourBonusButtonGift>(tmpPrefab, "GiftButton");
			CHost.SetField(tmpItem.giftButton, "item", tmpItem);
			CHost.SetField(tmpItem.giftButton, "eventid", EEventId.GiftItem);
			CHost.SetField(tmpItem.giftButton, "timeText", Child<Text>(tmpItem.giftButton.gameObject, "Time"));
			CHost.SetField(tmpItem.giftButton, "finalTextId", "Notifications.ShopGiftHeader");
			return tmpPrefab;
		}

		/// <summary>Builds the main menu inactive, sets its references, then activates it as a scene load does.</summary>
		private static CMenuScene BuildMenu()
		{
			CMenuScene tmpScene = new CMenuScene();
			tmpScene.root = new GameObject("MainMenuController");
			tmpScene.root.SetActive(false);
			tmpScene.eventController = tmpScene.root.AddComponent<CEventControllerNew>();
			CHost.SetField(tmpScene.eventController, "id", "MainMenu");
			tmpScene.root.AddComponent<CLevelSelectMapConfig>();
			CUIEffectsManager tmpEffects = tmpScene.root.AddComponent<CUIEffectsManager>();
			foreach (string tmpName in new[] { "generalCurrencyEffect", "damageCurrencyEffect", "ammoCurrencyEffect", "spreadCurrencyEffect", "reloadingCurrencyEffect", "buyWeaponEffect" })
			{
				CHost.SetField(tmpEffects, tmpName, Effect(tmpScene.root, tmpName));
			}
			CEventManager tmpEventManager = tmpScene.root.AddComponent<CEventManager>();
			tmpScene.controller = tmpScene.root.AddComponent<CMainMenuController>();
			tmpScene.controller.eventManager = tmpEventManager;

			// gun select
			GameObject tmpGunSelect = ChildObject(tmpScene.root, "GunSelectMenu");
			tmpScene.gunSelectorMenu = tmpGunSelect.AddComponent<CUIGunSelectorMenu>();
			tmpScene.coins = tmpGunSelect.AddComponent<CCoinsController>();
			CHost.SetField(tmpScene.coins, "textCoinsGunSelect", Child<Text>(tmpGunSelect, "CoinsGunSelect"));
			CHost.SetField(tmpScene.coins, "textCoinsShop", Child<Text>(tmpGunSelect, "CoinsShop"));
			CHost.SetField(tmpScene.coins, "menuBase", tmpScene.gunSelectorMenu);
			CHost.SetField(tmpScene.coins, "GunSelectCoinsButton", Child<Button>(tmpGunSelect, "GunSelectCoinsButton"));
			CHost.SetField(tmpScene.coins, "ShopCoinsButton", Child<Button>(tmpGunSelect, "ShopCoinsButton"));
			CGunSelectController tmpGunSelectController = tmpGunSelect.AddComponent<CGunSelectController>();
			CHost.SetField(tmpGunSelectController, "dayText", Child<Text>(tmpGunSelect, "Day"));
			tmpGunSelectController.panelBelowRectTransform = Child<RectTransform>(tmpGunSelect, "PanelBelowRect");
			tmpGunSelectController.lockedBlockRectTransform = Child<RectTransform>(tmpGunSelect, "LockedBlockRect");
			tmpGunSelectController.gunsBlockRectTransform = Child<RectTransform>(tmpGunSelect, "GunsBlockRect");
			tmpGunSelectController.gunsLeftRectTransform = Child<RectTransform>(tmpGunSelect, "GunsLeftRect");
			tmpGunSelectController.gunsRightRectTransform = Child<RectTransform>(tmpGunSelect, "GunsRightRect");
			tmpScene.gunManager = tmpGunSelect.AddComponent<CGunSelectMenuManager>();
			tmpGunSelectController.gunSelectMenuManager = tmpScene.gunManager;
			tmpScene.gunMenu = tmpGunSelect.AddComponent<CUIGunMenu>();
			CHost.SetField(tmpScene.gunMenu, "gunChangeDuration", 0.5f);
			CHost.SetField(tmpScene.gunMenu, "nextGunDelay", 0.2f);

			GameObject tmpGunsHolder = ChildObject(tmpGunSelect, "Guns");
			GameObject[] tmpGuns = new GameObject[guns.Length];
			for (int i = 0; i < guns.Length; i++)
			{
				tmpGuns[i] = Child<CWeaponInfo>(tmpGunsHolder, guns[i].ToString()).gameObject;
				tmpGuns[i].GetComponent<CWeaponInfo>().gun = guns[i];
			}
			CHost.SetField(tmpScene.gunManager, "guns", tmpGuns);
			CHost.SetField(tmpScene.gunManager, "panelBelow", ChildObject(tmpGunSelect, "PanelBelow"));
			CHost.SetField(tmpScene.gunManager, "lockedBlock", ChildObject(tmpGunSelect, "LockedBlock"));
			CHost.SetField(tmpScene.gunManager, "lockedBlockBuyPart", ChildObject(tmpGunSelect, "LockedBlockBuyPart"));
			CHost.SetField(tmpScene.gunManager, "lockImage", Child<Image>(tmpGunSelect, "LockImage"));
			CHost.SetField(tmpScene.gunManager, "gunLockedInfo", ChildObject(tmpGunSelect, "GunLockedInfo"));
			CHost.SetField(tmpScene.gunManager, "nextGunAvailableInfo", ChildObject(tmpGunSelect, "NextGunAvailableInfo"));
			tmpScene.gunManager.leftGunSelectButton = Child<Button>(tmpGunSelect, "Left");
			tmpScene.gunManager.rightGunSelectButton = Child<Button>(tmpGunSelect, "Right");
			CModelRotator tmpRotator = Child<CModelRotator>(tmpGunSelect, "ModelRotator");
			EmptyArray(tmpRotator, "controlledAxes");
			CHost.SetField(tmpScene.gunManager, "modelRotator", tmpRotator);

			GameObject tmpPanelObject = ChildObject(tmpGunSelect, "PanelBelowController");
			tmpScene.panelBelow = tmpPanelObject.AddComponent<CPanelBelowController>();
			tmpScene.gunManager.panelBelowController = tmpScene.panelBelow;
			tmpScene.damageButton = WeaponProperty(tmpPanelObject, "Damage", tmpScene.panelBelow, "damage");
			tmpScene.ammoButton = WeaponProperty(tmpPanelObject, "Ammo", tmpScene.panelBelow, "ammo");
			tmpScene.spreadButton = WeaponProperty(tmpPanelObject, "Spread", tmpScene.panelBelow, "spread");
			tmpScene.reloadingButton = WeaponProperty(tmpPanelObject, "Reloading", tmpScene.panelBelow, "reloading");
			tmpScene.damageButton.onClick.AddListener(tmpScene.panelBelow.button_Damage);
			tmpScene.ammoButton.onClick.AddListener(tmpScene.panelBelow.button_Ammo);
			tmpScene.spreadButton.onClick.AddListener(tmpScene.panelBelow.button_Spread);
			tmpScene.reloadingButton.onClick.AddListener(tmpScene.panelBelow.button_Reloading);
			tmpScene.panelBelow.openMap = Child<Button>(tmpPanelObject, "OpenMap");
			CHost.SetField(tmpScene.panelBelow, "costForBuyGun", Child<Text>(tmpPanelObject, "CostForBuyGun"));
			tmpScene.buyGunButton = Child<Button>(tmpPanelObject, "BuyGun");
			tmpScene.buyGunButton.gameObject.AddComponent<CScaleAnimationComponent>();
			tmpScene.buyGunButton.onClick.AddListener(tmpScene.gunMenu.button_BuyGun);
			CHost.SetField(tmpScene.panelBelow, "buyUnlockedButton", tmpScene.buyGunButton);
			CHost.SetField(tmpScene.panelBelow, "startButton", Child<Button>(tmpPanelObject, "Start"));
			CHost.SetField(tmpScene.panelBelow, "startButtonBossIcon", Child<Image>(tmpPanelObject, "BossIcon"));
			CHost.SetField(tmpScene.panelBelow, "startButtonBonusIcon", Child<Image>(tmpPanelObject, "BonusIcon"));
			tmpScene.controller.gunSelectController = tmpGunSelectController;

			// shop
			GameObject tmpShopObject = ChildObject(tmpScene.root, "ShopMenu");
			tmpScene.shop = tmpShopObject.AddComponent<CShopMenu>();
			GameObject tmpContent = Child<RectTransform>(tmpShopObject, "Content").gameObject;
			CHost.SetField(tmpScene.shop, "contentHolder", tmpContent.GetComponent<RectTransform>());
			CHost.SetField(tmpScene.shop, "shopItemsHolder", tmpContent.transform);
			CHost.SetField(tmpScene.shop, "shopItemPrefab", ShopItemPrefab(tmpShopObject));
			CHost.SetField(tmpScene.shop, "shopItems", new List<CShopItem>());
			tmpScene.shopButton = Child<Button>(tmpScene.root, "ShopButton").gameObject.AddComponent<CShopMenuButton>();
			CHost.SetField(tmpScene.shopButton, "giftAlert", ChildObject(tmpScene.shopButton.gameObject, "GiftAlert"));
			tmpScene.shop.shopMenuButton = tmpScene.shopButton;
			tmpScene.gunSelectorMenu.shopButton = tmpScene.shopButton;
			tmpScene.controller.shopMenuController = tmpScene.shop;

			tmpScene.root.SetActive(true);
			return tmpScene;
		}

		private static void Click(Button pButton)
		{
			pButton.OnPointerClick(new PointerEventData(null));
		}

		private static CZombieKiller Game
		{
			get { return CSingleton<CZombieKiller>.Instance; }
		}
		#endregion

		/// <summary>The menu after its first frame. The stand-in's events keep no persistent calls, so the buttons of the
		/// shop items that the shop instantiated get here the calls that the item prefab holds.</summary>
		private static CMenuScene OpenMenu()
		{
			CMenuScene tmpScene = BuildMenu();
			EngineHost.Step();
			foreach (CShopItem tmpItem in tmpScene.shop.GetComponentsInChildren<CShopItem>(true))
			{
				tmpItem.buyButton.onClick.AddListener(tmpItem.button_BuyItem);
				tmpItem.giftButton.GetComponent<Button>().onClick.AddListener(tmpItem.giftButton.button_OnButtonClick);
			}
			return tmpScene;
		}

		/// <summary>Frames for pSeconds of game time, so tweens, timers and menu coroutines run.</summary>
		private static void Wait(float pSeconds)
		{
			EngineHost.Run((int)(pSeconds * 60f) + 1);
		}

		/// <summary>The application goes to the background and comes back pSeconds later (by the saved event starts).</summary>
		private static void SpendInBackground(int[] pEventIds, long pSeconds)
		{
			EngineHost.Pause(true);
			foreach (int tmpId in pEventIds)
			{
				string tmpKey = "MainMenu" + tmpId;
				CPlayerPrefsX.SetLong(tmpKey, CPlayerPrefsX.GetLong(tmpKey) - pSeconds);
			}
			EngineHost.Pause(false);
		}

		private void Reboot()
		{
			EngineHost.Quit();
			this.Boot();
		}

		private static void SetDay(int pDay)
		{
			while (Game.GetPlayerData().GetDay() < pDay)
			{
				Game.GetPlayerData().LevelIncrement();
			}
		}

		private static void Unlock(EWeaponId pWeapon)
		{
			Game.weaponDataManager.GetPlayerWeaponData(pWeapon).unlocked = true;
		}

		private static CShopItem ShopItem(CMenuScene pScene, EShopItemID pItem)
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

		private static CShopItem GiftItem(CMenuScene pScene)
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
			CMenuScene tmpScene = OpenMenu();
			int tmpPrice = ((CConfigPlayerWeaponShooter)Game.weaponDataManager.configPlayerWeaponDic[EWeaponId.Revolver]).costFullGun;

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
			Game.settings.Actualgun = 1;
			CMenuScene tmpScene = OpenMenu();

			Click(tmpScene.buyGunButton);
			Assert.Equal(5000, (int)Game.GetCoins());
			Assert.False(Game.weaponDataManager.GetPlayerWeaponData(EWeaponId.Pistol).unlocked);

			tmpScene.gunMenu.button_SetNextGun();
			Wait(1f);
			Click(tmpScene.buyGunButton);
			tmpScene.gunMenu.button_SetPrevGun();
			Wait(1f);
			Click(tmpScene.buyGunButton);

			Assert.Equal(5000 - 100 - 800, (int)Game.GetCoins());
			Assert.True(Game.weaponDataManager.GetPlayerWeaponData(EWeaponId.Pistol).unlocked);
		}

		[Fact]
		public void AGunIsNotSoldForLessThanItsPrice()
		{
			this.Boot();
			Game.GetPlayerData().coins = 99;
			CMenuScene tmpScene = OpenMenu();

			Click(tmpScene.buyGunButton);
			tmpScene.gunMenu.button_BuyGun();

			Assert.Equal(99, (int)Game.GetCoins());
			Assert.False(Game.weaponDataManager.GetPlayerWeaponData(EWeaponId.Revolver).unlocked);
		}
		#endregion

		#region Upgrade a gun
		[Fact]
		public void EachUpgradeCostsTheBasePlusAStepPerLevelReached()
		{
			this.Boot();
			Unlock(EWeaponId.Revolver);
			Game.GetPlayerData().coins = 1000;
			CMenuScene tmpScene = OpenMenu();

			Click(tmpScene.damageButton);
			Click(tmpScene.damageButton);
			Click(tmpScene.ammoButton);
			Click(tmpScene.spreadButton);
			Click(tmpScene.reloadingButton);

			CPlayerWeaponData tmpData = Game.weaponDataManager.GetPlayerWeaponData(EWeaponId.Revolver);
			Assert.Equal(1000 - 20 - 40 - 20 - 20 - 20, (int)Game.GetCoins());
			Assert.Equal(new[] { 3, 2, 2, 2 }, new[] { tmpData.levelDamage, tmpData.levelAmmo, tmpData.levelSpread, tmpData.levelReloading });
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
			Game.weaponDataManager.GetPlayerWeaponData(EWeaponId.Revolver).levelDamage = 4;
			Game.GetPlayerData().coins = 1000;
			CMenuScene tmpScene = OpenMenu();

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
			Game.GetPlayerData().coins = 19;
			CMenuScene tmpScene = OpenMenu();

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
			CMenuScene tmpScene = OpenMenu();
			Assert.Equal(new[] { EWeaponId.Revolver }, Game.selectedWeaponsForGame);

			tmpScene.gunMenu.button_SetPrevGun();
			tmpScene.gunMenu.button_SetPrevGun();
			Wait(1f);

			Assert.Equal(1, Game.settings.Actualgun);
			Assert.Equal(new[] { EWeaponId.Pistol }, Game.selectedWeaponsForGame);
			this.Reboot();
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
			SetDay(5);
			Game.GetPlayerData().coins = 1000;
			CMenuScene tmpScene = OpenMenu();
			CShopItem tmpGrenade = ShopItem(tmpScene, EShopItemID.Grenade);
			int tmpPrice = Game.GetRewardForLevel(4) / 10 * 5;
			Assert.Equal(tmpPrice, tmpGrenade.GetActualPrice());

			Click(tmpGrenade.buyButton);

			Assert.Equal(1000 - tmpPrice, (int)Game.GetCoins());
			Assert.Equal(3, Count(EShopItemID.Grenade));
			Assert.Equal(tmpPrice * 0.1f, tmpGrenade.priceIncrease, 3);
			Assert.InRange(tmpGrenade.GetActualPrice(), tmpPrice + 8, tmpPrice + 9);
			this.Reboot();
			Assert.Equal(3, Count(EShopItemID.Grenade));
			Assert.Equal(tmpPrice * 0.1f, Game.GetPlayerData().shopItems[EShopItemID.Grenade].initialTimeRemaining, 3);
		}

		[Fact]
		public void ARaisedPriceFallsBackOverTime()
		{
			this.Boot();
			SetDay(5);
			Game.GetPlayerData().coins = 1000;
			CMenuScene tmpScene = OpenMenu();
			CShopItem tmpGrenade = ShopItem(tmpScene, EShopItemID.Grenade);
			int tmpPrice = tmpGrenade.GetActualPrice();
			Click(tmpGrenade.buyButton);

			SpendInBackground(new[] { (int)EEventId.GrenadeTimer }, 5);
			Wait(1f);
			Assert.InRange(tmpGrenade.GetActualPrice(), tmpPrice + 2, tmpPrice + 4);
			Assert.InRange(int.Parse(tmpGrenade.buttonTextRight.text), tmpPrice + 2, tmpPrice + 4);

			SpendInBackground(new[] { (int)EEventId.GrenadeTimer }, 60);
			Wait(1f);
			Assert.Equal(tmpPrice, tmpGrenade.GetActualPrice());
			Assert.Equal(0f, tmpGrenade.priceIncrease);
		}

		[Fact]
		public void AnItemIsLockedBeforeItsDayAndTheShopBeforeItsOwn()
		{
			this.Boot();
			SetDay(4);
			CMenuScene tmpScene = OpenMenu();
			Assert.Empty(tmpScene.shop.GetComponentsInChildren<CShopItem>());

			this.Reboot();
			SetDay(5);
			Game.GetPlayerData().coins = 1000;
			tmpScene = OpenMenu();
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
			Game.GetPlayerData().shopItems[EShopItemID.FirstAidKid].count = 2;

			Game.ShopItemDataManager.UseShopItem(EShopItemID.FirstAidKid);
			Assert.Equal(1, Count(EShopItemID.FirstAidKid));
			this.Reboot();
			Assert.Equal(1, Count(EShopItemID.FirstAidKid));

			Game.ShopItemDataManager.UseShopItem(EShopItemID.FirstAidKid);
			Game.ShopItemDataManager.UseShopItem(EShopItemID.FirstAidKid);
			Assert.Equal(0, Count(EShopItemID.FirstAidKid));
		}
		#endregion

		#region Free gift
		[Fact]
		public void TheFreeGiftIsGivenWhenItsTimerRunsOutAndThenRestarts()
		{
			this.Boot();
			SetDay(5);
			CMenuScene tmpScene = OpenMenu();
			CShopItem tmpGift = GiftItem(tmpScene);
			EShopItemID tmpItem = tmpGift.itemId;
			Button tmpGiftButton = tmpGift.giftButton.GetComponent<Button>();
			Click(tmpGiftButton);
			Assert.Equal(0, Count(tmpItem));

			SpendInBackground(new[] { (int)EEventId.GiftItem }, CConfigGame.Instance.GetGiftTime() + 1);
			Wait(1.5f);
			Click(tmpGiftButton);

			CConfigConsumableShopItem tmpConfig = (CConfigConsumableShopItem)Game.ShopItemDataManager.GetShopItemConfig(tmpItem);
			Assert.Equal(tmpConfig.numberInGiftPack, Count(tmpItem));
			Assert.InRange(tmpGift.giftButton.GetRemainingTime(), CConfigGame.Instance.GetGiftTime() - 1, CConfigGame.Instance.GetGiftTime());
			Assert.False(tmpGiftButton.interactable);
			Assert.Contains(UTNotifications.Manager.Instance.ScheduledNotifications, pItem => pItem.id == 888 && pItem.triggerDateTime > System.DateTime.Now.AddSeconds(CConfigGame.Instance.GetGiftTime() - 60));
			Assert.Equal((int)tmpGift.itemId, Game.settings.LastGift);
			Assert.True(((CConfigConsumableShopItem)Game.ShopItemDataManager.GetShopItemConfig(tmpGift.itemId)).IsAvailable());
			Click(tmpGiftButton);
			Assert.Equal(tmpConfig.numberInGiftPack, Count(tmpItem));

			int tmpLastGift = Game.settings.LastGift;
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
			CCoinsController.AddCoinsToBank(300);
			CCoinsController.AddCoinsToBank(200);
			CMenuScene tmpScene = BuildMenu();
			Assert.Equal(CConfigGame.Instance.GetStartCoins(), (int)Game.GetCoins());

			EngineHost.Step();
			Assert.Equal(CConfigGame.Instance.GetStartCoins() + 500, (int)Game.GetCoins());
			this.Reboot();
			OpenMenu();
			Wait(0.5f);
			Assert.Equal(CConfigGame.Instance.GetStartCoins() + 500, (int)Game.GetCoins());
		}
		#endregion
	}
}
