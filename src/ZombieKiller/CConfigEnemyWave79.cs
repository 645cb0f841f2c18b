/*
 * Adds a Trigger wave and a Sleeper wave to waves, then calls CalculateRewardsPerZombie. The first
 * arguments are literals, not built from a startTime local.
 */
using UnityEngine;

namespace ZombieKiller
{
    // LVL 79
    public class CConfigEnemyWave79 : CConfigEnemyWave
    {
        public CConfigEnemyWave79() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData waveData;

            waveData = new CWaveData(0f, EWaveType.Trigger);
            // Four Spiders on integer 4, spaced 4 apart in their float argument: 0, 4, 8, 12.
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 4, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 4f, 4, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 8f, 4, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 12f, 4, 1));
            waves.Add(waveData);

            waveData = new CWaveData(10f, EWaveType.Sleeper);
            // BossSpider is the only unit in this group with integer 5. The two Spiders that
            // follow have floats 15 and 30 on integer 3.
            waveData.AddUnit(new CUnitData(EEnemyType.BossSpider, 0f, 5, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 15f, 3, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 30f, 3, 1));
            waves.Add(waveData);

            CalculateRewardsPerZombie();
        }
    }
}
