/*
 * Builds one wave at float 0 holding 25 Runners, all with integer 0, then calls
 * CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave140 : CConfigEnemyWave
	{
		public CConfigEnemyWave140(){}

		protected override void InitMapEnemyWaves()
		{
			float t = 0f;
			CWaveData wave = new CWaveData(t, EWaveType.None);
			// i runs from 0 to 24, so each Runner's float is i: 0, 1, 2, up to 24.
			for (float i = 0f; i < 25f; i += 1f)
			{
				wave.AddUnit(new CUnitData(EEnemyType.Runner, i, 0));
			}
			waves.Add(wave);

			CalculateRewardsPerZombie();
		}
	}
}
