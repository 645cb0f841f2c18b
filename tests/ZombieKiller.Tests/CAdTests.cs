/*
 * Tests of the ad and offer flows around a game: the double-coins video on the win evaluation, the
 * interstitial on the way back to the menu, and the rate-us and top-deal pop-ups of the main menu.
 * Each test boots the game, changes online settings or the save, then enters a level through
 * EnterLevel, which first registers BuildMainMenu so the menu loaded after the game carries the
 * two pop-ups. BuildMainMenu returns a CMenuScene holding the pieces it wired, and ActualPopup
 * reads the open pop-up's id from the menu singleton. Time passes only through EngineHost steps,
 * which the tests count at 60 to a second.
 */
using System.Collections.Generic;
using System.Linq;
using SolvoTix;
using SolvoTix.Mobile;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using ZombieKiller.Player;
using static ZombieKiller.Tests.CTestScenes;

namespace ZombieKiller.Tests
{
	/// <summary>Ads and offers around a game: double coins for a video at the evaluation, the interstitial on the way
	/// back to the menu, the rate-us and top-deal pop-ups of the main menu.</summary>
	public class CAdTests : CSceneTestBase
	{
		#region Game scene
		/// <summary>The player plays map level pLevel from the level-select map; the main menu that follows the game is this class's.</summary>
		private static CGameController EnterLevel(CZombieKiller pGame, int pLevel)
		{
			// Registered on every entry, so whichever main-menu load follows this game runs this
			// class's builder with the rate-us and top-deal pop-ups rather than the plain menu.
			EngineHost.RegisterScene(CConfigGame.Instance.mainMenuSceneName, () => BuildMainMenu());
			return CTestScenes.EnterLevel(pGame, pLevel);
		}

		/// <summary>Every enemy of the level dies and the evaluation opens; returns what it will pay.</summary>
		private static int WinLevel(CZombieKiller pGame, CGameController pController)
		{
			int tmpKills = KillEveryEnemy(pGame, pController);
			// The evaluation must already be open, so the reward below is computed for the same
			// level the evaluation pays for.
			Assert.True(pController.menuManager.IsMenuActive((int)EMenuType.EvaluationWin));
			// Half the level's reward is the day part; with a reward of 300 it is 150.
			int tmpDay = pGame.GetRewardForLevel(pGame.GetPlayerData().GetLevel()) / 2;
			// Integer steps throughout: a day part of 150 gives 10 * 15 / 2 = 75, and a day part
			// of 155 gives the same 75 because 155 / 10 is 15.
			int tmpHealth = (100 / 10) * (tmpDay / 10) / 2;
			// Kills times the first wave's per-zombie reward, plus the two parts: 3 kills at 20
			// with the numbers above make 60 + 75 + 150 = 285.
			return tmpKills * pController.enemyWaveController.GetEnemyConfigForActualLevel().GetEnemyWaves()[0].rewardOneZombie + tmpHealth + tmpDay;
		}

		private static Button DoubleCoinsButton(CGameController pController)
		{
			// Passing true makes the search include inactive children, so the button is found even
			// when the offer is hidden and a test can assert that it is not shown.
			return pController.hud.evaluationController.GetComponentInChildren<CDoubleCoinsRewardedAdButton>(true).GetComponent<Button>();
		}

		/// <summary>The game's settings as the online-settings fetch leaves them.</summary>
		private static void OnlineSettings(string pJson)
		{
			// The JSON is stored first and the game reloads from the store, so the values hold for
			// the next level; the tests call this before EnterLevel.
			CSingleton<COnlineSettings>.Instance.SaveSettings(pJson);
			CSingleton<CZombieKiller>.Instance.ReloadOnlineSettings();
		}

		private static int InterstitialsShown()
		{
			// Every matching analytics hit recorded since boot counts, so the number only grows
			// within a test; the action must match the string exactly as written here.
			return CSingleton<CGoogleAnalyticsZK>.Instance.GetComponent<GoogleAnalyticsV4>().Hits.OfType<EventHitBuilder>()
				.Count(pHit => pHit.GetEventCategory() == "AdImpression" && pHit.GetEventAction() == "Interestial");
		}
		#endregion

		#region Main menu scene
		/// <summary>
		/// Holds the references BuildMainMenu wires, so tests reach the controller and the two
		/// pop-ups without searching the scene.
		/// </summary>
		private sealed class CMenuScene
		{
			public CMainMenuController controller;
			public CMainMenuManager manager;
			public CMenuPopupZK rateUs;
			public CMenuPopupZK topDeal;
		}

