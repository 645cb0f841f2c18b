/*
 * Builds a thinned form of the four-wave lane 1 and lane 3 pattern, with waves starting at 0, 4,
 * 28 and 38. Each lane block opens with a Hazard at 0 and keeps only a few PrisonerPro. The
 * General beside the blocks sits on lane 6 or 7. Rewards are computed after the final wave.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave196 : CConfigEnemyWave
    {
        public CConfigEnemyWave196() : base() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData Wave;
            float LevelDelay = 0f;

            Wave = new CWaveData(LevelDelay);
            Wave.AddUnit(new CUnitData(EEnemyType.General, 0f, 7));
            Wave.AddUnit(new CUnitData(EEnemyType.General, 0f, 6));
            waves.Add(Wave);

            Wave = new CWaveData(LevelDelay + 4);
            // Lane 1 gets a Hazard at 0 and PrisonerPro at 4, 11, 15 and 18, with a General at 8
            // on lane 6 among them.
            Wave.AddUnit(new CUnitData(EEnemyType.Hazard, 0, 1));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4f, 1));
            Wave.AddUnit(new CUnitData(EEnemyType.General, 8f, 6));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 11f, 1));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 15f, 1));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 18f, 1));

            // Lane 3 stops at 8: a Hazard at 0 and PrisonerPro at 2, 4 and 8, with no General.
            Wave.AddUnit(new CUnitData(EEnemyType.Hazard, 0, 3));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 3));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4f, 3));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 8f, 3));
            waves.Add(Wave);

            Wave = new CWaveData(LevelDelay + 28);
            Wave.AddUnit(new CUnitData(EEnemyType.Hazard, 0f, 5));
            // One General on lane 7; only the Hazard on lane 5 joins it.
            Wave.AddUnit(new CUnitData(EEnemyType.General, 3f, 7));
            waves.Add(Wave);

            Wave = new CWaveData(LevelDelay + 38);
            // Both lanes mirror here: a Hazard at 0, PrisonerPro at 2 and 4, a General at 4, then
            // a gap to 14, 17 and 18.
            Wave.AddUnit(new CUnitData(EEnemyType.Hazard, 0, 1));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 1));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4f, 1));
            Wave.AddUnit(new CUnitData(EEnemyType.General, 4f, 6));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 14f, 1));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 17f, 1));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 18f, 1));

            Wave.AddUnit(new CUnitData(EEnemyType.Hazard, 0, 3));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 3));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4f, 3));
            // The lane 3 copy puts its General on lane 7, and the lane 1 copy uses lane 6.
            Wave.AddUnit(new CUnitData(EEnemyType.General, 4f, 7));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 14f, 3));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 17f, 3));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 18f, 3));
            waves.Add(Wave);


            CalculateRewardsPerZombie();
        }
    }
}
