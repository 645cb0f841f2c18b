/*
 * Manages many countdown events keyed by an int id. Each event has a start timestamp, a duration
 * and a callback, and runs through a Timer coroutine handle. Events move between three
 * dictionaries: running events have an active timer, paused events are parked by SetPause, and
 * frozen events are held only while the application is paused. Start times are saved to
 * CPlayerPrefsX under the controller id plus the event id, or only in memory for an event that
 * does not use the cache. Real-time events save their start, so time keeps passing while the app
 * is closed. Other events save their remaining delay, so they resume where they stopped.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace SolvoTix
{
    /// <summary>
    /// SEvent is a struct, so every change made through TryGetValue acts on a copy and must be
    /// written back into the dictionary, as each method here does.
    /// </summary>
    public struct SEvent
    {
        public int Id;
        public Action OnCountdownFinished;
        /// <summary>
        /// Uses the same clock as CSolvoTix.UnixTimeNow64, against which every delay is measured.
        /// </summary>
        public long StartTimeTimestamp;
        public long Duration;
        /// <summary>
        /// A value of -1 selects the Timer overload without a repeat count. Any other value is
        /// passed on as the count.
        /// </summary>
        public int Repeat;
        public IEnumerator TimerHandler;
        /// <summary>
        /// Decides whether SaveEventTime stores the start timestamp (true) or the remaining delay
        /// (false).
        /// </summary>
        public bool CountdownInRealTime;
        public bool UseTimescale;
        /// <summary>
        /// When false, the event is never saved to or loaded from prefs.
        /// </summary>
        public bool UseCache;
        public SEvent(int pId, long pStartTimeTimestamp, long pDuration, int pRepeat, Action pOnCountdownFinished, bool pCountdownInRealtime = true, bool pUseTimescale = false, bool pUseCache = true)
        {
            this.Id = pId;
            this.StartTimeTimestamp = pStartTimeTimestamp;
            this.Duration = pDuration;
            this.Repeat = pRepeat;
            this.OnCountdownFinished = pOnCountdownFinished;
            this.CountdownInRealTime = pCountdownInRealtime;
            this.UseTimescale = pUseTimescale;
            this.TimerHandler = null;
            this.UseCache = pUseCache;
        }
        /// <summary>
        /// For example, a start of 1000 and a duration of 300 give an end of 1300.
        /// </summary>
        public long EndTimeTimestamp
        {
            get { return this.StartTimeTimestamp + this.Duration; }
        }
    }

    public class CEventControllerNew : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Id event controlleru na ukladani dat do PlayerPrefs.")]
        private string id = default(string);
        private Dictionary<int, SEvent> runningEvents = default(Dictionary<int, SEvent>);
        private Dictionary<int, SEvent> pausedEvents = default(Dictionary<int, SEvent>);
        private Dictionary<int, SEvent> frozenEvents = default(Dictionary<int, SEvent>);
        private Dictionary<int, long> uncachedEventTimes = default(Dictionary<int, long>);

        /// <summary>
        /// The dictionaries are created in the constructor, so they exist before any Unity callback
        /// or public method touches them.
        /// </summary>
        private CEventControllerNew()
        {
            this.runningEvents = new Dictionary<int, SEvent>();
            this.pausedEvents = new Dictionary<int, SEvent>();
            this.frozenEvents = new Dictionary<int, SEvent>();
            this.uncachedEventTimes = new Dictionary<int, long>();
        }

        private void OnApplicationQuit()
        {
            // Only running events are saved here. Paused events were already saved when SetPause
            // paused them.
            foreach (var eventCountdown in this.runningEvents)
            {
                this.SaveEventTime(eventCountdown.Value);
            }
        }

        private void OnDestroy()
        {
            foreach (var eventCountdown in this.runningEvents)
            {
                this.SaveEventTime(eventCountdown.Value);
            }
        }

        protected void OnApplicationPause(bool pPause)
        {
            // Each running event is saved and its timer stopped, then it is moved to frozenEvents.
            // The running dictionary is cleared after the loop because it cannot change while
            // being enumerated.
            if (pPause)
            {
                foreach (var eventCountdown in this.runningEvents)
                {
                    this.SaveEventTime(eventCountdown.Value);
                    this.StopTimer(eventCountdown.Value.TimerHandler);
                    this.frozenEvents.Add(eventCountdown.Key, eventCountdown.Value);
                }
                this.runningEvents.Clear();
            }
            else
            {
                foreach (var eventCountdown in this.frozenEvents)
                {
                    // The copy is needed because a foreach value cannot be passed by ref.
                    SEvent tmpEvent = eventCountdown.Value;
                    // Reloading on resume lets real-time events count the paused time, while other
                    // events rebuild their start from the saved remaining delay.
                    this.LoadEventTime(ref tmpEvent);
                    tmpEvent.TimerHandler = this.StartEvent(tmpEvent);
                    this.runningEvents.Add(tmpEvent.Id, tmpEvent);
                }
                this.frozenEvents.Clear();
            }
        }

        /// <summary>
        /// Pridat event do fronty
        /// </summary>
        public void Add(SEvent pEvent)
        {
            SEvent running;
            // Three cases: a running event is replaced and restarted, a paused event is replaced
            // and resumed, and a new event first loads any saved time from a previous session.
            if (this.runningEvents.TryGetValue(pEvent.Id, out running))
            {
                this.StopTimer(running.TimerHandler);
                running = pEvent;
                // The new event's own start time is used as passed, with no load from prefs.
                running.TimerHandler = this.StartEvent(pEvent);
                this.runningEvents[running.Id] = running;
            }
            else if (this.pausedEvents.TryGetValue(pEvent.Id, out running))
            {
                this.pausedEvents.Remove(pEvent.Id);
                running = pEvent;
                running.TimerHandler = this.StartEvent(pEvent);
                this.runningEvents[running.Id] = running;
            }
            else
            {
                // Only a newly registered event loads its saved time, so an event added again
                // after a restart carries on from its previous start.
                this.LoadEventTime(ref pEvent);
                pEvent.TimerHandler = this.StartEvent(pEvent);
                this.runningEvents.Add(pEvent.Id, pEvent);
            }
        }

        /// <summary>
        /// Odstrani event z fronty
        /// </summary>
        public void Remove(int pId, bool pSilent = true)
        {
            SEvent tmpEvent;
            if (this.runningEvents.TryGetValue(pId, out tmpEvent))
            {
                this.StopTimer(tmpEvent.TimerHandler);
                this.runningEvents.Remove(pId);
            }
            else if (!this.pausedEvents.Remove(pId) && !pSilent) Debug.LogWarning("Odpocet k odstraneni nenalezen");
            this.uncachedEventTimes.Remove(pId);
        }

        public void UpdateDuration(int pId, long pDuration, bool pSilent = true)
        {
            if (pDuration < 0)
            {
                if (!pSilent) { Debug.LogWarning("Nastavuje se zaporny odpocet!"); }
                // Rejecting negative values leaves the event unchanged.
                return; // Changing duration of event to negative value would be just wrong
            }
            SEvent tmpEvent;
            if (this.runningEvents.TryGetValue(pId, out tmpEvent))
            {
                this.StopTimer(tmpEvent.TimerHandler);
                // Only the duration changes and the start is kept. For example, a start of 1000
                // with a new duration of 500 moves the end from 1300 to 1500, and the timer is
                // restarted against that end.
                tmpEvent.Duration = pDuration;
                tmpEvent.TimerHandler = this.StartEvent(tmpEvent);
                this.runningEvents[tmpEvent.Id] = tmpEvent;
            }
            else if (this.pausedEvents.TryGetValue(pId, out tmpEvent))
            {
                // A paused event stores the new duration and shifts any saved remaining delay by
                // the same amount. Its timer is created when it is unpaused.
                if (!tmpEvent.CountdownInRealTime)
                {
                    var savedDelay = this.GetSavedEventTime(tmpEvent);
                    if (savedDelay >= 0)
                    {
                        this.SetSavedEventTime(tmpEvent, Math.Max(0L, savedDelay + pDuration - tmpEvent.Duration));
                    }
                }
                tmpEvent.Duration = pDuration;
                this.pausedEvents[tmpEvent.Id] = tmpEvent;
            }
            else if (!pSilent) Debug.LogWarning("Odpocet k aktualizaci nebyl nalezen");
        }

        /// <summary>
        /// Restartuje odpocet
        /// </summary>
        public void Restart(int pId, bool pSilent = true)
        {
            SEvent tmpEvent;
            if (this.runningEvents.TryGetValue(pId, out tmpEvent))
            {
                // Only running events can be restarted. The countdown begins again from now with
                // the same duration.
                tmpEvent.StartTimeTimestamp = CSolvoTix.UnixTimeNow64;
                this.StopTimer(tmpEvent.TimerHandler);
                tmpEvent.TimerHandler = this.StartEvent(tmpEvent);
                this.runningEvents[pId] = tmpEvent;
            }
            else if (!pSilent) Debug.LogWarning("Odpocet k resetovani nenalezen");
        }

        /// <summary>
        /// Okamzite dokonci odpocet eventu
        /// </summary>
        public void Finish(int pId)
        {
            SEvent tmpEvent;
            if (this.runningEvents.TryGetValue(pId, out tmpEvent))
            {
                this.StopTimer(tmpEvent.TimerHandler);
                // Sets start to now minus duration, so the end equals now and GetRemainingTime
                // returns 0. The event stays registered as running but has no timer.
                // HasEventCountdownFinished becomes true only once the clock passes the end,
                // because it tests a strictly negative delay.
                tmpEvent.StartTimeTimestamp = CSolvoTix.UnixTimeNow64 - tmpEvent.Duration;
                this.runningEvents[pId] = tmpEvent;
                if (tmpEvent.OnCountdownFinished != null)
                {
                    tmpEvent.OnCountdownFinished();
                }
            }
            else Debug.LogWarning("Odpocet nelze ukoncit, protoze nebyl nenalezen");
        }

        /// <summary>
        /// Zapauzuje dany event
        /// </summary>
        /// <param name="pId">Odpocet k zapauzovani</param>
        /// <param name="pPause">Jestli ma byt odpocet zapazuzovan, nebo vracen z pauzy</param>
        public void SetPause(int pId, bool pPause, bool pSilent = true)
        {
            SEvent tmpEvent;
            if (pPause) // PAUSE
            {
                if (this.runningEvents.TryGetValue(pId, out tmpEvent))
                {
                    // Saving before the event moves lets an unpause restore it. For a
                    // non-real-time event with a duration of 300 and 120 left, an unpause at 5000
                    // rebuilds the start as 5000 - (300 - 120) = 4820, which gives an end of 5120.
                    this.SaveEventTime(tmpEvent);
                    this.StopTimer(tmpEvent.TimerHandler);
                    this.runningEvents.Remove(pId);
                    this.pausedEvents.Add(pId, tmpEvent);
                }
                else if (!pSilent) Debug.LogWarning("Odpocet nelze zapazuzovat, protoze nebezi");
            }
            else // UNPAUSE
            {
                if (this.pausedEvents.TryGetValue(pId, out tmpEvent))
                {
                    this.LoadEventTime(ref tmpEvent);
                    tmpEvent.TimerHandler = this.StartEvent(tmpEvent);
                    this.pausedEvents.Remove(pId);
                    // The non-silent warning in this branch reuses the pause message.
                    this.runningEvents.Add(pId, tmpEvent);
                }
                else if (!pSilent) Debug.LogWarning("Odpocet nelze zapazuzovat, protoze nebezi");
            }
        }

        public bool IsEventRunning(int pId)
        {
            SEvent tmpEvent;
            var running = false;
            if (this.runningEvents.TryGetValue(pId, out tmpEvent))
            {
                // Only running events are checked, so a paused event always reports false. Both
                // bounds are strict.
                var startCountdownDelay = this.GetDelayFromNow(tmpEvent.StartTimeTimestamp);
                var stopCountdownDelay = this.GetDelayFromNow(tmpEvent.EndTimeTimestamp);
                running = startCountdownDelay < 0 && stopCountdownDelay > 0;
            }
            return running;
        }

        public bool HasEventCountdownFinished(int pId, bool pSilent = true)
        {
            SEvent tmpEvent;
            var finished = false;
            if (this.pausedEvents.TryGetValue(pId, out tmpEvent))
            {
                // The reloaded time changes only this local copy, and the stored paused event is
                // left as it was.
                this.LoadEventTime(ref tmpEvent);
            }
            else if (!this.runningEvents.TryGetValue(pId, out tmpEvent))
            {
                if (!pSilent)
                {
                    Debug.LogWarning("Udalost nemohla zacit, protoze neni zaregistrovana");
                }
                return false;
            }

            var stopCountdownDelay = this.GetDelayFromNow(tmpEvent.EndTimeTimestamp);
            // Finished means the end lies strictly in the past. An event ending exactly now is not
            // yet finished.
            finished = stopCountdownDelay < 0;
            return finished;
        }

        public bool HasEventCountdownStarted(int pId, bool pSilent = true)
        {
            SEvent tmpEvent;
            var finished = false;
            if (this.pausedEvents.TryGetValue(pId, out tmpEvent))
            {
                this.LoadEventTime(ref tmpEvent);
            }
            else if (!this.runningEvents.TryGetValue(pId, out tmpEvent))
            {
                if (!pSilent)
                {
                    Debug.LogWarning("Udalost nemohla zacit, protoze neni zaregistrovana");
                }
                return false;
            }

            var startCountdownDelay = this.GetDelayFromNow(tmpEvent.StartTimeTimestamp);
            finished = startCountdownDelay < 0;
            return finished;
        }

        public bool IsEventPaused(int pId)
        {
            return this.pausedEvents.ContainsKey(pId);
        }

        public bool IsEventRegistered(int pId)
        {
            return this.runningEvents.ContainsKey(pId) || this.pausedEvents.ContainsKey(pId);
        }

        /// <summary>
        /// Vrati zbyvajici cas odpoctu udalosti.
        /// </summary>
        public long GetRemainingTime(int pId)
        {
            SEvent tmpEvent;
            var finished = -1L;
            if (this.runningEvents.TryGetValue(pId, out tmpEvent) ||
                this.pausedEvents.TryGetValue(pId, out tmpEvent))
            {
                if (this.pausedEvents.ContainsKey(pId))
                {
                    this.LoadEventTime(ref tmpEvent);
                }
                // Clamped to zero once the end has passed, so -1 means only that no event with
                // this id is registered.
                finished = this.GetDelayFromNow(tmpEvent.EndTimeTimestamp, true);
            }
            return finished;
        }

        #region Helpers
        /// <summary>
        /// Zapise si cas spusteni.
        /// </summary>
        private void SaveEventTime(SEvent pEvent)
        {
            // Events created with pUseCache false are never persisted: their time is kept in memory.
            if (pEvent.CountdownInRealTime)
            {
                // Save when countdown starts
                this.SetSavedEventTime(pEvent, pEvent.StartTimeTimestamp);
            }
            else
            {
                // Save counted time to track remaining time
                this.SetSavedEventTime(pEvent, this.GetDelayFromNow(pEvent.EndTimeTimestamp));
            }
        }

        /// <summary>
        /// Nacte datum ze zadaneho klice.
        /// </summary>
        private void LoadEventTime(ref SEvent pEvent)
        {
            if (pEvent.CountdownInRealTime)
            {
                // Load when countdown starts
                var savedStartTime = this.GetSavedEventTime(pEvent);
                if (savedStartTime >= 0)
                {
                    pEvent.StartTimeTimestamp = savedStartTime;
                }
            }
            else
            {
                // Load remaining time to track remaining time
                var savedDelayFromUnixTime = this.GetSavedEventTime(pEvent);
                if (savedDelayFromUnixTime >= 0)
                {
                    // Rebuilds the start so that the saved delay remains. For example, with a
                    // duration of 300, a saved delay of 120 and now = 5000, the start becomes
                    // 4820.
                    pEvent.StartTimeTimestamp = CSolvoTix.UnixTimeNow64 - (pEvent.Duration - savedDelayFromUnixTime);
                }
            }
        }

        private IEnumerator StartEvent(SEvent pEvent)
        {
            // The delay is negative when the end is already past. It is passed to Timer as a float
            // together with the duration used for repeats.
            var callbackDelay = this.GetDelayFromNow(pEvent.EndTimeTimestamp);
            if (pEvent.Repeat == -1)
            {
                return this.Timer(
                    () => {
                        if (pEvent.OnCountdownFinished != null)
                        {
                            pEvent.OnCountdownFinished();
                        }
                    },
                    callbackDelay,
                    pEvent.Duration,
                    pEvent.UseTimescale
                );
            }
            // The lambda captures pEvent by value, so later changes to the dictionary entry do not
            // reach a timer that is already running.
            return this.Timer(
                () => {
                    if (pEvent.OnCountdownFinished != null)
                    {
                        pEvent.OnCountdownFinished();
                    }
                },
                callbackDelay,
                pEvent.Repeat,
                pEvent.Duration,
                pEvent.UseTimescale
            );
        }

        /// <summary>
        /// Prepocte datum od spusteni timeru.
        /// </summary>
        private long GetDelayFromNow(long pTime, bool pOnlyPositive = false)
        {
            // For example, a time of 1300 read at a clock of 1250 gives 50. With pOnlyPositive
            // set, a clock of 1400 gives 0 instead of -100.
            var delay = pTime - CSolvoTix.UnixTimeNow64;
            if (pOnlyPositive)
            {
                return delay > 0 ? delay : 0;
            }
            return delay;
        }

        /// <summary>
        /// The time saved for an event, from prefs or, for an event that does not use the cache,
        /// from memory; -1 when none is saved.
        /// </summary>
        private long GetSavedEventTime(SEvent pEvent)
        {
            long savedTime;
            if (pEvent.UseCache)
            {
                return CPlayerPrefsX.GetLong(this.GetEventPrefsKey(pEvent.Id), -1);
            }
            return this.uncachedEventTimes.TryGetValue(pEvent.Id, out savedTime) ? savedTime : -1;
        }

        private void SetSavedEventTime(SEvent pEvent, long pTime)
        {
            if (pEvent.UseCache)
            {
                CPlayerPrefsX.SetLong(this.GetEventPrefsKey(pEvent.Id), pTime);
            }
            else
            {
                this.uncachedEventTimes[pEvent.Id] = pTime;
            }
        }

        private string GetEventPrefsKey(int pId)
        {
            // Concatenates the controller id and the event id as text. For example, id "ev" and
            // event 12 give the key "ev12".
            return this.id + pId;
        }
        #endregion
    }
}
