/*
 * Computes and shows the end-of-level coin reward and kill count, and pays the reward out when
 * Continue is pressed. CEvaluationBonusMenu calls RefreshMenu before activation. When
 * calculateRewards is set, CalculateRewards fills numberOfZombiesKilled and totalReward from the
 * game singletons, and RefreshText animates both from zero. Continue becomes interactable when the
 * total reward animation completes. button_Continue banks totalReward, advances the single-player
 * level when allowed and quits the game. Language changes re-render the numbers without animation
 * and re-translate the repeat-day notice.
 */
namespace ZombieKiller
{
    using UnityEngine;
    using UnityEngine.UI;
    using CodeStage.AntiCheat.ObscuredTypes;
    using SolvoTix;

    /// <summary>
    /// Komponenta zodpovední za výpočet a prezentaci bonusu po konci levelu.
    /// </summary>
    public class CEvaluationBonusController : MonoBehaviour
    {
        [SerializeField, Tooltip("Povinne. Reference na celkový reward text.")]
        private Text textTotalReward;

        [SerializeField]
        private Text textZombiesKilled;

        [SerializeField, Tooltip("Povinne. Reference na button continue.")]
        private GameObject buttonContinue;

        /// <summary>
        /// Reward amounts are ObscuredInt values from the anti-cheat library and are cast to int
        /// wherever they are shown or banked.
        /// </summary>
        private ObscuredInt totalReward = 0;

        private ObscuredInt zombiesReward = 0;

        private int numberOfZombiesKilled;

        private const float ANIM_TIME = 1f;

        public bool calculateRewards = false;

        [SerializeField]
        private Text repeatDayText;

        /// <summary>
        /// This is the fraction of the kill reward paid when replaying a level already played; 0.2
        /// is shown as 20 percent in the repeat-day text.
        /// </summary>
        private float levelRepetitionCoefficient = 0.2f;

        [Header("Glory")]
        [SerializeField]
        private GameObject gloryBlock;

        [SerializeField]
        private Text textWin;

        [SerializeField]
        private Text textLose;

        [SerializeField]
        private Text textRewardedGlory;

        private void Awake()
        {
            CAssert.IsAssigned(this.repeatDayText);
            CAssert.IsAssigned(this.gloryBlock);
            CAssert.IsAssigned(this.textWin);
            CAssert.IsAssigned(this.textLose);
            CAssert.IsAssigned(this.textRewardedGlory);
            // Subscribed here and removed again in OnDestroy.
            CSingleton<CTranslation>.Instance.OnLanguageChanged += this.OnLanguageChanged;
        }

        private void OnDestroy()
        {
            // The IsNull check keeps teardown from going through Instance when no CTranslation
            // singleton exists.
            if (!CSingleton<CTranslation>.IsNull)
            {
                CSingleton<CTranslation>.Instance.OnLanguageChanged -= this.OnLanguageChanged;
            }
        }

        public void RefreshMenu()
        {
            // With calculateRewards false, the menu keeps its previous texts and rewards.
            if (calculateRewards)
            {
                this.CalculateRewards();
                this.RefreshText();
            }
        }

        public void button_Continue()
        {
            // Coins are banked first in every mode; the level only advances in single player, and
            // only when the player data allows it.
            CCoinsController.AddCoinsToBank((int)this.totalReward);
            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.SinglePlayerGameMode && CSingleton<CZombieKiller>.Instance.GetPlayerData().CanLevelIncrement())
            {
                CSingleton<CZombieKiller>.Instance.LevelIncrement();
                CSingleton<CGoogleAnalyticsZK>.Instance.LogGBDayMoney((int)CSingleton<CZombieKiller>.Instance.GetCoins() + (int)this.totalReward, CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapDay());
            }

            CSingleton<CGameController>.Instance.QuitGame();
        }

