/*
 * Adds three identical waves of three Spiders to waves, then calls CalculateRewardsPerZombie. The
 * first arguments are 0, 19 and 30.
 */
using UnityEngine;

namespace ZombieKiller
{
    // LVL 84
    public class CConfigEnemyWave84 : CConfigEnemyWave
    {
        public CConfigEnemyWave84() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData waveData;

            float startTime = 0f;

            waveData = new CWaveData(startTime, EWaveType.None);
            // All three Spiders have the same arguments: float 0, integer 0 and last value 1. They
            // are therefore indistinguishable from one another.
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 0, 1));
            waves.Add(waveData);

            // 0 + 19 = 19. The gap to the next wave, 30 − 19 = 11, is shorter than the 19 before
            // it.
            waveData = new CWaveData(startTime + 19f, EWaveType.None);
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 0, 1));
            waves.Add(waveData);

            // Last wave, first argument 30, with the same three Spiders.
            waveData = new CWaveData(startTime + 30f, EWaveType.None);
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 0, 1));
            waves.Add(waveData);

            CalculateRewardsPerZombie();
        }
    }
}
