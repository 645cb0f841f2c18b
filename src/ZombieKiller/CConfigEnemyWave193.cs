/*
 * Builds four waves that use two parallel lanes of PrisonerPro. The waves start at 0, 4, 28 and
 * 38. The opening wave sends two General together on lanes 7 and 6. The second and fourth waves
 * each mirror one unit pattern on lane 1 and lane 3, with a General on lane 6 or 7 beside each
 * copy. Units are added lane by lane, not in time order.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave193 : CConfigEnemyWave
	{
		public CConfigEnemyWave193() : base() {}

		protected override void InitMapEnemyWaves()
		{
			CWaveData Wave;
			float LevelDelay = 0f;

			Wave = new CWaveData(LevelDelay);
			// Both General share time 0 and differ only in lane.
			Wave.AddUnit(new CUnitData(EEnemyType.General, 0f, 7));
			Wave.AddUnit(new CUnitData(EEnemyType.General, 0f, 6));
			waves.Add(Wave);

			Wave = new CWaveData(LevelDelay + 4);
			// Lane 1 PrisonerPro at 0, 2, 4, 8, 10, 11, 15 and 18; the General at 8 on lane 6 is
			// slotted between them.
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0, 1));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 1));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4f, 1));
			Wave.AddUnit(new CUnitData(EEnemyType.General, 8f, 6));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 8f, 1));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 10f, 1));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 11f, 1));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 15f, 1));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 18f, 1));

			// The lane 3 block repeats the lane 1 times exactly, with its own General at 8 on lane
			// 7, so two lanes fill at once.
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 0, 3));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 3));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4f, 3));
			Wave.AddUnit(new CUnitData(EEnemyType.General, 8f, 7));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 8f, 3));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 10f, 3));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 11f, 3));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 15f, 3));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 18f, 3));
			waves.Add(Wave);


			Wave = new CWaveData(LevelDelay + 28);
			Wave.AddUnit(new CUnitData(EEnemyType.Hazard, 0f, 5));
			Wave.AddUnit(new CUnitData(EEnemyType.General, 3f, 7));
			Wave.AddUnit(new CUnitData(EEnemyType.General, 6f, 6));
			waves.Add(Wave);

			Wave = new CWaveData(LevelDelay + 38);
			// Same two-lane mirror as the wave at 4, but the PrisonerPro at 0 are dropped and the
			// General move from 8 to 4.
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 1));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4f, 1));
			Wave.AddUnit(new CUnitData(EEnemyType.General, 4f, 6));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 8f, 1));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 10f, 1));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 11f, 1));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 15f, 1));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 18f, 1));

			// Lane 3 copy of the block above, keeping the times 2 to 18 and the General at 4 on
			// lane 7.
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 2f, 3));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 4f, 3));
			Wave.AddUnit(new CUnitData(EEnemyType.General, 4f, 7));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 8f, 3));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 10f, 3));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 11f, 3));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 15f, 3));
			Wave.AddUnit(new CUnitData(EEnemyType.PrisonerPro, 18f, 3));
			waves.Add(Wave);


			CalculateRewardsPerZombie();
		}
	}
}