        private void OnLanguageChanged(CTranslation pTranslationText)
        {
            this.RefreshText(false);
            repeatDayText.text = CSingleton<CTranslation>.Instance.GetText("EvalutionMenu.RepeatDay", (int)(this.levelRepetitionCoefficient * 100));
        }


        private void RefreshText(bool animateValues = true)
        {
            // Only the animated path hands OnCompleteAnimationText to the total reward animation,
            // so the Continue button is re-enabled there and not when values are set directly.
            if (animateValues)
            {
                CMenuEffect.AnimateNumber(this.textZombiesKilled, 0, this.numberOfZombiesKilled, ANIM_TIME);
            }
            else
            {
                this.textZombiesKilled.text = CMenuEffect.GetNumber(this.numberOfZombiesKilled);
            }

            if (animateValues)
            {
                CMenuEffect.AnimateNumber(this.textTotalReward, 0, (int)this.totalReward, ANIM_TIME, this.OnCompleteAnimationText);
            }
            else
            {
                this.textTotalReward.text = CMenuEffect.GetNumber((int)this.totalReward);
            }
        }

        private void CalculateRewards()
        {
            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.SinglePlayerGameMode || CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.TutorialGameMode)
            {
                this.gloryBlock.SetActive(false);

                bool repeatingLevel = !CSingleton<CZombieKiller>.Instance.GetPlayerData().IsPlayingNewLevel();

                this.numberOfZombiesKilled = CSingleton<CGameController>.Instance.enemyWaveController.enemyKilled;
                int levelID = CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapLevel();

                // The per-kill bonus comes from the config of the current map level, so the reward
                // is kills times that bonus.
                int winBonus = CSingleton<CZombieKiller>.Instance.levelController.GetLevelInfo(levelID).configLevel.GetRewardOneZombieInBonus();
                this.zombiesReward = this.numberOfZombiesKilled * winBonus;

                if (repeatingLevel)
                {
                    this.repeatDayText.text = CSingleton<CTranslation>.Instance.GetText("EvalutionMenu.RepeatDay", (int)(this.levelRepetitionCoefficient * 100));
                    this.repeatDayText.gameObject.SetActive(true);
                    // Example: 12 kills at 50 each give 600, and the repeat coefficient leaves
                    // (int)(600 * 0.2) = 120. The cast truncates, so 7 kills at 3 give 21 and then
                    // 4.
                    this.zombiesReward = (int)(this.zombiesReward * levelRepetitionCoefficient);
                }

                this.totalReward = this.zombiesReward;
            }
            else if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
            {
                // Multiplayer shows the glory block instead and takes the per-kill bonus from the
                // multiplayer level info.
                this.gloryBlock.SetActive(true);
                bool winner = true;
                this.textWin.enabled = winner;
                this.textLose.enabled = !winner;
                if (winner)
                {
                    this.textRewardedGlory.text = CMenuEffect.GetPlusMinusNumberI(CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetMultiplayerArenaConfig(CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer).gainGlory);
                    // Glory is added only when the debug glory setting is -1: first the stored
                    // gloryToReturn, then the arena's gainGlory, which is also the value the text
                    // shows.
                    if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode && CScriptableSingleton<CConfigDebug>.Instance.glory == -1)
                    {
                        CSingleton<CZombieKiller>.Instance.AddGlory(CSingleton<CGameController>.Instance.gloryToReturn);
                        CSingleton<CZombieKiller>.Instance.AddGlory(CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetMultiplayerArenaConfig(CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer).gainGlory);
                    }
                }

                this.numberOfZombiesKilled = CSingleton<CGameController>.Instance.enemyWaveController.enemyKilled;

                int winBonus = CSingleton<CZombieKiller>.Instance.levelController.GetMultiplayerLevelInfo().configLevel.GetRewardOneZombieInBonus();
                this.zombiesReward = this.numberOfZombiesKilled * winBonus;

                totalReward = this.zombiesReward;
            }
        }

        private void OnCompleteAnimationText()
        {
            this.buttonContinue.GetComponent<Button>().interactable = true;
        }
    }
}
