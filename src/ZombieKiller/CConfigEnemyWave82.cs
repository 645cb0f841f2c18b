/*
 * Adds a wave of six PrisonerPro units and a wave with one FootballPlayer to waves, then calls
 * CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
    // LVL 82
    public class CConfigEnemyWave82 : CConfigEnemyWave
    {
        public CConfigEnemyWave82() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData waveData;

            float startTime = 0f;

            waveData = new CWaveData(startTime, EWaveType.None);
            // Integers 1, 2 and 3 each get two PrisonerPro units, one at float 0 and one at float
            // 1.
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0f, 1, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0f, 2, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0f, 3, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 1f, 1, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 1f, 2, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 1f, 3, 1));
            waves.Add(waveData);

            // First argument 5. This wave holds a single FootballPlayer on integer 1.
            waveData = new CWaveData(startTime + 5f, EWaveType.None);
            waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 0f, 1, 1));
            waves.Add(waveData);

            CalculateRewardsPerZombie();
        }
    }
}
