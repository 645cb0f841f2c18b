/*
 * Logs one-time "first pass" funnel events to Google Analytics and remembers in player prefs which
 * ones were already sent, so each is reported once per stored prefs. Every property reads a stored
 * flag or number and saves prefs at once on write. Bool events fire the first time their step is
 * reached. Numeric events (gun bought, day started, day won) fire each time a value exceeds the
 * highest one stored. When analytics is not allowed, nothing is logged and nothing is stored, so
 * the event is still sent the first time its step is reached after analytics becomes allowed.
 */
using SolvoTix;

namespace ZombieKiller
{
	public class CGAFirstPassPrefs
  {
    /// <summary>
    /// Each setter saves prefs at once, so a flag survives a crash right after its event is logged.
    /// </summary>
    private bool StartMap
    {
      get => CPlayerPrefsX.GetBool(CPlayerPrefsInfo.C_GA_START_MAP);
      set
      {
        CPlayerPrefsX.SetBool(CPlayerPrefsInfo.C_GA_START_MAP, value);
        CPlayerPrefsX.Save();
      }
    }

    private bool StartMainMenu
    {
      get => CPlayerPrefsX.GetBool(CPlayerPrefsInfo.C_GA_START_MAIN_MENU);
      set
      {
        CPlayerPrefsX.SetBool(CPlayerPrefsInfo.C_GA_START_MAIN_MENU, value);
        CPlayerPrefsX.Save();
      }
    }

    private bool StartLevelSelect
    {
      get => CPlayerPrefsX.GetBool(CPlayerPrefsInfo.C_GA_START_LEVEL_SELECT);
      set
      {
        CPlayerPrefsX.SetBool(CPlayerPrefsInfo.C_GA_START_LEVEL_SELECT, value);
        CPlayerPrefsX.Save();
      }
    }

    private bool FirstClickToShootButton
    {
      get => CPlayerPrefsX.GetBool(CPlayerPrefsInfo.C_GA_FIRST_CLICK_TO_SHOOT_BUTTON);
      set
      {
        CPlayerPrefsX.SetBool(CPlayerPrefsInfo.C_GA_FIRST_CLICK_TO_SHOOT_BUTTON, value);
        CPlayerPrefsX.Save();
      }
    }

    /// <summary>
    /// Highest gun id already reported; SendBuyGunFirstPass compares it with gunId.
    /// </summary>
    private int BuyGun
    {
      get => CPlayerPrefsX.GetInt(CPlayerPrefsInfo.C_GA_BUY_GUN);
      set
      {
        CPlayerPrefsX.SetInt(CPlayerPrefsInfo.C_GA_BUY_GUN, value);
        CPlayerPrefsX.Save();
      }
    }

    /// <summary>
    /// Highest day for which a start was reported.
    /// </summary>
    private int StartDay
    {
      get => CPlayerPrefsX.GetInt(CPlayerPrefsInfo.C_GA_START_DAY);
      set
      {
        CPlayerPrefsX.SetInt(CPlayerPrefsInfo.C_GA_START_DAY, value);
        CPlayerPrefsX.Save();
      }
    }
    private int WinDay
    {
      get => CPlayerPrefsX.GetInt(CPlayerPrefsInfo.C_GA_WIN_DAY);
      set
      {
        CPlayerPrefsX.SetInt(CPlayerPrefsInfo.C_GA_WIN_DAY, value);
        CPlayerPrefsX.Save();
      }
    }

    private bool StartCutsceneTutorialChurch
    {
      get => CPlayerPrefsX.GetBool(CPlayerPrefsInfo.C_GA_START_CUTSCENE_TUTORIAL_CHURCH);
      set
      {
        CPlayerPrefsX.SetBool(CPlayerPrefsInfo.C_GA_START_CUTSCENE_TUTORIAL_CHURCH, value);
        CPlayerPrefsX.Save();
      }
    }

    private bool StartTutorialGameChurch
    {
      get => CPlayerPrefsX.GetBool(CPlayerPrefsInfo.C_GA_START_TUTORIAL_GAME_CHURCH);
      set
      {
        CPlayerPrefsX.SetBool(CPlayerPrefsInfo.C_GA_START_TUTORIAL_GAME_CHURCH, value);
        CPlayerPrefsX.Save();
      }
    }

    private bool TutorialFirstClickToShootChurch
    {
      get => CPlayerPrefsX.GetBool(CPlayerPrefsInfo.C_GA_TUTORIAL_FIRST_CLICK_TO_SHOOT_BUTTON_CHURCH);
      set
      {
        CPlayerPrefsX.SetBool(CPlayerPrefsInfo.C_GA_TUTORIAL_FIRST_CLICK_TO_SHOOT_BUTTON_CHURCH, value);
        CPlayerPrefsX.Save();
      }
    }

