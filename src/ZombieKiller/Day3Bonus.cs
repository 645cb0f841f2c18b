/*
 * Tracks a three-day play streak stored in playerData.day3BonusData slots 0 to 4 and shows it as
 * three checks with a claim button. ReInit counts a new day the first time it runs on a different
 * day of the year, then redraws checks and button; Init hooks it to both menus' open events.
 * Claiming records the current count as the claim point, which sets DayNumber back to 0, and puts
 * the reward in the coin bank, from where CCoinsController moves it into the total on its next
 * FirstFrame.
 */
using System;
using SolvoTix;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

namespace ZombieKiller {
	public class Day3Bonus : CExtendedMonoBehaviour {
		private const int notificationId = 696969;

		#region Inspector
		[SerializeField]
		private CUIBaseMenu baseMenu = null;
		[SerializeField]
		private CUIGunSelectorMenu gunSelectorMenu = null;
		[SerializeField]
		private GameObject giftAlert = null;
		[SerializeField]
		private Text rewardText = null;
		[SerializeField]
		private Button claimButton = null;
		[SerializeField]
		private CScaleAnimationComponent clamButtonScaleAnimation = null;
		[SerializeField]
		private Text claimButtonText = null;
		[SerializeField]
		private GameObject[] checks = new GameObject[3];
		#endregion

		#region Properties
		/// <summary>
		/// Each property converts its slot on read and casts back on write, so the values persist
		/// with playerData.
		/// </summary>
		private ObscuredInt DaysPlayed {
			get { return Convert.ToInt32(CSingleton<CZombieKiller>.Instance.playerData.day3BonusData [0]); }
			set { CSingleton<CZombieKiller>.Instance.playerData.day3BonusData [0] = (int)value; }
		}
		private ObscuredInt LastDayPlayed {
			get { return Convert.ToInt32(CSingleton<CZombieKiller>.Instance.playerData.day3BonusData [1]); }
			set { CSingleton<CZombieKiller>.Instance.playerData.day3BonusData [1] = (int)value; }
		}
		private ObscuredInt LastRewardClaimedDay {
			get { return Convert.ToInt32(CSingleton<CZombieKiller>.Instance.playerData.day3BonusData [2]); }
			set { CSingleton<CZombieKiller>.Instance.playerData.day3BonusData [2] = (int)value; }
		}
		private ObscuredInt LastSeenDay {
			get { return Convert.ToInt32(CSingleton<CZombieKiller>.Instance.playerData.day3BonusData [3]); }
			set { CSingleton<CZombieKiller>.Instance.playerData.day3BonusData [3] = (int)value; }
		}
		private ObscuredBool Seen {
			get { return Convert.ToBoolean(CSingleton<CZombieKiller>.Instance.playerData.day3BonusData [4]); }
			set { CSingleton<CZombieKiller>.Instance.playerData.day3BonusData [4] = (bool)value; }
		}

		public bool Show {
			get { return CSingleton<CZombieKiller>.Instance.hasPlayed; }
		}
		/// <summary>
		/// Days counted since the last claim; DaysPlayed 7 and LastRewardClaimedDay 4 give 3, which
		/// equals checks.Length, so the challenge is finished.
		/// </summary>
		private int DayNumber {
			get { return DaysPlayed - LastRewardClaimedDay; }
		}
		private bool ChallengeFinished {
			get { return DayNumber >= checks.Length; }
		}
		private int CheckIndex {
			// Index of the last lit check: DayNumber 1 gives 0, 2 gives 1, and 3 or more gives 2.
			get { return ChallengeFinished ? checks.Length - 1 : DayNumber - 1; }
		}
		private ObscuredInt Reward {
			get { return CScriptableSingleton<CConfigGame>.Instance.Get3DayBonus(); }
		}
		#endregion

