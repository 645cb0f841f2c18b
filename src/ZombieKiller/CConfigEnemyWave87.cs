/*
 * Adds a FootballPlayer wave and two Spider waves of seven units each to waves. It then calls
 * CalculateRewardsPerZombie after the third wave is in.
 */
using UnityEngine;

namespace ZombieKiller
{
    // LVL 87
    public class CConfigEnemyWave87 : CConfigEnemyWave
    {
        public CConfigEnemyWave87() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData waveData;

            float startTime = 0f;

            waveData = new CWaveData(startTime, EWaveType.None);
            waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 0f, 1, 1));
            // The second FootballPlayer differs in both arguments from the first: float 6 and
            // integer 4.
            waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 6f, 4, 1));
            waves.Add(waveData);

            // First argument 18. The floats run 0, 0, 10, 10, 17, 17, 21, reaching 21, which is
            // beyond the 21 seconds' difference between this wave's first argument and the next
            // wave's first argument, 39. All seven units use integer 0.
            waveData = new CWaveData(startTime + 18f, EWaveType.None);
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 10f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 10f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 17f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 17f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 21f, 0, 1));
            waves.Add(waveData);

            // First argument 39. This wave matches the previous one except that its later floats
            // are 15, 15 and 22 instead of 17, 17 and 21.
            waveData = new CWaveData(startTime + 39f, EWaveType.None);
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 10f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 10f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 15f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 15f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 22f, 0, 1));
            waves.Add(waveData);

            CalculateRewardsPerZombie();
        }
    }
}
