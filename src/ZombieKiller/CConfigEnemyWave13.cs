/*
 * Builds two identical waves of four Surgery units each, created with startTime 0 and startTime +
 * 16. It adds them to waves and then calls CalculateRewardsPerZombie.
 */
using Soft.Data;
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave13 : CConfigEnemyWave
    {
        public CConfigEnemyWave13() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData wavedata;
            float startTime = 0f;

            //0. NormalWave 
            wavedata = new CWaveData(startTime, EWaveType.None);
            
            // Two pairs sit at second arguments 0 and 8, each with third arguments 2 and 3, and
            // wave 1 repeats this exactly.
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 0, 2, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 0, 3, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 8, 2, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 8, 3, 1, 0));

            waves.Add(wavedata);

            //1. NormalWave 
            wavedata = new CWaveData(startTime + 16, EWaveType.None);
            // This is a separate copy, so a change here leaves wave 0 as it is.
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 0, 2, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 0, 3, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 8, 2, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Surgery, 8, 3, 1, 0));
            waves.Add(wavedata);

            CalculateRewardsPerZombie();
        }
    }
}
