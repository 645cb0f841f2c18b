/*
 * Builds three identical waves of six Dogs, at floats 0, 20 and 40, then calls
 * CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave146 : CConfigEnemyWave
	{
		public CConfigEnemyWave146(){}

		protected override void InitMapEnemyWaves()
		{
			float t = 0f;
			CWaveData wave = new CWaveData(t, EWaveType.None);
			// i goes 0 to 5, so the floats are 0, 2.6, 5.2, 7.8, 10.4 and 13, all with integer 0.
			for (float i = 0; i < 6; i++)
			{
				wave.AddUnit(new CUnitData(EEnemyType.Dog, i * 2.6f, 0));
			}
			waves.Add(wave);

			wave = new CWaveData(t + 20f, EWaveType.None);
			for (float i = 0; i < 6; i++)
			{
				wave.AddUnit(new CUnitData(EEnemyType.Dog, i * 2.6f, 0));
			}
			waves.Add(wave);

			wave = new CWaveData(t + 40f, EWaveType.None);
			for (float i = 0; i < 6; i++)
			{
				wave.AddUnit(new CUnitData(EEnemyType.Dog, i * 2.6f, 0));
			}
			waves.Add(wave);

			CalculateRewardsPerZombie();
		}
	}
}
