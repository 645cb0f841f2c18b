using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace SolvoTix {
    /// <summary>
    /// Timer with progress according to real time.
    /// Every second checks the countdown, when time is ended OnCountdownFinished is called.
    /// Works, as long as the application is always active or pauseGame function in CGame is turned off.
    /// </summary>
    public class CRealTimeCounter : CExtendedMonoBehaviour {
        [SerializeField]
        [TooltipAttribute("Klíč, pod kterým se ukládá časová známka. Musí být pro každý objekt jiná!")]
        protected string key;
        [SerializeField]
        [TooltipAttribute("Čas (v sekundách), po kterém se zavolá metoda OnCountdownFinished.")]
        private int timeToCountdown;

        DateTime timerEndTimestamp;
        Coroutine tickCoroutine;

        protected virtual void Awake() {
            timerEndTimestamp = ReadTimestamp(key, UnbiasedTime.Instance.Now().AddSeconds(timeToCountdown));

            tickCoroutine = StartCoroutine(OneSecondTick());
        }

        /// <summary>
        /// Check, if countdown is finished.
        /// </summary>
        /// <returns></returns>
        public bool CountdownFinished() {
            return (timerEndTimestamp - UnbiasedTime.Instance.Now()).TotalSeconds < 0;
        }

        /// <summary>
        /// Starts countdown. Writes a new timestamp to PlayerPrefs.
        /// </summary>
        public void ResetTimer() {
            WriteTimestamp(key, UnbiasedTime.Instance.Now().AddSeconds(timeToCountdown));

            timerEndTimestamp = ReadTimestamp(key, UnbiasedTime.Instance.Now().AddSeconds(timeToCountdown));

            if (tickCoroutine != null)
                StopCoroutine(tickCoroutine);
            tickCoroutine = StartCoroutine(OneSecondTick());
        }

        /// <summary>
        /// Return remaining time of countdown.
        /// </summary>
        /// <returns></returns>
        public TimeSpan GetTimeRemaining() {
            return timerEndTimestamp - UnbiasedTime.Instance.Now();
        }

        protected virtual void OnCountdownFinished() {
            Debug.Log("countdown finished");
        }

        /// <summary>
        /// Coroutine, which is called after ResetTimer and every second calls countdown refresh.
        /// </summary>
        /// <returns></returns>
        protected IEnumerator OneSecondTick() {
            while (!CountdownFinished())
                yield return new WaitForSeconds(1);

            OnCountdownFinished();
        }

        /// <summary>
        /// Writes timerEndTimestamp to PlayerPrefs if the game is paused or read from PlayerPrefs if the game is resumed.
        /// </summary>
        private void OnApplicationPause(bool paused) {
            if (paused)
                WriteTimestamp(key, timerEndTimestamp);
            else
                timerEndTimestamp = ReadTimestamp(key, UnbiasedTime.Instance.Now().AddSeconds(timeToCountdown));
        }

        protected override void OnApplicationQuit() {
            WriteTimestamp(key, timerEndTimestamp);

            base.OnApplicationQuit();
        }

        /// <summary>
        /// Reads timestamp from PlayerPrefs.
        /// </summary>
        private DateTime ReadTimestamp(string pKey, DateTime defaultValue) {
            string dateString = CPlayerPrefsX.GetString(pKey, "0");
            long dateValue = Convert.ToInt64(dateString);

            if (dateValue == 0)
                return defaultValue;

            return DateTime.FromBinary(dateValue);
        }

        /// <summary>
        /// Write timestamp to PlayerPrefs.
        /// </summary>
        private void WriteTimestamp(string pKey, DateTime time) {
            CPlayerPrefsX.SetString(pKey, time.ToBinary().ToString());
        }
    }
}
