/*
 * Builds two waves: four Scorpion units created with startTime 0, and four MoleRat units created
 * with startTime + 15. They are added to waves in that order before CalculateRewardsPerZombie is
 * called.
 */
using Soft.Data;
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave127 : CConfigEnemyWave
    {
        public CConfigEnemyWave127() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData wavedata;
            float startTime = 0f;
            //0. NormalWave 
            wavedata = new CWaveData(startTime, EWaveType.None);

            // The Scorpion units come as two pairs, at second arguments 0 and 6, and each pair
            // uses third arguments 1 and 2.
            wavedata.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 1, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 2, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Scorpion, 6, 1, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Scorpion, 6, 2, 1, 0));

            waves.Add(wavedata);

            //1. Crawlers
            wavedata = new CWaveData(startTime + 15, EWaveType.None);
            
            // Uses the same 0 and 6 spacing as wave 0, but with third arguments 5 and 6.
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 5, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 6, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 6, 5, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 6, 6, 1, 0));
            waves.Add(wavedata);

            CalculateRewardsPerZombie();
        }
    }
}
