/*
 * Adds a FootballPlayer wave and two Spider waves to waves, at first arguments 0, 10 and 22, then
 * calls CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
    // LVL 86
    public class CConfigEnemyWave86 : CConfigEnemyWave
    {
        public CConfigEnemyWave86() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData waveData;

            float startTime = 0f;

            waveData = new CWaveData(startTime, EWaveType.None);
            // Both FootballPlayers use integer 1 and are separated only by float, 0 and 8.
            waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 0f, 1, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 8f, 1, 1));
            waves.Add(waveData);

            // First argument 10. Two Spiders share float 0 and integer 0, and a third follows at
            // float 8.
            waveData = new CWaveData(startTime + 10f, EWaveType.None);
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 8f, 0, 1));
            waves.Add(waveData);

            waveData = new CWaveData(startTime + 22f, EWaveType.None);
            // First argument 22. Integers 1 and 2 appear only with float 0, and the later Spiders
            // at floats 2 and 6 use integer 0.
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 1, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 2, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 2f, 0, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 6f, 0, 1));
            waves.Add(waveData);

            CalculateRewardsPerZombie();
        }
    }
}
