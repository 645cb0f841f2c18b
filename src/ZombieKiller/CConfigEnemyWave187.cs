/*
 * Builds a four-wave level by filling the inherited waves list inside the InitMapEnemyWaves
 * override. Each CWaveData takes a start value, and each CUnitData takes an enemy type, a time
 * inside its wave and a lane. The waves alternate a Hazard-and-Trenchcoat group on lanes 5 to 7
 * with eight PrisonerPro on lane 0. CalculateRewardsPerZombie runs only after the last wave is
 * added.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave187 : CConfigEnemyWave
	{
		public CConfigEnemyWave187() : base() {}

		protected override void InitMapEnemyWaves()
		{
			CWaveData Wave;
			// Every wave start below is this 4 plus an offset, so the waves begin at 4, 12, 34 and
			// 44; changing it moves them all.
			float LevelDelay = 4f;

			Wave = new CWaveData(LevelDelay);
			Wave.AddUnit(new CUnitData(EEnemyType.Hazard, 0f, 5));
			Wave.AddUnit(new CUnitData(EEnemyType.Trenchcoat, 3f, 7));
			Wave.AddUnit(new CUnitData(EEnemyType.Trenchcoat, 6f, 6));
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

			Wave = new CWaveData(LevelDelay + 30);
			Wave.AddUnit(new CUnitData(EEnemyType.Hazard, 0f, 5));
			Wave.AddUnit(new CUnitData(EEnemyType.Trenchcoat, 6f, 6));
			waves.Add(Wave);


			// Same eight-unit lane 0 run as the wave starting at 12, but packed into 0 and 2 to 8,
			// one unit per step after the first gap.
			Wave = new CWaveData(LevelDelay + 40);
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0, 0));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 0));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 3f, 0));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4f, 0));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 5f, 0));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 6f, 0));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 7f, 0));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 8f, 0));
			waves.Add(Wave);

			// Called last so the reward step runs on the finished list of waves.
			CalculateRewardsPerZombie();
		}
	}
}
