/*
 * Adds two waves of four units each, with first arguments 0 and 13, to waves, then calls
 * CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
    // LVL 74
    public class CConfigEnemyWave74 : CConfigEnemyWave
    {
        public CConfigEnemyWave74() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData waveData;

            float startTime = 0f;

            waveData = new CWaveData(startTime, EWaveType.None);
            // Both Spiders use integer 3 and are 2 apart in their float argument, 0 and 2. They
            // are followed by Soldiers at floats 6 and 8.
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 3, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 2f, 3, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Soldier, 6f, 1, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Soldier, 8f, 2, 1));
            waves.Add(waveData);

            // 0 + 13 = 13. The second Spider is replaced by a Rat at float 6, integer 1, so this
            // wave still has four units.
            waveData = new CWaveData(startTime + 13f, EWaveType.None);
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 3, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Soldier, 6f, 1, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Soldier, 8f, 2, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Rat, 6f, 1, 1));
            waves.Add(waveData);

            CalculateRewardsPerZombie();
        }
    }
}
