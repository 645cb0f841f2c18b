/*
 * Fills the inherited waves list with this map's schedule: a wave holding a single BossHitler,
 * then three waves of Prisoner, Hazard and General units. InitMapEnemyWaves is an override, so the
 * base class decides when it runs. Each wave is built as a CWaveData, given CUnitData entries
 * through AddUnit, and appended to waves in order. CalculateRewardsPerZombie is called once, after
 * the last wave has been added.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave199 : CConfigEnemyWave
    {
        public CConfigEnemyWave199 () : base ()
        {
        }

        /// <summary>
        /// Builds four waves. The start value passed to each CWaveData gives 0, 0, 70 and 140,
        /// because waveTime is 0.
        /// </summary>
        protected override void InitMapEnemyWaves()
        {
            // Reused for every wave: a new CWaveData replaces the reference only after the
            // previous one has been passed to waves.Add.
            CWaveData waveData;
            float waveTime = 0.0f;

            // Passes the literal 0.0f instead of waveTime. This wave and the next share start
            // value 0 only while waveTime stays 0.
            waveData = new CWaveData(0.0f, EWaveType.None);
            // The only BossHitler in the schedule. No other unit here uses 8 as its third
            // argument.
            waveData.AddUnit(new CUnitData(EEnemyType.BossHitler, 0, 8, 1, 0));
            waves.Add(waveData);

            // The longest wave: 22 units whose second arguments rise from 0 to 71.
            waveData = new CWaveData(waveTime, EWaveType.None);
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 0,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 1, 0,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 10, 0,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Hazard, 11, 2,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 20, 0,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 21, 0,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 30, 0,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Hazard, 31, 2,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 40, 0,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.General, 41, 6,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.General, 50, 6,1,0));
            // This entry and the next are identical, with second argument 51, so two separate
            // Prisoners are added.
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 51, 0,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 51, 0,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 52, 0,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 53, 0,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 54, 0,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 55, 0,1,0));
            // These Hazards pass 0 as third argument, unlike the 2 given to the Hazards at 11 and
            // 31.
            waveData.AddUnit(new CUnitData(EEnemyType.Hazard, 56, 0,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Hazard, 57, 0,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Hazard, 58, 0,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 60, 0,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 71, 0,1,0));
            waves.Add(waveData);

            // Starts at 70 (0 + 70). Its first ten entries repeat those of the previous wave, and
            // it diverges from the entry at 50.
            waveData = new CWaveData(waveTime + 70.0f, EWaveType.None);
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 0,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 1, 0,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 10, 0,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Hazard, 11, 2,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 20, 0,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 21, 0,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 30, 0,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Hazard, 31, 2,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 40, 0,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.General, 41, 6,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 50, 0,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 51, 0,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 60, 0,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.General, 61, 6,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Hazard, 63, 2,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 71, 0,1,0));
            waves.Add(waveData);

            // Starts at 140 (0 + 140). Its Prisoners carry third arguments 3 to 5, where the
            // earlier waves use 0.
            waveData = new CWaveData(waveTime + 140.0f, EWaveType.None);
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 4,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 1, 5,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 4, 4,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.General, 5, 6,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 10, 4,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 11, 5,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 15, 4,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Hazard, 16, 5,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 21, 4,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.General, 22, 6,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 25, 3,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 26, 3,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.General, 31, 6,1,0));
            waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 35, 4,1,0));
            waves.Add(waveData);

            // Runs once, after all four waves are in waves.
            CalculateRewardsPerZombie ();
        }
    }
}
