/*
 * Builds two waves: a Hazard on lane 5 with two General on lanes 7 and 6, then eight PrisonerPro
 * on lane 0. The second wave starts at 8 and its times run from 0 to 18. Rewards are computed
 * after both waves are in the list.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave191 : CConfigEnemyWave
    {
        public CConfigEnemyWave191() : base() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData Wave;
            // With 0 here, the second wave's start of LevelDelay + 8 is simply 8.
            float LevelDelay = 0f;

            Wave = new CWaveData(LevelDelay);
            Wave.AddUnit(new CUnitData(EEnemyType.Hazard, 0f, 5));
            // General entries come 3 apart on separate lanes, at 3 on lane 7 and 6 on lane 6,
            // after the Hazard at 0.
            Wave.AddUnit(new CUnitData(EEnemyType.General, 3f, 7));
            Wave.AddUnit(new CUnitData(EEnemyType.General, 6f, 6));
            waves.Add(Wave);

            Wave = new CWaveData(LevelDelay + 8);
            // Each unit in this wave uses lane 0; the gaps are 2, 2, 4, 2, 1, 4 and 3.
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0, 0));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 0));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4f, 0));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 8f, 0));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 10f, 0));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 11f, 0));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 15f, 0));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 18f, 0));
            waves.Add(Wave);

            CalculateRewardsPerZombie();
        }
    }
}
