/*
 * Builds two waves: ten FootballPlayer units created with startTime 0, and four MoleRat units
 * created with startTime + 20. They are added to waves in that order before
 * CalculateRewardsPerZombie is called.
 */
using Soft.Data;
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave131 : CConfigEnemyWave
    {
        public CConfigEnemyWave131() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData wavedata;
            float startTime = 0f;
            //0. NormalWave 
            wavedata = new CWaveData(startTime, EWaveType.None);

            // Every FootballPlayer unit passes 0 as its third argument. Their second arguments are
            // 0, 2 and 4, then each even number from 8 to 20.
            wavedata.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 0, 0, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 2, 0, 1, 0)); 
            wavedata.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 4, 0, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 8, 0, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 10, 0, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 12, 0, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 14, 0, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 16, 0, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 18, 0, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 20, 0, 1, 0));
            waves.Add(wavedata);

            //1. NormalWave -
            wavedata = new CWaveData(startTime + 20, EWaveType.None);
            // Two pairs sit at second arguments 0 and 8, each with third arguments 5 and 6.
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 5, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 6, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 8, 5, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 8, 6, 1, 0));
            waves.Add(wavedata);

            CalculateRewardsPerZombie();
        }
    }
}
