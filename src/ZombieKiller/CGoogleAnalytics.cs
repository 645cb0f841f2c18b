/*
 * Generic singleton base for Google Analytics reporting. It forwards screen hits and events when
 * IsAnalyticsAllowed permits, and it mirrors Unity errors and warnings to the service as
 * exceptions. HandleLog, subscribed while the component is enabled, builds a message from the
 * scene, the player level and game mode, the log text and two stack traces, and queues it once per
 * distinct text. A coroutine started in Init flushes the queues every three seconds, and quitting
 * flushes them once more.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;

namespace ZombieKiller
{
  public abstract class CGoogleAnalytics<T> : SolvoTix.CSingleton<T> where T : CGoogleAnalytics<T>
  {
    protected GoogleAnalyticsV4 googleAnalytics;

    private const int C_MAX_STACK = 100;
    private const float C_SEND_PERIOD = 3f;

    /// <summary>
    /// Holds texts already queued and is used only to drop duplicates; the int value is never read.
    /// Once it holds more than C_MAX_STACK (100) entries it is emptied, so older messages can be
    /// queued again.
    /// </summary>
    private Dictionary<string, int> errorsStack = new Dictionary<string, int>();
    private List<string> errorsToSend = new List<string>();

    private Dictionary<string, int> warningsStack = new Dictionary<string, int>();
    private List<string> warningsToSend = new List<string>();
    private bool enableWriteToErrorsStack = true;
    private bool enableWriteToWarningsStack = true;

    protected CGoogleAnalytics()
    {
    }

    private void OnEnable()
    {
      Application.logMessageReceived += HandleLog;
    }

    private void OnDisable()
    {
      Application.logMessageReceived -= HandleLog;
    }

    private void OnApplicationQuit()
    {
      SendLogs();
    }

    protected override void Init()
    {
      this.googleAnalytics = GetComponent<GoogleAnalyticsV4>();

      if (this.googleAnalytics == null)
      {
        SolvoTix.CDebug.LogError("Na objektu neni componenta IGoogleAnalytics");
      }
      StartCoroutine(this.RefreshSendLogs());
    }

    public void SendScreenHit(string pScreenName)
    {
      if (IsAnalyticsAllowed())
      {
        this.googleAnalytics.LogScreen(pScreenName);
      }
    }

    public void SetGameDimension(string pDimensionname)
    {
      if (IsAnalyticsAllowed())
      {
      }
    }

    public void SetGameStartDateDimension(string pStartDate)
    {
      if (IsAnalyticsAllowed())
      {
      }
    }

    public void SendLogEvent(EventHitBuilder pEvent)
    {

      if (IsAnalyticsAllowed())
      {
        this.googleAnalytics.LogEvent(pEvent);
      }
    }

    public virtual bool IsAnalyticsAllowed()
    {
      return true;
    }

    private void HandleLog(string pLogString, string pStackTrace, LogType pType)
    {
      var stringBuilder = new StringBuilder();

      // A stack trace captured here is appended next to Unity's own, so the same text logged from
      // different call paths gives different messages.
      StackTrace stackTrace = new StackTrace(true);
      string stack = string.Empty;
      // Level and game mode are added only when both singletons exist; otherwise that section
      // stays empty.
      if (CGameController.IsNull == false && CZombieKiller.IsNull == false)
      {
        stack += "lvl:" + CZombieKiller.Instance.GetPlayerData().GetLevel();
        stack += ",gmt:" + CZombieKiller.Instance.gameModeType;
      }

      stringBuilder.
        Append(SceneManager.GetActiveScene().name).Append(" || ").
        Append(stack).Append(" || ").
        Append(pLogString).Append(" || ").
        Append(pStackTrace).Append(" || ").
        Append(stackTrace.ToString());

      string newMessage = stringBuilder.ToString();

      if (pType == LogType.Exception || pType == LogType.Error)
      {
        if (this.enableWriteToErrorsStack)
        {
          if (this.errorsStack.TryGetValue(newMessage, out int tmpVal) == false)
          {
            this.errorsStack.Add(newMessage, 1);
            this.errorsToSend.Add(newMessage);
            // The new message stays queued for sending even though the duplicate set is cleared
            // right after.
            if (this.errorsStack.Count > C_MAX_STACK)
            {
              this.errorsStack.Clear();
            }
          }
        }
      }
      else if (pType == LogType.Warning)
      {
        if (this.enableWriteToWarningsStack)
        {
          if (this.warningsStack.TryGetValue(newMessage, out int tmpVal) == false)
          {
            this.warningsStack.Add(newMessage, 1);
            this.warningsToSend.Add(newMessage);
            if (this.warningsStack.Count > C_MAX_STACK)
            {
              this.warningsStack.Clear();
            }
          }
        }
      }
    }

    private void SendLogs()
    {
      if (this.IsAnalyticsAllowed() == false)
      {
        // When analytics is not allowed, queued logs are dropped rather than kept for later.
        this.errorsToSend.Clear();
        this.warningsToSend.Clear();
      }
      else
      {
        if(this.errorsToSend.Count > 0)
        {
          // Writing is switched off while sending, so no log raised during sending is queued.
          // Adding to errorsToSend inside this foreach would invalidate the enumerator.
          this.enableWriteToErrorsStack = false;
          foreach (string message in this.errorsToSend)
          {
            this.googleAnalytics.LogException(message, true);
          }
          this.errorsToSend.Clear();
          this.enableWriteToErrorsStack = true;
        }

        if (this.warningsToSend.Count > 0)
        {
          this.enableWriteToWarningsStack = false;
          foreach (string message in this.warningsToSend)
          {
            this.googleAnalytics.LogException(message, false);
          }
          this.warningsToSend.Clear();
          this.enableWriteToWarningsStack = true;
        }

      }    
    }

    private IEnumerator RefreshSendLogs()
    {
      while (true)
      {
        SendLogs();

        // WaitForSeconds uses scaled time, so with timeScale 0 the periodic flush pauses until
        // time runs again.
        yield return new WaitForSeconds(C_SEND_PERIOD);
      }
    }

  }
}