    private bool TutorialWinChurch
    {
      get => CPlayerPrefsX.GetBool(CPlayerPrefsInfo.C_GA_TUTORIAL_WIN_CHURCH);
      set
      {
        CPlayerPrefsX.SetBool(CPlayerPrefsInfo.C_GA_TUTORIAL_WIN_CHURCH, value);
        CPlayerPrefsX.Save();
      }
    }

    public void SendStartCutsceneTutorialChurchFirstPass()
    {
      if (StartCutsceneTutorialChurch == false && IsAnalyticsAllowed())
      {
        CGoogleAnalyticsZK.Instance.LogFirstPass("Start Tutorial CutScene Church");
        StartCutsceneTutorialChurch = true;
      }
    }

    public void SendStartTutorialGameChurchFirstPass()
    {
      if (StartTutorialGameChurch == false && IsAnalyticsAllowed())
      {
        CGoogleAnalyticsZK.Instance.LogFirstPass("Start Tutorial Game Church");
        StartTutorialGameChurch = true;
      }
    }

    public void SendTutorialFirstClickToShootFirstPass()
    {
      if (TutorialFirstClickToShootChurch == false && IsAnalyticsAllowed())
      {
        CGoogleAnalyticsZK.Instance.LogFirstPass("Tutorial First Click To Shoot Button Church");
        TutorialFirstClickToShootChurch = true;
      }
    }

    public void SendTutorialWinChurchFirstPass()
    {
      if (TutorialWinChurch == false && IsAnalyticsAllowed())
      {
        CGoogleAnalyticsZK.Instance.LogFirstPass("Tutorial Win Church");
        TutorialWinChurch = true;
      }
    }

    public void SendStartMainMenuFirstPass()
    {
      if (StartMainMenu == false && IsAnalyticsAllowed())
      {
        CGoogleAnalyticsZK.Instance.LogFirstPass("Start Main Menu");
        StartMainMenu = true;
      }
    }

    public void SendStartMapFirstPass()
    {
      if (StartMap == false && IsAnalyticsAllowed())
      {
        CGoogleAnalyticsZK.Instance.LogFirstPass("Start Map");
        StartMap = true;
      }
    }

    public void SendStartLevelSelectFirstPass()
    {
      if (StartLevelSelect == false && IsAnalyticsAllowed())
      {
        CGoogleAnalyticsZK.Instance.LogFirstPass("Start Level Select");
        StartLevelSelect = true;
      }
    }

    /// <summary>
    /// Independent of TutorialFirstClickToShootChurch, so the first shot in the tutorial and the
    /// first shot outside it are reported separately.
    /// </summary>
    public void SendFirstClickToShootButtonFirstPass()
    {
      if (FirstClickToShootButton == false && IsAnalyticsAllowed())
      {
        CGoogleAnalyticsZK.Instance.LogFirstPass("First Click To Shoot Button");
        FirstClickToShootButton = true;
      }
    }

    public void SendBuyGunFirstPass(string gunName, int gunId)
    {
      // Buying a gun with a lower id than one already reported sends nothing. For example, with 3
      // stored, buying gun 5 logs "Buy Gun 5 <name>" and stores 5; buying gun 4 afterwards is
      // skipped.
      if (BuyGun < gunId && IsAnalyticsAllowed())
      {
        CGoogleAnalyticsZK.Instance.LogFirstPass("Buy Gun " + gunId.ToString() + " " + gunName);
        BuyGun = gunId;
      }
    }

    public void SendStartDayFirstPass(int day)
    {
      // Same high-water rule for days: with 3 stored, day 5 is logged and stored, and replaying
      // day 4 is not. Skipped days in between are never logged.
      if (StartDay < day && IsAnalyticsAllowed())
      {
        CGoogleAnalyticsZK.Instance.LogFirstPass("Start Day " + day.ToString());
        StartDay = day;
      }
    }

    public void SendWinDayFirstPass(int day)
    {
      // Tracked separately from StartDay, so a day can be reported as started without being
      // reported as won.
      if (WinDay < day && IsAnalyticsAllowed())
      {
        CGoogleAnalyticsZK.Instance.LogFirstPass("Win Day " + day.ToString());
        WinDay = day;
      }
    }

    bool IsAnalyticsAllowed()
    {
      // Every send above goes through this one check.
      return CGoogleAnalyticsZK.Instance.IsAnalyticsAllowed();
    }
  }
}
