/*
 * Gathers round statistics through the public Add, Init and Set methods, then turns them into coin
 * rewards and shows them on the evaluation screen. RefreshMenu must run after the stats are
 * recorded: when calculateRewards is set it first runs CalculateRewards, which fills the reward
 * fields and totalReward only in single-player and tutorial modes, and then RefreshText, which
 * displays those fields. Animating the total re-enables the continue button on completion.
 * SetContinue banks totalReward and may advance the level. A language change redraws the texts
 * without animation.
 */
using UnityEngine;
using UnityEngine.UI;

using CodeStage.AntiCheat.ObscuredTypes;

using ZombieKiller.Network;
using SolvoTix;

using Firebase.Analytics;

namespace ZombieKiller
{
	/// <summary>
	/// Controller evaluation menu.
	/// </summary>
	public class CEvaluationController : MonoBehaviour
	{
		[SerializeField, Tooltip("Povinne. Reference na header text.")]
		private Text headerText;
		[SerializeField, Tooltip("Povinne. Reference na celkový reward text.")]
		private Text textTotalReward;
        [SerializeField]
        private Text textHeadshots;
        [SerializeField]
        private Text textHealth;
        [SerializeField]
        private Text textRewardZombie;
        [SerializeField]
        private Text textRewardHeadshots;
        [SerializeField]
        private Text textRewardHealth;
        [SerializeField]
        private Text textRewardDay;
        [SerializeField, Tooltip("Povinne. Reference na button continue.")]
		private GameObject buttonContinue;
        [SerializeField, Tooltip("Povinne. Reference on double coin button controller.")]
        private CDoubleCoinsRewardedAdButton buttonDoubleCoins;

        /// <summary>
        /// Raw counters for the round; numberOfHits is the divisor of the headshot percentage and
        /// numberOfHeadshots its numerator.
        /// </summary>
        private int numberOfShots = 0;
        private int numberOfHits = 0;
        private int numberOfHeadshots = 0;

        /// <summary>
        /// Reward amounts use the anti-cheat ObscuredInt type, so they are kept encoded in memory
        /// and cast to int where plain arithmetic or display is needed.
        /// </summary>
        private ObscuredInt rewardZombie = 0;
        private ObscuredInt rewardHeadshots = 0;
        private ObscuredInt rewardHealth = 0;
        private ObscuredInt rewardDay = 0;
        private ObscuredInt totalReward = 0;

        private const string TEXT_NO = "0";
		private const float ANIM_TIME = 1;

        private bool isWin = false;
        private bool isCanceled = false;
        public bool calculateRewards = false;

        /// <summary>
        /// Scales every reward on a repeated level; 0.2 keeps a fifth of each, and the repeat-day
        /// text shows it as 20.
        /// </summary>
        private float levelRepetitionCoefficient = 0.2f;

        [SerializeField]
        private Text repeatDayText;

        [Space(10.0f)]
        [SerializeField]
        private Text dayText;


        #region GameObject Lifecycle.
        /// <summary>
        /// Subscribes to language changes here and unsubscribes in OnDestroy, so the handler never
        /// outlives the component.
        /// </summary>
        private void Awake()
        {
            CAssert.IsAssigned(repeatDayText);
            CAssert.IsAssigned(dayText);

            CSingleton<CTranslation>.Instance.OnLanguageChanged += OnLanguageChanged;
        }

        private void OnDestroy()
        {
            // Skips the unsubscription when the translation singleton no longer exists.
            if (!CSingleton<CTranslation>.IsNull)
            {
                CSingleton<CTranslation>.Instance.OnLanguageChanged -= OnLanguageChanged;
            }
        }
        #endregion

        public void RefreshMenu()
        {
            if (calculateRewards)
            {
                CalculateRewards();
                RefreshText();
                buttonDoubleCoins.Init();
            }
        }

        public void SetContinue()
        {
            // The total is banked on a loss as well; only the level increment below depends on a
            // win.
            CCoinsController.AddCoinsToBank(totalReward);
            // The level advances only after a single-player win and only when the player data
            // allows another increment.
            if (isWin && CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.SinglePlayerGameMode && CSingleton<CZombieKiller>.Instance.GetPlayerData().CanLevelIncrement())
            {
                CSingleton<CZombieKiller>.Instance.LevelIncrement();
                // Runs after LevelIncrement, so the logged day is the newly reached one, logged
                // together with the coins plus this round's total.
                CSingleton<CGoogleAnalyticsZK>.Instance.LogGBDayMoney((int)CSingleton<CZombieKiller>.Instance.GetCoins() + (int)this.totalReward, CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapDay());
            }
        }

