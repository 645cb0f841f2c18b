/*
 * Adds two waves of eight Bats each to the waves list, then calls CalculateRewardsPerZombie. Every
 * Bat uses one of integer arguments 1 to 4.
 */
using UnityEngine;

namespace ZombieKiller
{
    // LVL 69
    public class CConfigEnemyWave69 : CConfigEnemyWave
    {
        public CConfigEnemyWave69() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData waveData;

            float startTime = 0f;

            // The first four Bats cover integer arguments 1 through 4 with float 0. The next pairs
            // repeat integers 1–2 with float 3 and integers 3–4 with float 2.
            waveData = new CWaveData(startTime, EWaveType.None);
            waveData.AddUnit(new CUnitData(EEnemyType.Bat, 0f, 1, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Bat, 0f, 2, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Bat, 0f, 3, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Bat, 0f, 4, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Bat, 3f, 1, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Bat, 3f, 2, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Bat, 2f, 3, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Bat, 2f, 4, 1));
            waves.Add(waveData);

            // This wave also receives startTime, so both CWaveData entries get the same first
            // argument, 0. They differ only in their units: the float arguments here are 8, 12 and
            // 16. Integers 3 and 4 appear only with float 8, while the floats 12 and 16 use
            // integers 1 and 2 only.
            waveData = new CWaveData(startTime, EWaveType.None);
            waveData.AddUnit(new CUnitData(EEnemyType.Bat, 8f, 1, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Bat, 8f, 2, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Bat, 8f, 3, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Bat, 8f, 4, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Bat, 12f, 1, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Bat, 12f, 2, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Bat, 16f, 1, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Bat, 16f, 2, 1));
            waves.Add(waveData);

            CalculateRewardsPerZombie();
        }
    }
}
