/*
 * Adds three Spider waves to waves and then calls CalculateRewardsPerZombie. The waves hold 8, 8
 * and 7 units, 23 Spiders in total, with first arguments 0, 16 and 28.
 */
using UnityEngine;

namespace ZombieKiller
{
    // LVL 85
    public class CConfigEnemyWave85 : CConfigEnemyWave
    {
        public CConfigEnemyWave85() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData waveData;

            float startTime = 0f;

            waveData = new CWaveData(startTime, EWaveType.None);
            // The floats are given as 0, 1, 0, 1, 2, 3, 4, 5, so floats 0 and 1 each appear twice.
            // Every unit uses integer 0. The duplicates come from the call order, not from any
            // loop, so each AddUnit line stands on its own.
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 1f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 1f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 2f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 3f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 4f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 5f, 0, 1));
            waves.Add(waveData);

            // 0 + 16 = 16. The eight units and their float order repeat the first wave.
            waveData = new CWaveData(startTime + 16f, EWaveType.None);
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 1f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 1f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 2f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 3f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 4f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 5f, 0, 1));
            waves.Add(waveData);

            // 0 + 28 = 28. This wave has seven Spiders with floats 1 through 7 in steps of 1.
            // Float 0 is absent, and no float value appears twice, unlike the two earlier waves.
            waveData = new CWaveData(startTime + 28f, EWaveType.None);
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 1f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 2f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 3f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 4f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 5f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 6f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 7f, 0, 1));
            waves.Add(waveData);

            CalculateRewardsPerZombie();
        }
    }
}
