using System;
using UnityEngine;
using UnityEngine.UI;

namespace SolvoTix {
    /// <summary>
    /// This button represents button with pickup, Which is after countdown enabled and player can
    /// get the reward which has been awarded at that time.
    /// Children of this class need to override OnCountdownFinished callback.
    /// You have to also provide an abstract method for this base class to know your event controller and id of event.
    /// </summary>
    [RequireComponent(typeof(Button))]
    public abstract class CHourBonusButton : CExtendedMonoBehaviour {
        [SerializeField]
        [TooltipAttribute("Povinné! Text, kde se zobrazí zbývající čas")]
        private Text timeText;
        [SerializeField]
        [TooltipAttribute("Povinné! Id textu (v CTextTranslation), který se zobrazí po skončení odpočtu")]
        private string finalTextId;
        [SerializeField]
        [TooltipAttribute("Nepovinné. Animátor tlačítka")]
        private CScaleAnimationComponent scaleAnimation;
        [SerializeField]
        [TooltipAttribute("Zobrazení části času. Kombinace showHours=true, showMinutes=false showSeconds=true nedává smysl a nezobrazí se správně.")]
        private bool showHours = true;
        [SerializeField]
        private bool showMinutes = true;
        [SerializeField]
        private bool showSeconds = true;

        private string finalText;
        public Action OnCountdownFinishedAction;

        protected abstract CEventControllerNew GetEventController();
        protected abstract int GetEventId();

        protected virtual void Awake() {
            finalText = CTranslation.Instance.GetText(finalTextId);
            CTranslation.Instance.OnLanguageChanged += OnLanguageChanged;

            if (scaleAnimation == null) {
                scaleAnimation = GetComponent<CScaleAnimationComponent>();
            }
        }

        protected virtual void OnDestroy() {
            if (!CTranslation.IsNull) {
                CTranslation.Instance.OnLanguageChanged -= OnLanguageChanged;
            }
        }

        protected virtual void OnEnable() {
            RefreshButton();
        }

        /// <summary>
        /// Resume button. If the game is paused sometimes after countdown time is already finished, but button was not notified.
        /// </summary>
        protected virtual void OnApplicationPause(bool pauseStatus) {
            if (!pauseStatus && GetEventController().IsEventRegistered(GetEventId())) {
                if (GetRemainingTime() <= 0) {
                    OnCountdownFinished();
                }
            }
        }

        /// <summary>
        /// The reward which has been awarded is not resettable.
        /// If the time to wait for receiving of second or other reward has passed, this method should be called.
        /// </summary>
        public void RefreshButton() {
            if (gameObject.activeInHierarchy) {
                StopAllCoroutines();
                StartCoroutine(UpdateTextEverySecond());

                if (!GetEventController().HasEventCountdownFinished(GetEventId())) {
                    StopAnimation();
                    button.interactable = false;
                    UpdateText();
                }
                else {
                    OnCountdownFinished();
                }
            }
        }

        public long GetRemainingTime() {
            return GetEventController().GetRemainingTime(GetEventId());
        }

        public virtual void OnCountdownFinished() {
            StopAllCoroutines();
            StartAnimation();
            button.interactable = true;
            timeText.text = finalText;

            if (OnCountdownFinishedAction != null)
                OnCountdownFinishedAction();
        }

        /// <summary>
        /// Callback for button reset.
        /// </summary>
        public virtual void ResetClickAction() {
            StopAnimation();
            button.interactable = false;

            GetEventController().Restart(GetEventId());
            UpdateText();

            StopAllCoroutines();
            StartCoroutine(UpdateTextEverySecond());
        }

        /// <summary>
        /// Coroutine for updating countdown time.
        /// </summary>
        private System.Collections.IEnumerator UpdateTextEverySecond() {
            while (true) {
                UpdateText();
                yield return new WaitForSeconds(1);
            }
        }

        /// <summary>
        /// Updates countdown time text.
        /// </summary>
        public void UpdateText() {
            TimeSpan timeToFinish = TimeSpan.FromSeconds(GetRemainingTime());
            string timeToDisplay = finalText;

            if (timeToFinish.TotalSeconds > 0) {
                timeToDisplay = string.Empty;

                if (showHours)
                    timeToDisplay += string.Format("{0:D2}", timeToFinish.Hours);

                if (showHours && showMinutes)
                    timeToDisplay += ":";

                if (showMinutes)
                    timeToDisplay += string.Format("{0:D2}", timeToFinish.Minutes);

                if (showMinutes && showSeconds)
                    timeToDisplay += ":";

                if (showSeconds)
                    timeToDisplay += string.Format("{0:D2}", timeToFinish.Seconds);
            }
            else {
                if (GetEventController().HasEventCountdownFinished(GetEventId()))
                    OnCountdownFinished();
            }

            timeText.text = timeToDisplay;
        }

        /// <summary>
        /// Callback, refreshes countdown time text.
        /// </summary>
        private void OnLanguageChanged(CTranslation t) {
            finalText = CTranslation.Instance.GetText(finalTextId);
            UpdateText();
        }

        /// <summary>
        /// Start of animation.
        /// </summary>
        private void StartAnimation() {
            if (scaleAnimation == null) return;

            scaleAnimation.StartPulse();
        }

        /// <summary>
        /// End of animation.
        /// </summary>
        protected void StopAnimation() {
            if (scaleAnimation == null) return;

            scaleAnimation.StopPulse();
        }
    }
}