        public void AddShotsStat(int pValue = 1)
        {
            this.numberOfShots += pValue;
        }

        public int GetShotsStat()
        {
            return this.numberOfShots;
        }

        public void AddHitsStat()
        {
            this.numberOfHits += 1;
        }

        public void AddZombieRewardStat(int pValue)
        {
            this.rewardZombie += pValue;
        }

        public void InitRewardDay(int pRewardDay)
        {
            this.rewardDay = pRewardDay;
        }

        public void AddHeadshotsStat()
        {
            this.numberOfHeadshots += 1;
        }

        public void SetWin(bool pIsWin)
        {
            this.isWin = pIsWin;
        }

        public void SetGameCanceled(bool pIsCanceled)
        {
            this.isCanceled = pIsCanceled;
        }

        public void RefreshTotalRewardText(bool animateValues = true)
        {
            if (animateValues)
                CMenuEffect.AnimateNumber(textTotalReward, 0, this.totalReward, ANIM_TIME, this.OnCompleteAnimationText);
            else
                textTotalReward.text = CMenuEffect.GetNumber(this.totalReward);
        }

        public void MultiplyTotalReward(float multiplyReward)
        {
            // Scales the total in place and truncates, e.g. 125 × 1.5 = 187.5 becomes 187. Each
            // call compounds on the previous result.
            this.totalReward = (int)(this.totalReward * multiplyReward); 
        }

        private void OnLanguageChanged(CTranslation pTranslationText)
        {
            // Redraws with the current values and no animation, then rebuilds the repeat-day line
            // in the new language.
            this.RefreshText(false);
            repeatDayText.text = CSingleton<CTranslation>.Instance.GetText("EvalutionMenu.RepeatDay", (int)(levelRepetitionCoefficient * 100));
        }
        #region Private Methods.
        private void RefreshText(bool animateValues = true)
        {
            if (this.isWin)
                this.headerText.text = CSingleton<CTranslation>.Instance.GetText("EvalutionMenu.Win");
            else
                this.headerText.text = CSingleton<CTranslation>.Instance.GetText("EvalutionMenu.Lose");

            // A canceled multiplayer game replaces the win or lose header.
            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode && isCanceled)
                this.headerText.text = CSingleton<CTranslation>.Instance.GetText("EvalutionMenu.GameCanceled");

            //reward zombie
            if (animateValues)
                CMenuEffect.AnimateNumber(textRewardZombie, 0, this.rewardZombie, ANIM_TIME);
            else
                textRewardZombie.text = CMenuEffect.GetNumber(this.rewardZombie);

            // headshots
            float headshotsPercentage = GetHeadshotsPercentage();
            // The 50% threshold matches the one CalculateRewards uses to zero the headshot reward,
            // and 50 is also passed into the translated label.
            bool isHeadShotRewardBigEnough = (headshotsPercentage >= 50f);
            string headshotsText = CSingleton<CTranslation>.Instance.GetText("EvalutionMenu.Headshots", 50);
            if (animateValues)
                CMenuEffect.AnimateNumberInText(textHeadshots, headshotsText + " (", "%)", 0, (int)headshotsPercentage, ANIM_TIME);
            else
                textHeadshots.text = headshotsText + " (" + ((int)headshotsPercentage).ToString() + "%)";

            if (isHeadShotRewardBigEnough)
            {
                if (animateValues)
                    CMenuEffect.AnimateNumber(textRewardHeadshots, 0, this.rewardHeadshots, ANIM_TIME);
                else
                    textRewardHeadshots.text = CMenuEffect.GetNumber(this.rewardHeadshots);
            }
            else
            {
                // Below the threshold a fixed "0" is written instead of the stored reward.
                textRewardHeadshots.text = TEXT_NO;
            }

