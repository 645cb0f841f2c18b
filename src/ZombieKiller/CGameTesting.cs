using System;
using UnityEngine;
using SolvoTix;

namespace ZombieKiller
{
	public class CGameTesting
  {
    private bool StartDateDimensionSent
    {
      get => CPlayerPrefsX.GetBool("Dimension Start date sent");
      set
      {
        CPlayerPrefsX.SetBool("Dimension Start date sent", value);
        CPlayerPrefsX.Save();
      }
    }

    private string StartDateDimensionSave
    {
      get => CPlayerPrefsX.GetString("Dimension Start date save");
      set
      {
        CPlayerPrefsX.SetString("Dimension Start date save", value);
        CPlayerPrefsX.Save();
      }
    }

    public void Init()
    {
      if (CZombieKiller.Instance.GetPlayerData().gameTestingDimension == EGameTestingDimension.None)
      {
        CZombieKiller.Instance.GetPlayerData().gameTestingDimension = GetGameRandomTestingDimension();
      }

      CGoogleAnalyticsZK.Instance.SetGameDimension(CZombieKiller.Instance.GetPlayerData().gameTestingDimension.ToString());
      TrySendStartDateDimension();
    }

    public void TrySendStartDateDimension()
    {
      if (StartDateDimensionSent == false && CGoogleAnalyticsZK.Instance.IsAnalyticsAllowed())
      {
        DateTime epicStartDate = UnbiasedTime.Instance.Now();
        string dateString = epicStartDate.ToString("yyyyMMdd");
        this.StartDateDimensionSave = dateString;
        CGoogleAnalyticsZK.Instance.SetGameStartDateDimension(dateString);
        StartDateDimensionSent = true;
      }
    }

    public EGameTestingDimension GetGameRandomTestingDimension()
    {
      if (UnityEngine.Random.Range(0, 100) < 70)
      {
        return EGameTestingDimension.GameA;
      }
      else
      {
        return EGameTestingDimension.GameB;
      }
    }

  }
}
