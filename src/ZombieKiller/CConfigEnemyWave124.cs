/*
 * Builds a BossWorm wave and a MoleRat wave. startTime is 4, so they are created with 4 and 4 + 15
 * = 19. The first wave holds only the BossWorm unit, with third argument 10, and the second holds
 * eleven MoleRat units. Both are added to waves before CalculateRewardsPerZombie runs.
 */
using Soft.Data;
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave124 : CConfigEnemyWave
    {
        public CConfigEnemyWave124() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData wavedata;
            float startTime = 4f;

            //0. NormalWave -> Boss
            wavedata = new CWaveData(startTime, EWaveType.None);
            wavedata.AddUnit(new CUnitData(EEnemyType.BossWorm, 0, 10, 1, 0));
            waves.Add(wavedata);

            //1. NormalWave
            wavedata = new CWaveData(startTime + 15, EWaveType.None);
            // The second arguments run 0, 4, 8, 12 and 16, then jump to 40 and continue with 44,
            // 52, 60, 65 and 70. The third arguments stay between 5 and 8.
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 5, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 4, 6, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 8, 7, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 12, 8, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 16, 5, 1, 0));

            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 40, 6, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 44, 7, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 52, 8, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 60, 5, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 65, 6, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 70, 6, 1, 0));
            waves.Add(wavedata);

            CalculateRewardsPerZombie();
        }
    }
}