		#region Awake
		void Awake() {
			CAssert.IsAssigned(baseMenu);
			CAssert.IsAssigned(gunSelectorMenu);
			CAssert.IsAssigned(giftAlert);
			CAssert.IsAssigned(rewardText);
			CAssert.IsNull(checks);
			for (var i = 0; i < checks.Length; i++) {
				CAssert.IsAssigned(checks [i]);
			}
			CAssert.IsAssigned(claimButton);
			CAssert.IsAssigned(clamButtonScaleAnimation);
			CAssert.IsAssigned(claimButtonText);
		}

		public void Init() {
			ReInit();

			// Opening the base menu refreshes state, then plays the animation for today's check.
			baseMenu.OnMenuOpen += () => {
				ReInit();
				AnimateCheck();
			};

			gunSelectorMenu.OnMenuOpen += () => {
				ReInit();
				// The gift alert shows when the reward is ready, or when the checks were never
				// seen and the player's day is 3 or more.
				giftAlert.SetActive(ChallengeFinished || !Seen && CSingleton<CZombieKiller> .Instance.playerData .GetDay() >= 3);
			};

			claimButton.onClick.AddListener(ClaimReward);
		}
		#endregion

		#region Reinit
		private void ReInit() {
			rewardText.text = CMenuEffect.GetNumber(Reward, "{0:#,0}");
			// Only the day of year is compared, so any change of that value, including day 365 to
			// day 1, counts as a new day played.
			if (LastDayPlayed != UnbiasedTime.Instance.Now().DayOfYear) {
				DaysPlayed++;
				LastDayPlayed = UnbiasedTime.Instance.Now().DayOfYear;

				//Notifications
				if (DayNumber == 2) {
					CNotificationsUT.SetNotificationInMinutes(1440,       //24hoursIn1440mins
						notificationId,
						CSingleton<CTranslation>.Instance.GetText("3DayBonus.NotificationTitle"),
						CSingleton<CTranslation>.Instance.GetText("3DayBonus.NotificationText"),
						"custom_notification2"
					);
				} else if (ChallengeFinished) {
					CNotificationsUT.CancelNotificationWithId(notificationId);
				}
				CSingleton<CGoogleAnalyticsZK>.Instance.Log3DayBonusDay(DaysPlayed);
			}
			ResetChecks();
			// The whole panel stays hidden until CZombieKiller.hasPlayed is true.
			gameObject.SetActive(Show);
		}

		private void AnimateCheck() {
			// Plays at most once per day of year, because LastSeenDay is set afterwards; the check
			// scales to 2x over 2 seconds after a 0.3 second delay, then back once.
			if (Show && LastSeenDay != UnbiasedTime.Instance.Now().DayOfYear) {
				checks [CheckIndex].SetActive(true);
				LeanTween.scale(checks[CheckIndex], Vector3.one * 2f, 2f)
					.setEase(LeanTweenType.easeOutElastic)
					.setDelay(0.3f)
					.setLoopPingPong(1);
				Seen = true;
				LastSeenDay = UnbiasedTime.Instance.Now().DayOfYear;
			}
		}
		private void ResetChecks() {
			for (int i = 0; i < checks.Length; i++) {
				// Checks up to and including CheckIndex are lit and the rest hidden.
				checks [i].SetActive(i <= CheckIndex);
			}
			// The claim button is enabled and pulsing only when the streak is finished.
			if (ChallengeFinished) {
				claimButton.interactable = true;
				clamButtonScaleAnimation.StartPulse();
				claimButtonText.color = Color.white;
			} else {
				claimButton.interactable = false;
				clamButtonScaleAnimation.StopPulse(false);
				claimButtonText.color = Color.gray;
			}
		}
		#endregion

		#region Claim
		private void ClaimReward() {
			// Setting the claim point first makes DayNumber 0, so ResetChecks disables the button
			// before the reward is banked.
			LastRewardClaimedDay = DaysPlayed;
			ResetChecks();
			CCoinsController.AddCoinsToBank(Reward);
			CSingleton<CMainMenuController>.Instance.effectsManager.Day3BonusEffect();
			CSingleton<CGoogleAnalyticsZK>.Instance.Log3DayBonusClaimed(DaysPlayed);
		}
		#endregion
	}
}