		/// <summary>The main menu of CTestScenes.BuildMenu with what its start and the rate-us and top-deal pop-ups use added:
		/// the rate-us after level 1, the gun select closed with its coins, the hint manager with its hint groups, the
		/// multiplayer lobby and the menu manager with the two pop-ups. Its other panels are not built.</summary>
		private static CMenuScene BuildMainMenu()
		{
			CMenuScene tmpScene = new CMenuScene();
			CTestScenes.BuildMenu(pMenu =>
			{
				GameObject tmpRoot = pMenu.root;
				tmpScene.controller = pMenu.controller;
				// With level 1 as the only rate-us level, a won game that reaches level 1 is the
				// one that qualifies.
				tmpScene.controller.eventManager.rateUsLevels = new List<int> { 1 };
				pMenu.gunSelectorMenu.gameObject.SetActive(false);
				tmpScene.controller.gunSelectController.coinsController = pMenu.coins;

				GameObject tmpHints = ChildObject(tmpRoot, "HintManager");
				tmpHints.SetActive(false);
				tmpScene.controller.hintManager = tmpHints.AddComponent<CHintManager>();
				// One CHintGroup per hint index in index order, so hintGroups[i] is the group of
				// hint i.
				for (int i = 0; i < CHintManager.HINTS_COUNT; i++)
				{
					tmpScene.controller.hintManager.hintGroups.Add(Child<CHintGroup>(tmpHints, "Hint" + i));
				}
				GameObject tmpLobby = ChildObject(tmpRoot, "MultiplayerMenu");
				tmpLobby.SetActive(false);
				tmpScene.controller.multiplayerMenuController = tmpLobby.AddComponent<CMultiplayerMenuController>();

				GameObject tmpCanvas = Child<RectTransform>(tmpRoot, "Canvas").gameObject;
				tmpScene.manager = tmpCanvas.AddComponent<CMainMenuManager>();
				// Set to the same id as the BaseMenu child below, so the manager's base id and its
				// base menu agree.
				CHost.SetField(tmpScene.manager, "baseMenuId", EGameMenuId.MainMenu_BaseMenu);
				tmpScene.controller.menuManager = tmpScene.manager;
				CMenuBaseZK tmpBase = Child<CMenuBaseZK>(tmpCanvas, "BaseMenu");
				CHost.SetField(tmpBase, "id", EGameMenuId.MainMenu_BaseMenu);
				CMenuBaseZK tmpMap = Child<CMenuBaseZK>(tmpCanvas, "LevelSelectMap");
				CHost.SetField(tmpMap, "id", EGameMenuId.MainMenu_LevelSelectMap);
				tmpScene.rateUs = Child<CMenuPopupZK>(tmpCanvas, "RateUs");
				CHost.SetField(tmpScene.rateUs, "id", EGameMenuId.RateUs);
				tmpScene.topDeal = Child<CMenuPopupZK>(tmpCanvas, "TopDeal");
				CHost.SetField(tmpScene.topDeal, "id", EGameMenuId.TopDeal);
				// Only the base menu and the level-select map are registered as menus and only the
				// rate-us and top-deal as pop-ups; any other panel lookup finds nothing.
				CHost.SetField(tmpScene.manager, "menus", new CMenuBase[] { tmpBase, tmpMap });
				CHost.SetField(tmpScene.manager, "popups", new CMenuPopup[] { tmpScene.rateUs, tmpScene.topDeal });
			});
			return tmpScene;
		}

		private static CMainMenuController Menu
		{
			get { return CSingleton<CMainMenuController>.Instance; }
		}

		/// <summary>The id of the pop-up the main menu shows, if any.</summary>
		private static int? ActualPopup()
		{
			CMenuBase tmpPopup = Menu.menuManager.GetActualPopUp();
			// The nullable id lets the tests compare with Assert.Null when no pop-up is open and
			// with the cast EGameMenuId otherwise.
			return tmpPopup == null ? (int?)null : tmpPopup.GetMenuId();
		}

