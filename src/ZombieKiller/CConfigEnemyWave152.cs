/*
 * Builds two waves at floats 0 and 10, then calls CalculateRewardsPerZombie. Both waves keep two
 * Dogs on integer 6 at floats 3 and 4. The second wave puts MiniWorms instead of Dogs on integers
 * 4 and 5.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave152 : CConfigEnemyWave
	{
		public CConfigEnemyWave152(){}

		protected override void InitMapEnemyWaves()
		{
			float t = 0f;
			CWaveData wave = new CWaveData(t, EWaveType.None);
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 4));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 5));
			// Both Dogs on integer 6 are separated only by float: 3 and 4.
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 3f, 6));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 4f, 6));
			waves.Add(wave);

			wave = new CWaveData(t + 10f, EWaveType.None);
			// MiniWorms take integers 4 and 5 at float 0, the slots the Dogs held in the first
			// wave.
			wave.AddUnit(new CUnitData(EEnemyType.MiniWorm, 0f, 4));
			wave.AddUnit(new CUnitData(EEnemyType.MiniWorm, 0f, 5));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 3f, 6));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 4f, 6));
			waves.Add(wave);

			CalculateRewardsPerZombie();
		}
	}
}
