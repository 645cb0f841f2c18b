using SolvoTix;

namespace ZombieKiller
{
	public class CGAFirstPassPrefs
  {
    private bool StartMap
    {
      get => CPlayerPrefsX.GetBool("Start Map");
      set
      {
        CPlayerPrefsX.SetBool("Start Map", value);
        CPlayerPrefsX.Save();
      }
    }

    private bool StartMainMenu
    {
      get => CPlayerPrefsX.GetBool("Start Main Menu");
      set
      {
        CPlayerPrefsX.SetBool("Start Main Menu", value);
        CPlayerPrefsX.Save();
      }
    }

    private bool StartLevelSelect
    {
      get => CPlayerPrefsX.GetBool("Start Level Select");
      set
      {
        CPlayerPrefsX.SetBool("Start Level Select", value);
        CPlayerPrefsX.Save();
      }
    }

    private bool FirstClickToShootButton
    {
      get => CPlayerPrefsX.GetBool("First Click To Shoot Button");
      set
      {
        CPlayerPrefsX.SetBool("First Click To Shoot Button", value);
        CPlayerPrefsX.Save();
      }
    }

    private int BuyGun
    {
      get => CPlayerPrefsX.GetInt("Buy Gun");
      set
      {
        CPlayerPrefsX.SetInt("Buy Gun", value);
        CPlayerPrefsX.Save();
      }
    }

    private int StartDay
    {
      get => CPlayerPrefsX.GetInt("Start Day");
      set
      {
        CPlayerPrefsX.SetInt("Start Day", value);
        CPlayerPrefsX.Save();
      }
    }
    private int WinDay
    {
      get => CPlayerPrefsX.GetInt("Win Day");
      set
      {
        CPlayerPrefsX.SetInt("Win Day", value);
        CPlayerPrefsX.Save();
      }
    }

    private bool StartCutsceneTutorialChurch
    {
      get => CPlayerPrefsX.GetBool("Start Tutorial CutScene Church");
      set
      {
        CPlayerPrefsX.SetBool("Start Tutorial CutScene Church", value);
        CPlayerPrefsX.Save();
      }
    }

    private bool StartTutorialGameChurch
    {
      get => CPlayerPrefsX.GetBool("Start Tutorial Game Church");
      set
      {
        CPlayerPrefsX.SetBool("Start Tutorial Game Church", value);
        CPlayerPrefsX.Save();
      }
    }

    private bool TutorialFirstClickToShootChurch
    {
      get => CPlayerPrefsX.GetBool("Tutorial First Click To Shoot Button Church");
      set
      {
        CPlayerPrefsX.SetBool("Tutorial First Click To Shoot Button Church", value);
        CPlayerPrefsX.Save();
      }
    }

    private bool TutorialWinChurch
    {
      get => CPlayerPrefsX.GetBool("Tutorial Win Church");
      set
      {
        CPlayerPrefsX.SetBool("Tutorial Win Church", value);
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
      if (BuyGun < gunId && IsAnalyticsAllowed())
      {
        CGoogleAnalyticsZK.Instance.LogFirstPass("Buy Gun " + gunId.ToString() + " " + gunName);
        BuyGun = gunId;
      }
    }

    public void SendStartDayFirstPass(int day)
    {
      if (StartDay < day && IsAnalyticsAllowed())
      {
        CGoogleAnalyticsZK.Instance.LogFirstPass("Start Day " + day.ToString());
        StartDay = day;
      }
    }

    public void SendWinDayFirstPass(int day)
    {
      if (WinDay < day && IsAnalyticsAllowed())
      {
        CGoogleAnalyticsZK.Instance.LogFirstPass("Win Day " + day.ToString());
        WinDay = day;
      }
    }

    bool IsAnalyticsAllowed()
    {
      return CGoogleAnalyticsZK.Instance.IsAnalyticsAllowed();
    }
  }
}
