/*
 * Builds three waves of ten units spread across lanes 0 to 7, starting at 0, 16 and 28. Each wave
 * has two Hazard and eight PrisonerPro timed 0 to 7. Only a few lanes and times change between
 * waves. Entries are not added in time order; a Hazard at 0 may follow a PrisonerPro at 1. Rewards
 * are computed after the third wave.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave195 : CConfigEnemyWave
    {
        public CConfigEnemyWave195() : base() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData Wave;
            float LevelDelay = 0f;

            Wave = new CWaveData(LevelDelay);
            // Hazards come at 0 on lanes 7 and 3. PrisonerPro follow at 1 to 7, one per step, on
            // lanes 2, 4, 5, 1, 2, 3 and the last two on 0.
            Wave.AddUnit(new CUnitData(EEnemyType.Hazard, 0f, 7));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 1f, 2));
            Wave.AddUnit(new CUnitData(EEnemyType.Hazard, 0f, 3));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 1f, 4));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 5));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 3f, 1));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4f, 2));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 5f, 3));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 6f, 0));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 7f, 0));
            waves.Add(Wave);

            Wave = new CWaveData(LevelDelay + 16);
            // Same as the first wave except this Hazard enters on lane 1 instead of lane 7.
            Wave.AddUnit(new CUnitData(EEnemyType.Hazard, 0f, 1));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 1f, 2));
            Wave.AddUnit(new CUnitData(EEnemyType.Hazard, 0f, 3));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 1f, 4));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 5));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 3f, 1));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4f, 2));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 5f, 3));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 6f, 0));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 7f, 0));
            waves.Add(Wave);

            Wave = new CWaveData(LevelDelay + 28);
            // Here a PrisonerPro takes time 0 on lane 1 and the Hazard moves to 1 on lane 2. The
            // lane 3 slot at 5 becomes lane 0, so three units end on lane 0.
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0f, 1));
            Wave.AddUnit(new CUnitData(EEnemyType.Hazard, 1f, 2));
            Wave.AddUnit(new CUnitData(EEnemyType.Hazard, 0f, 3));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 1f, 4));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 5));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 3f, 1));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4f, 2));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 5f, 0));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 6f, 0));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 7f, 0));
            waves.Add(Wave);

            // Runs last, so it sees all thirty units.
            CalculateRewardsPerZombie();
        }
    }
}
