/*
 * Assigns the player to an A/B test group and reports it to Google Analytics, along with a
 * one-time start date. Init picks a group only when the player data has none yet, then passes the
 * group name on and tries to send the start date.
 */
using System;
using UnityEngine;
using SolvoTix;

namespace ZombieKiller
{
	public class CGameTesting
  {
    private bool StartDateDimensionSent
    {
      get => CPlayerPrefsX.GetBool(CPlayerPrefsInfo.C_GA_DIMENSION_START_DATE_SENT);
      set
      {
        CPlayerPrefsX.SetBool(CPlayerPrefsInfo.C_GA_DIMENSION_START_DATE_SENT, value);
        CPlayerPrefsX.Save();
      }
    }

    private string StartDateDimensionSave
    {
      get => CPlayerPrefsX.GetString(CPlayerPrefsInfo.C_GA_DIMENSION_START_DATE_SAVE);
      set
      {
        CPlayerPrefsX.SetString(CPlayerPrefsInfo.C_GA_DIMENSION_START_DATE_SAVE, value);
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
        // The date comes from the unbiased clock and is stored as eight digits for year, month and
        // day. It is sent only once, and only while analytics is allowed.
        DateTime epicStartDate = UnbiasedTime.Instance.Now();
        string dateString = epicStartDate.ToString("yyyyMMdd");
        this.StartDateDimensionSave = dateString;
        CGoogleAnalyticsZK.Instance.SetGameStartDateDimension(dateString);
        StartDateDimensionSent = true;
      }
    }

    public EGameTestingDimension GetGameRandomTestingDimension()
    {
      // Range with int bounds returns 0 to 99, so values 0 to 69 (70 of 100) give GameA and the
      // rest give GameB.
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
