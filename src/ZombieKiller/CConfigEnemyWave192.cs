/*
 * Builds four waves that repeat one pair twice. First comes a Hazard with two General on lanes 5
 * to 7, then a PrisonerPro run on lane 0. The waves start at 0, 8, 28 and 38. The second
 * PrisonerPro run is denser than the first: the same eight units fit into 0 to 8 instead of 0 to
 * 18. Rewards are computed once, after all four waves are added.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave192 : CConfigEnemyWave
    {
        public CConfigEnemyWave192() : base() { }

        protected override void InitMapEnemyWaves()
        {
            CWaveData Wave;
            float LevelDelay = 0f;

            Wave = new CWaveData(LevelDelay);
            Wave.AddUnit(new CUnitData(EEnemyType.Hazard, 0f, 5));
            Wave.AddUnit(new CUnitData(EEnemyType.General, 3f, 7));
            Wave.AddUnit(new CUnitData(EEnemyType.General, 6f, 6));
            waves.Add(Wave);

            Wave = new CWaveData(LevelDelay + 8);
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0, 0));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 0));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4f, 0));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 8f, 0));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 10f, 0));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 11f, 0));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 15f, 0));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 18f, 0));
            waves.Add(Wave);

            // Same Hazard-and-General group as the first wave, started at 28.
            Wave = new CWaveData(LevelDelay + 28);
            Wave.AddUnit(new CUnitData(EEnemyType.Hazard, 0f, 5));
            Wave.AddUnit(new CUnitData(EEnemyType.General, 3f, 7));
            Wave.AddUnit(new CUnitData(EEnemyType.General, 6f, 6));
            waves.Add(Wave);

            // Eight PrisonerPro on lane 0 at 0 and 2 to 8; starting at 38, this run ends at 46
            // inside the wave's own timeline.
            Wave = new CWaveData(LevelDelay + 38);
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0, 0));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 0));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 3f, 0));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4f, 0));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 5f, 0));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 6f, 0));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 7f, 0));
            Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 8f, 0));
            waves.Add(Wave);


            // Runs after the fourth wave is added, so the reward step sees all four waves.
            CalculateRewardsPerZombie();
        }
    }
}
