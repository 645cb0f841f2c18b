/*
 * Runs one repeating countdown of timeBetweenEvent seconds, measured from a start time that is
 * stored under the eventTimeData key as a DateTime binary value. Init reads that start time once,
 * and the start time is written back on pause, quit and destroy, so a countdown keeps running
 * across restarts. StartEventTimer resets an expired countdown. It then either hands the remaining
 * time to Timer, or registers a CTimer update event that calls CheckEndOfCountdown until the time
 * runs out. IsRunning and StopEventTimer both depend on the id stored in userActionId or on the
 * pending Timer.
 */
using System;
using UnityEngine;
 
namespace SolvoTix
{
	/// <summary>
	/// Obecna trida pro vytvoreni objektu, ktery umi tahat casove eventy.
	/// </summary>
	public class CEventController : CExtendedMonoBehaviour
	{
		#region Fields
		/// <summary>
		/// The value is in seconds, since GetRemainingTime adds it with AddSeconds. The default of
		/// 10800 gives a three-hour countdown.
		/// </summary>
		[Tooltip("Cas, mezi udalostmi")][SerializeField] public long timeBetweenEvent = 10800;
 
		/// <summary>
		/// Controllers that share this key overwrite each other's saved start time.
		/// </summary>
		[Tooltip("Retezec, skrz ktery se ukladaji data na disk")][SerializeField] protected string eventTimeData = "CEventControllerEventTime";
 
		/// <summary>Datum zapnuti eventu.</summary>
		private DateTime eventStartTime;
 
		/// <summary>Uzivatelska akce.</summary>
		private Action userAction;
 
		/// <summary>Id uzivatelske akce.</summary>
		public int userActionId = -1;

		/// <summary>The pending Timer of a countdown started without pInvokeWhenInactive, until it calls back.</summary>
		private System.Collections.IEnumerator userActionTimer;
 
		/// <summary>Zda je event inicializovany.</summary>
		private bool isInited;

        /// <summary>
        /// Makes sure CheckEndOfCountdown invokes the callback only once per countdown, even though
        /// it keeps being called on every update after expiry.
        /// </summary>
        private bool userActionInvoked;
		#endregion

        #region Properties
        /// <summary>Zbyvajici cas do konce odpoctu v sekundach.</summary>
        public long GetRemainingTime
        {
            get
            {
                // Init runs lazily, so the value is correct even when it is read before Awake. For
                // example, with a start at 10:00, the default 10800 s and a current time of 12:30,
                // the result is 1800. The value turns negative once the end has passed.
                Init();
                return (long)(this.eventStartTime
                    .AddSeconds((int)this.timeBetweenEvent) - UnbiasedTime.Instance.Now()).TotalSeconds;
            }
        }

        /// <summary>Zda prave bezi udalost.</summary>
        public bool IsRunning
        {
            get
            {
                return this.userActionTimer != null || CSingleton<CTimer>.Instance.ContainsEvent(this.userActionId);
            }
        }
        #endregion
 
		#region Unity Methods
        /// <summary>
        /// Inicializace pri probuzeni objektu
        /// </summary>
        protected virtual void Awake() { this.Init(); }
 
        /// <summary>
        /// Nacte data z disku a nastavi se zda je inicializovany
        /// </summary>
        private void Init()
        {
            if (this.isInited) { return; }
            // When nothing is saved yet, the start time is the current time, so the first run
            // begins a full countdown.
            this.eventStartTime = this.ReadTimestamp(eventTimeData, UnbiasedTime.Instance.Now());
            this.isInited = true;
        }
 
        /// <summary>
        /// Metoda volana pri zavreni aplikace.
        /// </summary>
        protected override void OnApplicationQuit()
        {
            base.OnApplicationQuit();
            this.SaveEventTime();
        }
 
        /// <summary>
        /// Metoda volana pri zniceni objektu.
        /// </summary>
        private void OnDestroy()
        {
            this.SaveEventTime();
            // Skips the removal when no CTimer instance exists, for example during shutdown.
            if (!CSingleton<CTimer>.IsNull)
            {
                CSingleton<CTimer>.Instance.RemoveUpdateEvent(this.userActionId);
            }
        }
 
