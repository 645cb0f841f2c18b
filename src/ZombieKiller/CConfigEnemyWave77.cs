/*
 * Adds three waves, at first arguments 0, 12 and 17, to waves, then calls
 * CalculateRewardsPerZombie. The waves hold Soldiers, then Spiders, then Bats.
 */
using UnityEngine;

namespace ZombieKiller
{
    // LVL 77
    public class CConfigEnemyWave77 : CConfigEnemyWave
    {
        public CConfigEnemyWave77() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData waveData;

            float startTime = 0f;

            waveData = new CWaveData(startTime, EWaveType.None);
            // Five Soldiers: floats 0, 2, 4, 6, 8 and integers 3, 3, 3, 1, 4.
            waveData.AddUnit(new CUnitData(EEnemyType.Soldier, 0f, 3, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Soldier, 2f, 3, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Soldier, 4f, 3, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Soldier, 6f, 1, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Soldier, 8f, 4, 1));
            waves.Add(waveData);

            // The Spiders have floats 0, 4 and 6. The integer arguments 1, 2, 1 reuse integer 1.
            waveData = new CWaveData(startTime + 12f, EWaveType.None);
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 1, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 4f, 2, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 6f, 1, 1));
            waves.Add(waveData);

            // Only 5 after the second wave's first argument: 17 against 12.
            waveData = new CWaveData(startTime + 17f, EWaveType.None);
            // Three Bats with floats 0, 2 and 4. The last two share integer 2.
            waveData.AddUnit(new CUnitData(EEnemyType.Bat, 0f, 1, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Bat, 2f, 2, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Bat, 4f, 2, 1));
            waves.Add(waveData);

            CalculateRewardsPerZombie();
        }
    }
}