		/// <summary>The save as after the menu's hints (the revolver and the pistol bought, the shop hint seen), so no hint can cover an offer.</summary>
		private static void HintsDone(CZombieKiller pGame)
		{
			pGame.GetPlayerData().weapons[EWeaponId.Revolver].unlocked = true;
			pGame.GetPlayerData().weapons[EWeaponId.Pistol].unlocked = true;
			// RateUsWaitsWhileAMenuHintCouldCoverIt skips this call and expects no pop-up, which
			// is what the two unlocks and this completed hint group change.
			pGame.HintDataManager.SetHintGroupComplete(CHintManager.HINT_6_GO_TO_SHOP, true);
		}
		#endregion

		#region Double coins
		[Fact]
		public void DoubleCoinsVideoDoublesTheLevelRewardOnce()
		{
			CZombieKiller tmpGame = this.Boot();
			// The chance is set to 100 before entering the level, so the button's presence
			// asserted below does not rest on a random draw.
			OnlineSettings("{\"chanceToMultiplyCoins\":\"100\"}");
			// Read before the game, so the later difference is this game's whole payout.
			int tmpBank = Bank();
			CGameController tmpController = EnterLevel(tmpGame, 0);
			int tmpReward = WinLevel(tmpGame, tmpController);
			Button tmpButton = DoubleCoinsButton(tmpController);
			Assert.True(tmpButton.gameObject.activeInHierarchy);
			Assert.True(tmpButton.interactable);

			Click(tmpButton);
			// 120 steps, two seconds at 60 a second, for the video to finish before the button is
			// checked.
			EngineHost.Run(60 * 2);

			Assert.False(tmpButton.gameObject.activeInHierarchy);
			Continue(tmpController);
			// The payout is exactly twice WinLevel's figure, and the button being gone means it
			// cannot be pressed a second time.
			Assert.Equal(tmpReward * 2, Bank() - tmpBank);
			this.AssertNoException();
		}

		[Fact]
		public void DoubleCoinsIsNotOfferedOnARepeatedLevel()
		{
			CZombieKiller tmpGame = this.Boot();
			OnlineSettings("{\"chanceToMultiplyCoins\":\"100\"}");
			// With the player at level 3, map level 1 is a level already passed; the offer must
			// stay hidden even at a chance of 100.
			tmpGame.GetPlayerData().level = 3;
			CGameController tmpController = EnterLevel(tmpGame, 1);
			WinLevel(tmpGame, tmpController);

			Assert.False(DoubleCoinsButton(tmpController).gameObject.activeInHierarchy);
			this.AssertNoException();
		}
		#endregion

		#region Interstitial
		[Fact]
		public void InterstitialShowsAfterAGameOnceTheTimeBetweenAdsHasPassedAndTheMenuFollows()
		{
			CZombieKiller tmpGame = this.Boot();
			// One below the day ads start, so the game entered next is on that level.
			tmpGame.GetPlayerData().level = tmpGame.settings.adsInterestStartDay - 1;
			// Steps past the minimal gap since boot: a gap of 30 seconds gives 30 * 60 + 1 = 1801
			// steps.
			EngineHost.Run((int)(tmpGame.settings.minimalSecondsBetweenAds * 60f) + 1);
			CGameController tmpController = EnterLevel(tmpGame, tmpGame.GetPlayerData().level);
			LoseDay(tmpController);

			Continue(tmpController);

			Assert.Equal(1, InterstitialsShown());
			// The pending flag is cleared once the ad has been shown, and the menu scene is active
			// afterwards.
			Assert.False(tmpGame.waitForInterestialToShow);
			Assert.Equal(CConfigGame.Instance.mainMenuSceneName, SceneManager.GetActiveScene().name);
			Assert.NotNull(Menu);

			// A second game straight after: too little time has passed since the first ad, so the
			// count must stay at 1 while the menu still loads.
			tmpController = EnterLevel(tmpGame, tmpGame.GetPlayerData().level);
			LoseDay(tmpController);
			Continue(tmpController);
			Assert.Equal(1, InterstitialsShown());
			Assert.Equal(CConfigGame.Instance.mainMenuSceneName, SceneManager.GetActiveScene().name);
			this.AssertNoException();
		}
		#endregion

		#region Rate us
		[Fact]
		public void RateUsOpensAfterAWonGameThatReachesARateUsLevel()
		{
			CZombieKiller tmpGame = this.Boot();
			HintsDone(tmpGame);
			CGameController tmpController = EnterLevel(tmpGame, 0);
			WinLevel(tmpGame, tmpController);

			Continue(tmpController);
			// No pop-up yet right after returning; it appears only after the following second of
			// steps.
			Assert.Null(ActualPopup());
			EngineHost.Run(60);

			Assert.Equal((int)EGameMenuId.RateUs, ActualPopup());
			this.AssertNoException();
		}

