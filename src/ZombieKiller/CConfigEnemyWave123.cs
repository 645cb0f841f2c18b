/*
 * Builds two identical waves of ten MoleRat units each. startTime is 4 here rather than 0, so the
 * waves are created with 4 and 4 + 25 = 29. Both are appended to waves before
 * CalculateRewardsPerZombie is called.
 */
using Soft.Data;
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave123 : CConfigEnemyWave
    {
        public CConfigEnemyWave123() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData wavedata;
            // Each CWaveData below adds its offset to this value, so changing it moves both waves
            // together.
            float startTime = 4f;

            //0. NormalWave
            wavedata = new CWaveData(startTime, EWaveType.None);
            // Four units share second argument 0, with third arguments 5 to 8. Then come two units
            // at 4 (5, 6), two at 8 (7, 8) and two at 16 (5, 6), ten in all.
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 5, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 6, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 7, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 8, 1, 0));

            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 4, 5, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 4, 6, 1, 0));

            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 8, 7, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 8, 8, 1, 0));

            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 16, 5, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 16, 6, 1, 0));
            waves.Add(wavedata);

            //1. NormalWave
            wavedata = new CWaveData(startTime + 25, EWaveType.None);
            // Wave 1 is a separate unit-for-unit copy of wave 0, so an edit to one is not carried
            // over to the other.
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 5, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 6, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 7, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 8, 1, 0));

            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 4, 5, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 4, 6, 1, 0));

            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 8, 7, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 8, 8, 1, 0));

            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 16, 5, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 16, 6, 1, 0));
            waves.Add(wavedata);

            CalculateRewardsPerZombie();
        }
    }
}
