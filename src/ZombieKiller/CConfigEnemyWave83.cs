/*
 * Adds a wave of two FootballPlayers and a wave of four Spiders to waves, then calls
 * CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
    // LVL 83
    public class CConfigEnemyWave83 : CConfigEnemyWave
    {
        public CConfigEnemyWave83() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData waveData;

            float startTime = 0f;

            waveData = new CWaveData(startTime, EWaveType.None);
            // Both FootballPlayers have float 0 and differ only in integer, 1 or 2.
            waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 0f, 1, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 0f, 2, 1));
            waves.Add(waveData);

            // First argument 12. Two Spiders at float 0 use integers 5 and 3, and two at float 2
            // use integers 1 and 2.
            waveData = new CWaveData(startTime + 12f, EWaveType.None);
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 5, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 0f, 3, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 2f, 1, 1));
            waveData.AddUnit(new CUnitData(EEnemyType.Spider, 2f, 2, 1));
            waves.Add(waveData);

            CalculateRewardsPerZombie();
        }
    }
}
