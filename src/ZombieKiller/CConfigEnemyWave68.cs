/*
 * Adds two CWaveData entries of three units each to waves, at startTime and at startTime + 12f,
 * then calls CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
    // LVL 68
    public class CConfigEnemyWave68 : CConfigEnemyWave
    {
        public CConfigEnemyWave68() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData waveData;

            float startTime = 0f;

            waveData = new CWaveData(startTime, EWaveType.None);
            // Two PrisonerPro units share float argument 0 and differ only in their integer
            // argument, 1 or 2. The Spider has float 5 and integer 3.
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0f, 1, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0f, 2, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 5f, 3, 1));
            waves.Add(waveData);

            // Compared with the first wave, each float argument here is larger: 2, 2 and 6 instead
            // of 0, 0 and 5.
            waveData = new CWaveData(startTime + 12f, EWaveType.None);
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 1, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 2, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 6f, 3, 1));
            waves.Add(waveData);

            CalculateRewardsPerZombie();
        }
    }
}
