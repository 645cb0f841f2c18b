/*
 * Runs the shared flow of a mini game against an enemy. A subclass's InitializeMiniGame schedules
 * DelayedStart, which takes control from the player, sets the game time scale to 0, shows the
 * content, resets the countdown and records the start in unscaled time. EndGame, reached from the
 * subclass or from the countdown running out, notifies the enemy, fades the win or lose icon in
 * over 1.5 s and fades the listed images and texts out over 1 s. The tweens ignore time scale, so
 * they still run with the game stopped. When the icon tween completes, ReturnToNormalGame restores
 * control and time scale, retrying every second while the game is paused.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SolvoTix;

namespace ZombieKiller {
    public abstract class CMiniGameControllerBase : CExtendedMonoBehaviour {
        [Tooltip("MiniGame enum type.")]
        [SerializeField]
        public EMiniGameType miniGameType;
        [Space(10)]
        [SerializeField]
        protected GameObject miniGameContent;
        [Tooltip("Komponenty, které mají po konci hry zmizet.")]
        [SerializeField]
        private List<Image> imagesToFade;
        [Tooltip("Texty, které mají po konci hry zmizet.")]
        [SerializeField]
        private List<Text> textsToFade;
        [SerializeField]
        protected CProgressBar progressBar;
        [SerializeField]
        protected RectTransform bound;
        [SerializeField]
        protected RectTransform hintHand;
        protected bool hintHandShown = false;
        [SerializeField]
        protected Text time;
        /// <summary>
        /// Seconds on the countdown. It is not set here; at 0, with a time text assigned,
        /// SecondTick ends the game as lost right after the start.
        /// </summary>
        protected int timeToComplete;
        protected int timeToCompleteRemaining;
        [Tooltip("Nápis po výhře.")]
        [SerializeField]
        private Image winIcon;
        [Tooltip("Nápis po prohře.")]
        [SerializeField]
        private Image lostIcon;
        /// <summary>
        /// Counts initializations; subclasses use it to raise the difficulty.
        /// </summary>
        protected int gameCount;
        private bool gameEnded = false;
        /// <summary>
        /// Must be set by the subclass before EndGame, which calls into it.
        /// </summary>
        protected CEnemyBase enemy;
        protected bool isActive;
        private float timeOfGameStart;

        public abstract void InitializeMiniGame(CEnemyBase pEnemy, CConfigMiniGameBase miniGameConfig);
        protected float pushBackForce = 500.0f;
        /// <summary>
        /// LoseGame sets this to false, and nothing here sets it back.
        /// </summary>
        public bool gameResult = true;

        public virtual void Start() {

        }

        public virtual void Update() {
        }

        public virtual void EnableContent(bool enableContent) {
            miniGameContent.SetActive(enableContent);
            isActive = enableContent;

            // Restores full alpha on the items that the previous game's EndGame faded out.
            foreach (var image in imagesToFade) {
                var color = image.color;
                image.color = new Color(color.r, color.g, color.b, 1f);
            }
            foreach (var text in textsToFade) {
                var color = text.color;
                text.color = new Color(color.r, color.g, color.b, 1f);
            }
        }

        protected virtual void EndGame(bool pResult) {
            // With dontEndGame on, the game stays open and the enemy is not notified.
            if (CScriptableSingleton<CConfigDebug>.Instance.dontEndGame) {
                Debug.Log("dontEndGame is active!");

                return;
            }

            enemy.OnEndMiniGame(pResult);
            gameEnded = true;

            if (pResult) {
                WinGame();
            }
            else {
                LoseGame();
            }
            FadeOutContent(1f);
        }

        private void FadeOutContent(float pTime) {
            foreach (var image in imagesToFade) {
                LeanTween.alpha(image.rectTransform, 0f, pTime).setIgnoreTimeScale(true);
            }

            foreach (var text in textsToFade) {
                LeanTween.alpha(text.rectTransform, 0f, pTime).setIgnoreTimeScale(true);
            }
        }

        protected virtual void WinGame() {
            Debug.Log("WIN");

            winIcon.gameObject.SetActive(true);

            var color = winIcon.color;
            // Alpha starts at 0 so the tween fades the icon in from transparent.
            winIcon.color = new Color(color.r, color.g, color.b, 0f);

            // Clearing isActive blocks further button input while the icon fades in.
            isActive = false;

            LeanTween.alpha(winIcon.rectTransform, 1f, 1.5f).setOnComplete(AfterGameWin).setIgnoreTimeScale(true);
        }

        /// <summary>
        /// The enemy is pushed and control is restored before the enemy's win callback runs.
        /// </summary>
        private void AfterGameWin() {
            PushEnemy();
            ReturnToNormalGame();
            enemy.OnAfterMiniGameWin();
        }

        protected virtual void LoseGame() {
            gameResult = false;
            isActive = false;

            lostIcon.gameObject.SetActive(true);

            var color = lostIcon.color;
            lostIcon.color = new Color(color.r, color.g, color.b, 0f);

            LeanTween.alpha(lostIcon.rectTransform, 1f, 1.5f).setOnComplete(AfterGameLose).setIgnoreTimeScale(true);
        }

        private void AfterGameLose() {
            // Only the loss path reports the mini game as done to the manager.
            CSingleton<CGameController>.Instance.miniGamesManager.SetMinigameDone();
            ReturnToNormalGame();
            enemy.OnAfterMiniGameLose();
        }

        protected virtual void ResetGame() {
          timeToCompleteRemaining = timeToComplete;
          gameEnded = false;

          if (progressBar != null)
            progressBar.UpdateProgressBar(100f);
        }

        protected virtual void ReturnToNormalGame() {
            // While the game is paused, nothing is restored; the call repeats itself after 1 s
            // until the pause ends.
            if (!CSingleton<CGameController>.Instance.isGamePaused) {
                ResetGame();

                CSingleton<CGameController>.Instance.playerController.EnableTouchController(true);
                CSingleton<CGameController>.Instance.playerController.weaponController.EnableController(true);
                CSingleton<CGameController>.Instance.fpsTouchController.m_MouseLook.SetCursorLock(true);
                CSingleton<CGameController>.Instance.fpsTouchController.m_MouseLook.RotationEnabled = true;
                CSingleton<CGameController>.Instance.SetGameTimeScale(1.0f);

                EnableContent(false);
                gameObject.SetActive(false);
            }
            else if (gameObject.activeSelf) {
                CTimerExtensionsForMonoBehaviour.Timer(this, ReturnToNormalGame, 1.0f, false);
            }
            else {
                Debug.LogError("Minigame object is not active!");
                // The retry timer is attached to the game controller because this object is
                // inactive.
                CTimerExtensionsForMonoBehaviour.Timer(CSingleton<CGameController>.Instance, ReturnToNormalGame, 1.0f, false);
            }

        }

        private void PushEnemy() {
            // The push points away from the player, with length pushBackForce: 500 units along the
            // player-to-enemy line by default.
            var direction = enemy.transform.position - CSingleton<CGameController>.Instance.playerController.transform.position;

            enemy.damageHandler.PushBody(direction.normalized * pushBackForce, false);
        }

        protected virtual void ShowHintHand() {
            hintHand.gameObject.SetActive(true);
            hintHandShown = true;
        }

        protected virtual void DelayedStart() {
            // Player input, weapon, cursor lock and camera rotation are switched off before time
            // stops.
            CSingleton<CGameController>.Instance.playerController.EnableTouchController(false);
            CSingleton<CGameController>.Instance.playerController.weaponController.EnableController(false);
            CSingleton<CGameController>.Instance.fpsTouchController.m_MouseLook.SetCursorLock(false);
            CSingleton<CGameController>.Instance.fpsTouchController.m_MouseLook.RotationEnabled = false;

            EnableContent(true);
            CSingleton<CGameController>.Instance.SetGameTimeScale(0f);

            if (hintHand != null) {
                ShowHintHand();
            }

            winIcon.gameObject.SetActive(false);
          lostIcon.gameObject.SetActive(false);

          ResetGame();

        if (time != null) {
          StartCoroutine(SecondTick());
          StartCoroutine(WaitForRealTime(1f));
        }

        // Set last, so GetTimePassed counts from the moment the game is fully set up.
        timeOfGameStart = Time.unscaledTime;
    }

        protected float GetTimePassed() {
            return Mathf.Max(0, Time.unscaledTime - timeOfGameStart);
        }

        protected virtual IEnumerator SecondTick() {
          // While the game is paused, the counter holds but the loop still waits a real-time
          // second per pass.
          while (timeToCompleteRemaining > 0) {
            if (!CSingleton<CGameController>.Instance.isGamePaused) {
              --timeToCompleteRemaining;

              var timeAsTimeSpan = new TimeSpan(0, 0, 0, timeToCompleteRemaining);
              var prefix = string.Empty;

              if (timeAsTimeSpan.Seconds < 10) {
                prefix = "0";
              }

              // 75 s remaining shows as "1:15" and 65 s as "1:05"; minutes are not padded.
              time.text = timeAsTimeSpan.Minutes + ":" + prefix + timeAsTimeSpan.Seconds;
            }
            yield return StartCoroutine(WaitForRealTime(1f));
          }

          // Ends the game as lost when time runs out, unless it has already ended or the content
          // is hidden.
          if (!gameEnded && miniGameContent.activeSelf) {
            if (!CScriptableSingleton<CConfigDebug>.Instance.dontEndGame) {
              EndGame(false);
            }
            else {
              Debug.Log("dontEndGame is on");
            }
          }
        }

        /// <summary>
        /// Counts real time since startup, so the wait still elapses with the time scale at 0. It
        /// yields every frame until the delay has passed; the outer loop runs once.
        /// </summary>
        protected virtual IEnumerator WaitForRealTime(float delay) {
          while (true) {
            float pauseEndTime = Time.realtimeSinceStartup + delay;
            while (Time.realtimeSinceStartup < pauseEndTime) {
              yield return 0;
            }
            break;
          }
        }

    }
}
