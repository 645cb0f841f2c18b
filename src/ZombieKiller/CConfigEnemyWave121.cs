/*
 * Builds four waves, created with startTime plus 0, 10, 28 and 32. Wave 0 holds six FootballPlayer
 * units, waves 1 and 3 hold the same four MoleRat units, and wave 2 holds two Scorpion units. Each
 * wave is added to waves in the order it is created, and CalculateRewardsPerZombie is called once,
 * after the last.
 */
using Soft.Data;
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave121 : CConfigEnemyWave
    {
        public CConfigEnemyWave121() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData wavedata;
            float startTime = 0f;

            //0. NormalWave
            wavedata = new CWaveData(startTime, EWaveType.None); 
            // The first three units use second arguments 0, 3 and 9. The last three repeat that
            // pattern shifted by 12, giving 12, 15 and 21. Both halves use third arguments 1, 2
            // and 4.
            wavedata.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 0, 1, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 3, 2, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 9, 4, 1, 0));

            wavedata.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 12, 1, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 15, 2, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 21, 4, 1, 0));
            waves.Add(wavedata);

            //1. NormalWave
            wavedata = new CWaveData(startTime + 10, EWaveType.None);
            // MoleRat units come in pairs that share a second argument, first 0 and then 4, with
            // third arguments 8 and 7, then 6 and 5.
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 8, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 7, 1, 0));

            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 4, 6, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 4, 5, 1, 0));
            waves.Add(wavedata);

            //2. NormalWave
            wavedata = new CWaveData(startTime + 28, EWaveType.None);
            wavedata.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 2, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 3, 1, 0));
            waves.Add(wavedata);

            //3. NormalWave
            wavedata = new CWaveData(startTime + 32, EWaveType.None);
            // Wave 3 repeats wave 1 unit for unit, only 4 above wave 2's start.
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 8, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 7, 1, 0));

            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 4, 6, 1, 0));
            wavedata.AddUnit(new CUnitData(EEnemyType.MoleRat, 4, 5, 1, 0));
            waves.Add(wavedata);

            CalculateRewardsPerZombie();
        }
    }
}
