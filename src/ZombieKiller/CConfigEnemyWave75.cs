/*
 * Adds two identical waves of five Rats to waves, at startTime and at startTime + 12f, then calls
 * CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
    // LVL 75
    public class CConfigEnemyWave75 : CConfigEnemyWave
    {
        public CConfigEnemyWave75() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData waveData;

            float startTime = 0f;

            waveData = new CWaveData(startTime, EWaveType.None);
            // The float arguments step by 2 from 0 to 8. The integer arguments run 3, 3, 3, 1, 4,
            // so three Rats share integer 3.
            waveData.AddUnit(new CUnitData(EEnemyType.Rat, 0f, 3, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Rat, 2f, 3, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Rat, 4f, 3, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Rat, 6f, 1, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Rat, 8f, 4, 1));
            waves.Add(waveData);

            // The second wave repeats the first unit for unit. Only its first argument differs: 12
            // instead of 0.
            waveData = new CWaveData(startTime + 12f, EWaveType.None);
            waveData.AddUnit(new CUnitData(EEnemyType.Rat, 0f, 3, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Rat, 2f, 3, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Rat, 4f, 3, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Rat, 6f, 1, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Rat, 8f, 4, 1));
            waves.Add(waveData);

            CalculateRewardsPerZombie();
        }
    }
}
