/*
 * Builds three identical waves of five Dogs, at floats 0, 20 and 30, then calls
 * CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave145 : CConfigEnemyWave
	{
		public CConfigEnemyWave145(){}

		protected override void InitMapEnemyWaves()
		{
			float t = 0f;
			CWaveData wave = new CWaveData(t, EWaveType.None);
			// i goes 0 to 4, so the Dogs get floats 0, 2.6, 5.2, 7.8 and 10.4, with integer 0.
			for (float i = 0; i < 5; i++)
			{
				wave.AddUnit(new CUnitData(EEnemyType.Dog, i * 2.6f, 0));
			}
			waves.Add(wave);

			wave = new CWaveData(t + 20f, EWaveType.None);
			for (float i = 0; i < 5; i++)
			{
				wave.AddUnit(new CUnitData(EEnemyType.Dog, i * 2.6f, 0));
			}
			waves.Add(wave);

			wave = new CWaveData(t + 30f, EWaveType.None);
			for (float i = 0; i < 5; i++)
			{
				wave.AddUnit(new CUnitData(EEnemyType.Dog, i * 2.6f, 0));
			}
			waves.Add(wave);

			CalculateRewardsPerZombie();
		}
	}
}
