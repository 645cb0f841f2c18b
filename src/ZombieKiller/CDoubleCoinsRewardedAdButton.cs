/*
 * Shows an optional button that offers to multiply the coins earned in a level in exchange for
 * watching a rewarded video. Init decides whether the button appears. A click subscribes to the ad
 * controller's rewarded events and starts the video. The event handlers then either apply the
 * multiplier to the evaluation screen's total or re-arm polling, and while polling is armed,
 * Update re-enables the button once a new video is available. Each handler ignores videos from
 * other sources and unsubscribes after handling its own.
 */
using SolvoTix;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
    public class CDoubleCoinsRewardedAdButton : MonoBehaviour
    {
        [SerializeField, Tooltip("Povinné! Button, on which this component is")]
        Button doubleCoinsButton = null;
        [SerializeField, Tooltip("Povinné! Pulse highlight with scale, component on button")]
        CScaleAnimationComponent highlight = null;

        [SerializeField]
        Text multiplyText = null;
        [SerializeField]
        Text multiplyTextShade = null;

        #region Unity methods

        void Awake()
        {
            CAssert.IsAssigned(highlight);
            CAssert.IsAssigned(doubleCoinsButton);
            CAssert.IsAssigned(multiplyText);
            CAssert.IsAssigned(multiplyTextShade);
        }

        void Update()
        {
            // Polls only every 20th frame. canCheckInteractability is set only by a closed or
            // failed video, so right after Init nothing is re-enabled here. A button hidden after
            // a reward is skipped through IsActivated.
            if (Time.frameCount % 20 == 0 && canCheckInteractability && IsActivated() && !IsInteractable() && CSingleton<CZombieKiller>.Instance.adController.IsRewardedVideoAvailable())
            {
                ButtonInteractable();
            }
        }
        #endregion

        #region public methods
        bool buttonInitialized = false;
        /// <summary>
        /// Armed by OnRewardVideoClosed and OnRewardVideoFailed, disarmed by a click or a reward;
        /// it gates the polling in Update.
        /// </summary>
        bool canCheckInteractability = false;
        public void Init()
        {
            // Resets to hidden and non-interactable first, so a button left visible from an
            // earlier call only reappears when every condition below holds again.
            ButtonNonInteractable();
            ActivateButton(false);

            // All conditions must hold: Android, a video loaded, a new level, the chance roll,
            // single player and a Normal level. Random.Range with ints excludes the upper bound,
            // so the roll is 1..100. With chanceToMultiplyCoins at 30 the button shows on rolls 1
            // to 30, i.e. 30 % of the time, and a value of 100 or more always passes.
            if (CSolvoTix.Platform.IsAndroid()
                && CSingleton<CZombieKiller>.Instance.adController.IsRewardedVideoAvailable()
                && CSingleton<CZombieKiller>.Instance.GetPlayerData().IsPlayingNewLevel()
                && CSingleton<CZombieKiller>.Instance.settings.chanceToMultiplyCoins >= Random.Range(1, 101)
                && CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.SinglePlayerGameMode
                && CSingleton<CZombieKiller>.Instance.levelController.GetLevelInfo(CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapLevel()).levelType == ELevelType.Normal)
            {
                ActivateButton(true);
                ButtonInteractable();
                buttonInitialized = false;
            }

            // The "0.#" format drops a zero decimal: a multiplier of 2 shows "2x" and 1.5 shows
            // "1.5x". The text is set even when the button stays hidden.
            multiplyText.text = string.Format("{0:0.#}x", CSingleton<CZombieKiller>.Instance.settings.valueMultiplyCoins);
            multiplyTextShade.text = multiplyText.text;
        }

        /// <summary>
        /// Handlers are subscribed before ShowRewardedVideo, so events raised while the video runs
        /// reach them. The button is locked meanwhile, so a second click cannot start another
        /// video.
        /// </summary>
        public void OnClickDoubleCoins()
        {
            canCheckInteractability = false;
            RegisterToRewardedAdEvents();
            ButtonNonInteractable();
            CSingleton<CZombieKiller>.Instance.adController.ShowRewardedVideo(RewardedVideoSource.DoubleCoinsVideo);
        }
        #endregion

        #region private methods

        void RegisterToRewardedAdEvents()
        {
            CSingleton<CZombieKiller>.Instance.adController.adMobRewarded.OnRewardVideoClosed += OnRewardVideoClosed;
            CSingleton<CZombieKiller>.Instance.adController.adMobRewarded.OnRewardVideoFailed += OnRewardVideoFailed;
            CSingleton<CZombieKiller>.Instance.adController.adMobRewarded.OnRewardVideoRewarded += OnRewardVideoRewarded;
        }

        void ReleaseRewardedAdEvents()
        {
            CSingleton<CZombieKiller>.Instance.adController.adMobRewarded.OnRewardVideoClosed -= OnRewardVideoClosed;
            CSingleton<CZombieKiller>.Instance.adController.adMobRewarded.OnRewardVideoFailed -= OnRewardVideoFailed;
            CSingleton<CZombieKiller>.Instance.adController.adMobRewarded.OnRewardVideoRewarded -= OnRewardVideoRewarded;
        }

        /// <summary>
        /// The ad controller's events are shared with other rewarded videos, hence the source
        /// check. In multiplayer the multiplayer evaluation controller receives the multiplier,
        /// otherwise the single-player one, and the button is hidden in both cases.
        /// </summary>
        void OnRewardVideoRewarded(AdMobRewarded.AdProvider provider, RewardedVideoSource source)
        {
            if (source != RewardedVideoSource.DoubleCoinsVideo) return;
            canCheckInteractability = false;

            ActivateButton(false);

            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
            {
                CSingleton<CGameController>.Instance.hud.evaluationMultiplayerController.MultiplyTotalReward(CSingleton<CZombieKiller>.Instance.settings.valueMultiplyCoins);
                CSingleton<CGameController>.Instance.hud.evaluationMultiplayerController.RefreshTotalRewardText(true);
            }
            else
            {
                CSingleton<CGameController>.Instance.hud.evaluationController.MultiplyTotalReward(CSingleton<CZombieKiller>.Instance.settings.valueMultiplyCoins);
                CSingleton<CGameController>.Instance.hud.evaluationController.RefreshTotalRewardText(true);
            }
            // Unsubscribing here means a close event arriving after the reward no longer reaches
            // this component.
            ReleaseRewardedAdEvents();
        }

        /// <summary>
        /// Closed or failed without a reward re-arms polling, so Update can offer the button again
        /// once another video is loaded.
        /// </summary>
        void OnRewardVideoClosed(AdMobRewarded.AdProvider provider, RewardedVideoSource source)
        {
            if (source != RewardedVideoSource.DoubleCoinsVideo) return;
            canCheckInteractability = true;
            ReleaseRewardedAdEvents();
        }

        void OnRewardVideoFailed(AdMobRewarded.AdProvider provider, RewardedVideoSource source)
        {
            if (source != RewardedVideoSource.DoubleCoinsVideo) return;
            canCheckInteractability = true;
            ReleaseRewardedAdEvents();
        }

        void ActivateButton(bool activate)
        {
            doubleCoinsButton.gameObject.SetActive(activate);
        }

        public bool IsActivated()
        {
            return doubleCoinsButton.gameObject.activeInHierarchy;
        }

        public bool IsInteractable()
        {
            return doubleCoinsButton.interactable;
        }

        /// <summary>
        /// Returns early when already locked, so the pulse is only stopped on a real state change;
        /// ButtonInteractable mirrors this and starts the pulse only if it is not already running.
        /// </summary>
        void ButtonNonInteractable()
        {
            if (!doubleCoinsButton.IsInteractable()) return;

            doubleCoinsButton.interactable = false;

            // deactivate pulsation
            if (highlight.ActivatedPulse())
            {
                highlight.StopPulseInstant();
            }
        }

        void ButtonInteractable()
        {
            if (doubleCoinsButton.IsInteractable()) return;

            doubleCoinsButton.interactable = true;
            
            // activate pulsation
            if (!highlight.ActivatedPulse())
            {
                highlight.StartPulse();
            }
        }
        #endregion
    }
}
