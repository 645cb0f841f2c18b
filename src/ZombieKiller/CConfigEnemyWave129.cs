/*
 * Builds two waves: two Dog units created with startTime 0, and six MoleRat units created with
 * startTime + 10. Both are added to waves before CalculateRewardsPerZombie runs.
 */
using Soft.Data;
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave129 : CConfigEnemyWave
    {
        public CConfigEnemyWave129() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData wavedata;
            float startTime = 0f;
            //0. NormalWave 
            wavedata = new CWaveData(startTime, EWaveType.None);

            // Both Dog units share second argument 0 and differ only in the third argument, 1 and
            // 2.
            wavedata.AddUnit(new CUnitData(EEnemyType.Dog, 0, 1, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Dog, 0, 2, 1, 0));
            waves.Add(wavedata);

            //1. 
            wavedata = new CWaveData(startTime + 10, EWaveType.None);
           
            // Three pairs sit at second arguments 0, 6 and 12, and each pair uses third arguments
            // 5 and 6.
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 5, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 6, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 6, 5, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 6, 6, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 12, 5, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 12, 6, 1, 0));

            waves.Add(wavedata);

            CalculateRewardsPerZombie();
        }
    }
}
