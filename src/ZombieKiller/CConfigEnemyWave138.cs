/*
 * Builds two identical waves of six Dogs, at floats 0 and 20, then calls
 * CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave138 : CConfigEnemyWave
	{
		public CConfigEnemyWave138(){}

		protected override void InitMapEnemyWaves()
		{
			float t = 0f;
			CWaveData wave = new CWaveData(t, EWaveType.None);
			// i takes 0 to 5, so the Dogs get floats 0, 2.3, 4.6, 6.9, 9.2 and 11.5, all with
			// integer 0.
			for (float i = 0f; i < 6; i += 1f)
			{
				wave.AddUnit(new CUnitData(EEnemyType.Dog, i * 2.3f, 0));
			}
			waves.Add(wave);

			wave = new CWaveData(t + 20f, EWaveType.None);
			for (float i = 0f; i < 6; i += 1f)
			{
				wave.AddUnit(new CUnitData(EEnemyType.Dog, i * 2.3f, 0));
			}
			waves.Add(wave);

			CalculateRewardsPerZombie();
		}
	}
}