            // health
            float health = Mathf.Max((int)CSingleton<CGameController>.Instance.playerController.healthController.health, 0);
            bool isHPRewardBigEnough = (health >= 50f);
            string healthText = CSingleton<CTranslation>.Instance.GetText("EvalutionMenu.Health", 50);
            if (animateValues)
                CMenuEffect.AnimateNumberInText(textHealth, healthText + " (", "%)", 0, (int)health, ANIM_TIME);
            else
                textHealth.text = healthText + " (" + ((int)health).ToString() + "%)";

            if (isHPRewardBigEnough)
            {
                if (animateValues)
                    CMenuEffect.AnimateNumber(textRewardHealth, 0, this.rewardHealth, ANIM_TIME);
                else
                    textRewardHealth.text = CMenuEffect.GetNumber(this.rewardHealth);
            }
            else
            {
                textRewardHealth.text = TEXT_NO;
            }

            // Reward for day.
            if (animateValues)
                CMenuEffect.AnimateNumber(textRewardDay, 0, (int)this.rewardDay, ANIM_TIME);
            else
                textRewardDay.text = CMenuEffect.GetNumber(this.rewardDay);


            RefreshTotalRewardText(animateValues);
		}

		private void CalculateRewards()
		{
            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.SinglePlayerGameMode || CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.TutorialGameMode)
            {
                // Day incrementation level and bonus are disabled in SinglePlayer when trying again (failed try) already unlocked bonus level.
                bool isLevelIncrementationDisabled = !CSingleton<CZombieKiller>.Instance.GetPlayerData().IsPlayingNewLevel();
               
                // headshots
                this.rewardHeadshots = (int)(this.rewardZombie * (this.GetHeadshotsPercentage() / 100f));
                this.rewardHeadshots /= 2;  // Half award for headshots.
                
                // A percentage below 50 cancels the headshot reward entirely.
                if (this.GetHeadshotsPercentage() < 50)
                    this.rewardHeadshots = 0;

                // health
                this.rewardHealth = (((int)CSingleton<CGameController>.Instance.playerController.healthController.health / 10) * ((int)rewardDay/10));
                this.rewardHealth /= 2; //Half award for health.

                if ((int)CSingleton<CGameController>.Instance.playerController.healthController.health < 50)
                    this.rewardHealth = 0;

                // A repeated level (not a new one) drops this bonus in the step below.
                int rewardBonusForLevel = CSingleton<CZombieKiller>.Instance.GetRewardBonusForCurrentLevel();
                
                // If repeat of level, there will be no bonus level.
                if (isLevelIncrementationDisabled)
                    rewardBonusForLevel = 0;

                //day
                this.rewardDay = this.isWin ? rewardDay + rewardBonusForLevel : 0;
                
                // If repeat of level, repetition bonus will be applied
                if (isLevelIncrementationDisabled)
                {
                    // Shows the repeat notice with the coefficient as a percentage.
                    repeatDayText.text = CSingleton<CTranslation>.Instance.GetText("EvalutionMenu.RepeatDay", (int)(levelRepetitionCoefficient * 100));
                    repeatDayText.gameObject.SetActive(true);
                    
                    // Each reward is scaled and truncated separately, e.g. 35 × 0.2 = 7, so the
                    // total can be slightly below a fifth of the unscaled sum.
                    rewardZombie = (int)(this.rewardZombie * levelRepetitionCoefficient);
                    rewardHeadshots = (int)(this.rewardHeadshots * levelRepetitionCoefficient);
                    rewardHealth = (int)(this.rewardHealth * levelRepetitionCoefficient);
                    rewardDay = (int)(this.rewardDay * levelRepetitionCoefficient);
                }

                // The total is the sum of the four possibly scaled parts, computed after every
                // adjustment above.
                this.totalReward = this.rewardZombie + this.rewardHeadshots + this.rewardHealth + this.rewardDay;
            }
        }

        private float GetHeadshotsPercentage()
        {
            // Max with 1 avoids dividing by zero when nothing was hit. Example: 3 headshots over 4
            // hits give 75.
            return (float)(this.numberOfHeadshots * 100) / Mathf.Max(this.numberOfHits, 1);
        }

        private void OnCompleteAnimationText()
        {
            // Assumes a Button component sits on the continue object.
            this.buttonContinue.GetComponent<Button>().interactable = true;
        }
        #endregion
    }
}
