/*
 * Adds a single mixed wave to waves: one Spider, two Soldiers and a Rat. It then calls
 * CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
    // LVL 73
    public class CConfigEnemyWave73 : CConfigEnemyWave
    {
        public CConfigEnemyWave73() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData waveData;

            float startTime = 0f;

            waveData = new CWaveData(startTime, EWaveType.None);
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 3, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Soldier, 6f, 1, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Soldier, 8f, 2, 1));
            // The Rat is added last but shares float 6 and integer 1 with the first Soldier.
            waveData.AddUnit(new CUnitData(EEnemyType.Rat, 6f, 1, 1));
            waves.Add(waveData);

            CalculateRewardsPerZombie();
        }
    }
}
