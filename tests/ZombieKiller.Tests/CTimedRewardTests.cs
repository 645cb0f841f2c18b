/*
 * Exercises the main menu's timed rewards under xUnit: the hour bonus, the free-money rewarded
 * video, the three-day bonus and the scheduled notifications. Each test boots the game, builds the
 * menu by adding components and setting their fields by name, steps one frame, then clicks, waits
 * and checks coins, button state, player prefs and scheduled notifications. Reboot quits the
 * engine and boots again, so only persisted state survives it. Tests that shift
 * UnbiasedTime.timeOffset set it back to zero in a finally block, so a failing assert cannot leave
 * later tests on a shifted clock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolvoTix;
using UnityEngine;
using UnityEngine.UI;
using UTNotifications;
using Xunit;
using ZombieKiller.Player;
using static ZombieKiller.Tests.CTestScenes;

namespace ZombieKiller.Tests
{
	/// <summary>Timed rewards, rewarded videos, interstitials and notifications.</summary>
	public class CTimedRewardTests : CGameTestBase
	{
		#region Scene
		/// <summary>The parts of the main-menu scene that the timed rewards use, as the scene holds them.</summary>
		private sealed class CMenuScene
		{
			public CUIGunSelectorMenu gunSelectorMenu;
			public CUIBaseMenu baseMenu;
			public Button hourButton;
			public CHourBonusButtonMoney hourBonus;
			public Button freeMoneyButton;
			public CFreeMoneyRewardedAdButton freeMoney;
		}

		/// <summary>The main menu of CTestScenes.BuildMenu with the base menu and the gun select's hour-bonus and free-money buttons added.</summary>
		private static CMenuScene BuildMenu()
		{
			// The fields are filled inside the callback given to CTestScenes.BuildMenu, and the
			// returned object holds whatever that callback set.
			CMenuScene tmpScene = new CMenuScene();
			CTestScenes.BuildMenu(pMenu =>
			{
				tmpScene.baseMenu = Child<CUIBaseMenu>(pMenu.root, "BaseMenu");
				tmpScene.gunSelectorMenu = pMenu.gunSelectorMenu;
				GameObject tmpGunSelect = pMenu.gunSelectorMenu.gameObject;

				// hour bonus button
				tmpScene.hourButton = Child<Button>(tmpGunSelect, "HourBonusButton");
				tmpScene.hourBonus = tmpScene.hourButton.gameObject.AddComponent<CHourBonusButtonMoney>();
				// CHost.SetField sets fields by name, so each string must match a field name of
				// the component exactly.
				CHost.SetField(tmpScene.hourBonus, "menuBase", tmpScene.gunSelectorMenu);
				CHost.SetField(tmpScene.hourBonus, "textReward", Child<Text>(tmpScene.hourButton.gameObject, "Reward"));
				CHost.SetField(tmpScene.hourBonus, "eventid", EEventId.HourBonus);
				CHost.SetField(tmpScene.hourBonus, "timeText", Child<Text>(tmpScene.hourButton.gameObject, "Time"));
				CHost.SetField(tmpScene.hourBonus, "finalTextId", "Notifications.HourBonusHeader");
				CUIHourBonusButton tmpHourBonusHandler = tmpScene.hourButton.gameObject.AddComponent<CUIHourBonusButton>();
				// A click on the hour button goes to CUIHourBonusButton.button_GetBonus, not to
				// the CHourBonusButtonMoney component.
				tmpScene.hourButton.onClick.AddListener(tmpHourBonusHandler.button_GetBonus);

				// free money for a video
				tmpScene.freeMoneyButton = Child<Button>(tmpGunSelect, "FreeMoneyButton");
				tmpScene.freeMoney = tmpScene.freeMoneyButton.gameObject.AddComponent<CFreeMoneyRewardedAdButton>();
				CHost.SetField(tmpScene.freeMoney, "textReward", Child<Text>(tmpScene.freeMoneyButton.gameObject, "Reward"));
				CHost.SetField(tmpScene.freeMoney, "freeMoneyButton", tmpScene.freeMoneyButton);
				CHost.SetField(tmpScene.freeMoney, "highlight", tmpScene.freeMoneyButton.gameObject.AddComponent<CScaleAnimationComponent>());
				CHost.SetField(tmpScene.freeMoney, "menuBase", tmpScene.gunSelectorMenu);
				// The gun selector menu also holds the free-money component, so the link runs both
				// ways.
				CHost.SetField(tmpScene.gunSelectorMenu, "freeMoneyRewardedAdButton", tmpScene.freeMoney);
				tmpScene.freeMoneyButton.onClick.AddListener(tmpScene.freeMoney.OnClickFreeMoneyButton);
			});
			return tmpScene;
		}

		/// <summary>The menu after its first frame (its Start has run).</summary>
		private static CMenuScene OpenMenu()
		{
			CMenuScene tmpScene = BuildMenu();
			EngineHost.Step();
			return tmpScene;
		}

		private void Reboot()
		{
			// After Quit and Boot, anything the game does not persist is lost, which is what the
			// restart tests rely on.
			EngineHost.Quit();
			this.Boot();
		}

		private static CZombieKiller Game
		{
			get { return CSingleton<CZombieKiller>.Instance; }
		}

		private static ScheduledNotification Notification(int pId)
		{
			// SingleOrDefault gives null when no notification has the id and throws when two share
			// it, so each lookup also checks that the id is not scheduled twice.
			return Manager.Instance.ScheduledNotifications.SingleOrDefault(pItem => pItem.id == pId);
		}

		/// <summary>Minutes from now until the notification fires.</summary>
		private static double MinutesTo(ScheduledNotification pNotification)
		{
			// Rounding to whole minutes absorbs the time the test itself takes: a trigger 179.98
			// minutes away reads as 180.
			return Math.Round((pNotification.triggerDateTime - DateTime.Now).TotalMinutes);
		}
		#endregion

		#region Hour bonus
		[Fact]
		public void HourBonusPaysThreeDayRewardsOnceItsTimerHasRunOut()
		{
			this.Boot();
			CMenuScene tmpScene = OpenMenu();
			int tmpCoins = Game.GetCoins();
			// The hour bonus pays three times the reward for the current level.
			int tmpReward = Game.GetRewardForCurrentLevel() * 3;

			// Clicking before the first countdown has run out pays nothing but still leaves the
			// button disabled.
			Click(tmpScene.hourButton);
			Wait(1);
			Assert.Equal(tmpCoins, (int)Game.GetCoins());
			Assert.False(tmpScene.hourButton.interactable);

			// Running the event's clock one unit past FirstCountdown makes the bonus claimable
			// again.
			SpendInBackground(EEventId.HourBonus, CEventManager.FirstCountdown + 1);
			Assert.True(tmpScene.hourButton.interactable);
			Click(tmpScene.hourButton);

			Assert.Equal(tmpCoins + tmpReward, (int)Game.GetCoins());
			Assert.False(tmpScene.hourButton.interactable);
			// The range allows up to two units to pass between the claim and this check.
			Assert.InRange(tmpScene.hourBonus.GetRemainingTime(), CEventManager.StandartCountdown - 2, CEventManager.StandartCountdown);
			// After a claim, notification 777 is moved to 180 minutes, three hours ahead.
			Assert.Equal(180, MinutesTo(Notification(777)));
		}

		[Fact]
		public void FirstStartSchedulesTheHourBonusNotificationOnce()
		{
			this.Boot();
			OpenMenu();
			// The first start schedules notification 777 four minutes out, and the second start
			// schedules none.
			Assert.Equal(4, MinutesTo(Notification(777)));

			this.Reboot();
			OpenMenu();
			Assert.Null(Notification(777));
		}

		[Fact]
		public void AfterTheFirstClaimTheBonusWaitsThreeHoursAlsoAfterARestart()
		{
			this.Boot();
			CMenuScene tmpScene = OpenMenu();
			SpendInBackground(EEventId.HourBonus, CEventManager.FirstCountdown + 1);
			Wait(1);
			Click(tmpScene.hourButton);

			this.Reboot();
			tmpScene = OpenMenu();
			int tmpCoins = Game.GetCoins();
			// StandartCountdown - 60 leaves the timer 60 units short, so this click must pay
			// nothing.
			SpendInBackground(EEventId.HourBonus, CEventManager.StandartCountdown - 60);
			Wait(1);
			Click(tmpScene.hourButton);
			Assert.Equal(tmpCoins, (int)Game.GetCoins());

			// The 61 extra units put the clock one past StandartCountdown, and the bonus pays.
			SpendInBackground(EEventId.HourBonus, 61);
			Wait(1);
			Click(tmpScene.hourButton);
			Assert.Equal(tmpCoins + Game.GetRewardForCurrentLevel() * 3, (int)Game.GetCoins());
		}
		#endregion

		#region Free money for a video
		[Fact]
		public void FreeMoneyVideoPaysTheDayRewardAndCountsTheView()
		{
			this.Boot();
			CMenuScene tmpScene = OpenMenu();
			Wait(1);
			Assert.True(tmpScene.freeMoneyButton.interactable);
			int tmpCoins = Game.GetCoins();

			Click(tmpScene.freeMoneyButton);
			Wait(0.1f);

			Assert.Equal(tmpCoins + Game.GetRewardForCurrentLevel(), (int)Game.GetCoins());
			// The stored value ends in "|1" after one view.
			Assert.EndsWith("|1", CPlayerPrefsX.GetString("gunSelectRewAds", ""));
			// Another video is still offered after the reward has been paid.
			Assert.True(Game.adController.IsRewardedVideoAvailable());
		}

		[Fact]
		public void FreeMoneyVideoIsRefusedPastTheDailyCapUntilTheNextDay()
		{
			this.Boot();
			CMenuScene tmpScene = OpenMenu();
			// Each pass claims one video until the daily cap maxDayRewardedVideo is reached, and
			// the click after the loop is the one refused.
			for (int i = 0; i < Game.settings.maxDayRewardedVideo; i++)
			{
				Wait(1);
				Click(tmpScene.freeMoneyButton);
			}
			Wait(1);
			int tmpCoins = Game.GetCoins();
			Click(tmpScene.freeMoneyButton);
			Wait(1);
			Assert.False(tmpScene.freeMoneyButton.interactable);
			Assert.Equal(tmpCoins, (int)Game.GetCoins());

			this.Reboot();
			tmpScene = OpenMenu();
			Wait(1);
			Assert.False(tmpScene.freeMoneyButton.interactable);

			try
			{
				// 24 * 60 * 60 moves UnbiasedTime one day forward, in seconds, so the restart
				// below falls on the next day.
				UnbiasedTime.timeOffset = 24 * 60 * 60;
				this.Reboot();
				tmpScene = OpenMenu();
				Wait(1);
				Click(tmpScene.freeMoneyButton);
				Wait(0.1f);
				Assert.Equal(tmpCoins + Game.GetRewardForCurrentLevel(), (int)Game.GetCoins());
			}
			finally
			{
				UnbiasedTime.timeOffset = 0;
			}
		}
		#endregion

		#region Three-day bonus
		/// <summary>The three-day bonus panel of the base menu, after the menu's Init has given it its listeners.</summary>
		private static Day3Bonus OpenDay3Bonus(CMenuScene pScene, out Button pClaimButton)
		{
			GameObject tmpObject = ChildObject(pScene.baseMenu.gameObject, "Day3Bonus");
			// The object stays inactive while its fields are set, because Unity runs a component's
			// Awake only once its object becomes active. The component therefore starts with every
			// field wired, and Init is called after that.
			tmpObject.SetActive(false);
			Day3Bonus tmpBonus = tmpObject.AddComponent<Day3Bonus>();
			pClaimButton = Child<Button>(tmpObject, "ClaimButton");
			CHost.SetField(tmpBonus, "baseMenu", pScene.baseMenu);
			CHost.SetField(tmpBonus, "gunSelectorMenu", pScene.gunSelectorMenu);
			CHost.SetField(tmpBonus, "giftAlert", ChildObject(tmpObject, "GiftAlert"));
			CHost.SetField(tmpBonus, "rewardText", Child<Text>(tmpObject, "Reward"));
			CHost.SetField(tmpBonus, "claimButton", pClaimButton);
			CHost.SetField(tmpBonus, "clamButtonScaleAnimation", pClaimButton.gameObject.AddComponent<CScaleAnimationComponent>());
			CHost.SetField(tmpBonus, "claimButtonText", Child<Text>(pClaimButton.gameObject, "Text"));
			CHost.SetField(tmpBonus, "checks", new[] { ChildObject(tmpObject, "Check1"), ChildObject(tmpObject, "Check2"), ChildObject(tmpObject, "Check3") });
			tmpObject.SetActive(true);
			tmpBonus.Init();
			return tmpBonus;
		}

		/// <summary>A start of the game pDay days after the first one, the base menu open.</summary>
		private Button PlayDay(int pDay)
		{
			// 24L makes the product a long, so pDay 5 gives 432000 seconds without int overflow.
			UnbiasedTime.timeOffset = pDay * 24L * 60 * 60;
			this.Reboot();
			// Set before OpenMenu, so the menu's first frame already sees it.
			Game.hasPlayed = true;
			Button tmpClaimButton;
			OpenDay3Bonus(OpenMenu(), out tmpClaimButton);
			return tmpClaimButton;
		}

		[Fact]
		public void ThreeDayBonusPaysIntoTheBankOnTheThirdDayPlayed()
		{
			this.Boot();
			try
			{
				Button tmpClaim = this.PlayDay(0);
				// A claim on the first day played pays nothing: key "1" stays at 0.
				Click(tmpClaim);
				Assert.False(tmpClaim.interactable);
				Assert.Equal(0, CPlayerPrefsX.GetInt("1", 0));

				tmpClaim = this.PlayDay(1);
				Assert.False(tmpClaim.interactable);
				// On the second day, notification 696969 is scheduled one day ahead.
				Assert.Equal(24 * 60, MinutesTo(Notification(696969)));

				tmpClaim = this.PlayDay(2);
				Assert.True(tmpClaim.interactable);
				Click(tmpClaim);
				// The third day pays six times the current level reward into key "1", twice the
				// hour bonus.
				Assert.Equal(Game.GetRewardForCurrentLevel() * 6, CPlayerPrefsX.GetInt("1", 0));
				Assert.False(tmpClaim.interactable);
				// Convert.ToInt32 lets the first three stored entries compare as ints, whatever
				// type they are stored as.
				Assert.Equal(new object[] { 3, (int)UnbiasedTime.Instance.Now().DayOfYear, 3 }, Game.playerData.day3BonusData.Take(3).Select(pItem => (object)Convert.ToInt32(pItem)));
			}
			finally
			{
				UnbiasedTime.timeOffset = 0;
			}
		}

		[Fact]
		public void ThreeDayBonusCountsDaysPlayedOnceEachAndAMissedDayBreaksNothing()
		{
			this.Boot();
			try
			{
				this.PlayDay(0);
				// Two starts on day 0 count as one day played.
				Button tmpClaim = this.PlayDay(0);
				Assert.Equal(1, Convert.ToInt32(Game.playerData.day3BonusData[0]));

				this.PlayDay(2);
				// Days 0, 2 and 5 make three days played, so the gaps between them do not stop the
				// claim.
				tmpClaim = this.PlayDay(5);
				Assert.True(tmpClaim.interactable);
			}
			finally
			{
				UnbiasedTime.timeOffset = 0;
			}
		}
		#endregion

		#region Notifications
		[Fact]
		public void StartSchedulesTheDailyReminders()
		{
			this.Boot();
			// Boot alone, without the menu, schedules reminders 1024, 1048 and 1072 at 24, 48 and
			// 72 hours.
			Assert.Equal(new[] { 24 * 60.0, 48 * 60.0, 72 * 60.0 }, new[] { 1024, 1048, 1072 }.Select(pId => MinutesTo(Notification(pId))));
		}
		#endregion
	}
}