		[Fact]
		public void RateUsOpensWhenItsTimeHasPassedAndWaitsItsTimeAgain()
		{
			CZombieKiller tmpGame = this.Boot();
			HintsDone(tmpGame);
			// The menu is built directly, without a game, so only the rate-us timer can open the
			// pop-up.
			CMenuScene tmpScene = BuildMainMenu();
			EngineHost.Run(60 * 2);
			Assert.Null(ActualPopup());

			// Given one more than timeBetweenRateUs; before this call two seconds of steps showed
			// no pop-up.
			SpendInBackground(EEventId.RateUs, tmpScene.controller.eventManager.timeBetweenRateUs + 1);
			EngineHost.Run(60 * 2);

			Assert.Equal((int)EGameMenuId.RateUs, ActualPopup());
			// The timer restarts when the pop-up opens, and at most the two seconds just run have
			// passed since, so the remaining time lies between the full gap minus 2 and the full
			// gap.
			Assert.InRange(tmpScene.controller.eventController.GetRemainingTime((int)EEventId.RateUs), tmpScene.controller.eventManager.timeBetweenRateUs - 2, tmpScene.controller.eventManager.timeBetweenRateUs);
			this.AssertNoException();
		}

		[Fact]
		public void RateUsWaitsWhileAMenuHintCouldCoverIt()
		{
			this.Boot();
			// HintsDone is not called here, so the hints remain open and the due rate-us must not
			// appear.
			CMenuScene tmpScene = BuildMainMenu();
			EngineHost.Run(60 * 2);

			SpendInBackground(EEventId.RateUs, tmpScene.controller.eventManager.timeBetweenRateUs + 1);
			EngineHost.Run(60 * 2);

			Assert.Null(ActualPopup());
			this.AssertNoException();
		}
		#endregion

		#region Top deal
		/// <summary>A lost game on map level pLevel, back to the main menu.</summary>
		private static void LoseAndGoToMenu(CZombieKiller pGame, int pLevel)
		{
			CGameController tmpController = EnterLevel(pGame, pLevel);
			LoseDay(tmpController);
			Continue(tmpController);
		}

		[Fact]
		public void TopDealIsOfferedAfterTheFirstLostGameFromItsDayThenWhenItsTimeHasPassed()
		{
			CZombieKiller tmpGame = this.Boot();
			HintsDone(tmpGame);
			// One below the top-deal day; TopDealIsNotOfferedBeforeItsDay uses two below and
			// expects no offer.
			tmpGame.GetPlayerData().level = CConfigGame.Instance.GetTopDealAvailableDay() - 1;

			LoseAndGoToMenu(tmpGame, tmpGame.GetPlayerData().level);
			EngineHost.Run(60);
			Assert.Equal((int)EGameMenuId.TopDeal, ActualPopup());
			Assert.True(tmpGame.firstTopDealOfferShowed);

			// A second lost game right after the first offer: the menu is rebuilt and, with the
			// gap not passed, no pop-up opens.
			LoseAndGoToMenu(tmpGame, tmpGame.GetPlayerData().level);
			EngineHost.Run(60 * 2);
			Assert.Null(ActualPopup());

			// Only after the top-deal timer is given more than timeBetweenTopDeals does the offer
			// return.
			SpendInBackground(EEventId.TopDeal, Menu.eventManager.timeBetweenTopDeals + 1);
			EngineHost.Run(60 * 2);
			Assert.Equal((int)EGameMenuId.TopDeal, ActualPopup());
			this.AssertNoException();
		}

		[Fact]
		public void TopDealIsNotOfferedBeforeItsDay()
		{
			CZombieKiller tmpGame = this.Boot();
			HintsDone(tmpGame);
			tmpGame.GetPlayerData().level = CConfigGame.Instance.GetTopDealAvailableDay() - 2;

			LoseAndGoToMenu(tmpGame, tmpGame.GetPlayerData().level);
			EngineHost.Run(60 * 2);

			Assert.Null(ActualPopup());
			// The flag stays false, so the first offer is still pending for a later game.
			Assert.False(tmpGame.firstTopDealOfferShowed);
			this.AssertNoException();
		}
		#endregion
	}
}
