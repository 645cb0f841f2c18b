/*
 * Fills the inherited waves list with two CWaveData entries of three units each, then calls
 * CalculateRewardsPerZombie. That call comes after the last waves.Add, so the list is already
 * complete when it runs.
 */
using UnityEngine;

namespace ZombieKiller
{
    // LVL 66
    public class CConfigEnemyWave66 : CConfigEnemyWave
    {
        public CConfigEnemyWave66() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData waveData;

            float startTime = 0f;

            waveData = new CWaveData(startTime, EWaveType.None);
            // In this first wave the three units differ only by their float argument: 0, 1 and 2.
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 1f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 0, 1));
            waves.Add(waveData);

            // The first argument is startTime + 10f, which is 10 while startTime is 0.
            waveData = new CWaveData(startTime + 10f, EWaveType.None);
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 1, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0f, 2, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0f, 3, 1));
            waves.Add(waveData);

            CalculateRewardsPerZombie();
        }
    }
}
