/*
 * Builds one wave with startTime 0, holding two Scorpion units at second argument 0 and two
 * MoleRat units at 6. It then adds the wave to waves and calls CalculateRewardsPerZombie.
 */
using Soft.Data;
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave126 : CConfigEnemyWave
    {
        public CConfigEnemyWave126() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData wavedata;
            float startTime = 0f;
            //0. NormalWave 
            wavedata = new CWaveData(startTime, EWaveType.None);

            wavedata.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 1, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 2, 1, 0)); 
            // Both MoleRat units reuse the third arguments 1 and 2 from the Scorpion pair.
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 6, 1, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat,  6, 2, 1, 0));

            waves.Add(wavedata);

            CalculateRewardsPerZombie();
        }
    }
}