        /// <summary>
        /// Metoda volana pri zapauzovani aplikace.
        /// </summary>
        protected void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus)
            {
                this.SaveEventTime();
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Zapne odpocet na spusteni eventu.
        /// </summary>
        public void StartEventTimer(Action pUserFunc, bool pCheckTime = true, bool pResetTime = false, bool pInvokeWhenInactive = false)
        {
            // The start time is only moved to now when the countdown has already expired or a
            // reset is forced. A countdown still in progress keeps its saved start.
            if (pCheckTime) { this.ResetEventTime(pResetTime); }
            // Several callers may start the same timer at once, so a second call returns without
            // registering the callback again.
            if (this.IsRunning) { return; } // Protoze se pocita s tim, ze tohle se spousti na vicero mistech v jednu chvili a tak by se mel vratit pouze aktualni stav
            this.userAction = pUserFunc;
            this.userActionInvoked = false;
            if (pInvokeWhenInactive)
            {
                // The id returned by CTimer is kept so that IsRunning, StopEventTimer and
                // OnDestroy can find and remove this update event.
                this.userActionId = CSingleton<CTimer>.Instance.AddUpdateEvent(new Action(() => this.CheckEndOfCountdown(pUserFunc)));
            }
            else
            {
                // In this branch the callback is scheduled once, after the remaining time; the
                // pending Timer is kept so that IsRunning and StopEventTimer can find it. An
                // expired countdown calls back at once, inside Timer, and leaves nothing pending.
                var pending = true;
                var timer = this.Timer(new Action(() =>
                {
                    pending = false;
                    this.userActionTimer = null;
                    if (pUserFunc != null)
                    {
                        pUserFunc();
                    }
                }), this.GetRemainingTime, false);
                if (pending) { this.userActionTimer = timer; }
            }
        }

        private void CheckEndOfCountdown(Action pUserFunc)
        {
            // The comparison is strict, so the callback fires on the first update after the
            // remaining time drops below zero.
            if (!this.userActionInvoked && this.GetRemainingTime < 0L)
            {
                pUserFunc();
                this.userActionInvoked = true;
            }
        }

        public void RestartEventTimer()
        {
            if (this.userAction != null)
            {
                this.StopEventTimer();
                this.userActionInvoked = false;
                CSingleton<CTimer>.Instance.RemoveUpdateEvent(this.userActionId);
                // Forces a new start time of now and always uses the Timer branch, whatever mode
                // the first start used.
                this.StartEventTimer(this.userAction, true, true, false);
            }
            else { Debug.LogWarning("Casovac nebyl spusten predtim. Nemuze byt tedy restartovan."); }
        }

        /// <summary>
        /// Vypne odpocet.
        /// </summary>
        public void StopEventTimer()
        {
            CSingleton<CTimer>.Instance.RemoveUpdateEvent(this.userActionId);
            if (this.userActionTimer != null)
            {
                this.StopTimer(this.userActionTimer);
                this.userActionTimer = null;
            }
        }

        /// <summary>
        /// Okamzite dokonci odpocet eventu
        /// </summary>
        public void ForceFinishCountdown()
        {
            if (!IsRunning) { return; }
            // Moves the start back by one full interval, so start plus interval equals now and
            // GetRemainingTime returns 0.
            this.eventStartTime = UnbiasedTime.Instance.Now().AddSeconds(-this.timeBetweenEvent);
            this.StopEventTimer();
            if (this.userAction != null) { this.userAction(); }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Zapise si cas spusteni.
        /// </summary>
        protected void SaveEventTime()
        {
            WriteTimestamp(eventTimeData, this.eventStartTime);
        }
 
        /// <summary>
        /// Prepocte datum od spusteni timeru.
        /// </summary>
        protected void ResetEventTime(bool pResetAlways = false)
        {
            // For example, with a start at 10:00 and an interval of 10800 s, a call at 13:05
            // resets the start to 13:05, while a call at 12:00 changes nothing unless pResetAlways
            // is set.
            if (pResetAlways || this.GetRemainingTime <= 0)
            {
                this.eventStartTime = UnbiasedTime.Instance.Now();
                this.userActionInvoked = false;
            }
        }
 
        /// <summary>
        /// Nacte datum ze zadaneho klice.
        /// </summary>
        private DateTime ReadTimestamp(string key, DateTime defaultValue)
        {
            // A missing key yields "0", which gives the default value. A stored value that is not
            // numeric makes Convert.ToInt64 throw.
            long date = Convert.ToInt64(CPlayerPrefsX.GetString(key, "0"));
            if (date == 0) { return defaultValue; }
            return DateTime.FromBinary(date);
        }
 
        /// <summary>
        /// Zapise datum od zadaneho klice.
        /// </summary>
        private void WriteTimestamp(string key, DateTime time)
        {
            // ToBinary keeps the DateTime kind, so FromBinary in ReadTimestamp restores the same
            // instant.
            CPlayerPrefsX.SetString(key, time.ToBinary().ToString());
        }
		#endregion
	}
}
