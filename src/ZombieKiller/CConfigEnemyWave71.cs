/*
 * Adds one wave of six PrisonerPro units and two Spiders to waves, then calls
 * CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
    // LVL 71
    public class CConfigEnemyWave71 : CConfigEnemyWave
    {
        public CConfigEnemyWave71() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData waveData;

            float startTime = 0f;

            waveData = new CWaveData(startTime, EWaveType.None);
            // Units are not added in order of their float argument. The order is 0, 2, 4 (integer
            // 3), then Spiders at 0 and 8, then 6, 8, 10 (integer 1). Nothing here sorts them, so
            // the AddUnit call order is the order the list holds.
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0f, 3, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 3, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4f, 3, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 1, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 8f, 2, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 6f, 1, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 8f, 1, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 10f, 1, 1));
            waves.Add(waveData);

            CalculateRewardsPerZombie();
        }
    }
}
