/*
 * Builds four waves starting at 0, 4, 28 and 38. Here Hazard enemies lead the lane 1 and lane 3
 * groups and the blocks are lopsided. The wave at 4 puts a General only beside lane 1. The wave at
 * 28 has a single General. The wave at 38 leaves a gap from 4 to 14 in both lanes before a tight
 * run at 14 to 18. Rewards are computed after all four waves.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave194 : CConfigEnemyWave
	{
		public CConfigEnemyWave194() : base() {}

		protected override void InitMapEnemyWaves()
		{
			CWaveData Wave;
			float LevelDelay = 0f;

			Wave = new CWaveData(LevelDelay);
			Wave.AddUnit(new CUnitData(EEnemyType.General, 0f, 7));
			Wave.AddUnit(new CUnitData(EEnemyType.General, 0f, 6));
			waves.Add(Wave);

			Wave = new CWaveData(LevelDelay + 4);
			// A Hazard at 0 opens lane 1 in place of a PrisonerPro.
			Wave.AddUnit(new CUnitData(EEnemyType.Hazard, 0, 1));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 1));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4f, 1));
			Wave.AddUnit(new CUnitData(EEnemyType.General, 8f, 6));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 8f, 1));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 10f, 1));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 11f, 1));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 15f, 1));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 18f, 1));

			// Lane 3 keeps the eight PrisonerPro times 0 to 18 and adds no General, unlike lane 1.
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0, 3));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 3));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4f, 3));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 8f, 3));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 10f, 3));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 11f, 3));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 15f, 3));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 18f, 3));
			waves.Add(Wave);

			Wave = new CWaveData(LevelDelay + 28);
			// Only the Hazard on lane 5 and one General on lane 7; the General on lane 6 is left
			// out.
			Wave.AddUnit(new CUnitData(EEnemyType.Hazard, 0f, 5));
			Wave.AddUnit(new CUnitData(EEnemyType.General, 3f, 7));
			waves.Add(Wave);

			Wave = new CWaveData(LevelDelay + 38);
			// Lane 1 runs 2 and 4, then nothing until a unit every 1 from 14 to 18.
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 1));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4f, 1));
			Wave.AddUnit(new CUnitData(EEnemyType.General, 4f, 6));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 14f, 1));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 15f, 1));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 16f, 1));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 17f, 1));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 18f, 1));
			// The Hazard on lane 3 at 0 is added after the lane 1 units but is the earliest time
			// in this wave.
			Wave.AddUnit(new CUnitData(EEnemyType.Hazard, 0f, 3));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 3));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4f, 3));
			Wave.AddUnit(new CUnitData(EEnemyType.General, 4f, 7));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 14f, 3));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 15f, 3));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 16f, 3));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 17f, 3));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 18f, 3));
			waves.Add(Wave);


			CalculateRewardsPerZombie();
		}
	}
}
