/*
 * Builds one wave of 25 Spiders, built with 0, then calls CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave120 : CConfigEnemyWave
	{
		public CConfigEnemyWave120()
		{

		}

		protected override void InitMapEnemyWaves()
		{
			CWaveData waveData = new CWaveData(0);

			for (int i = 0; i < 25; i++)
			{
				// Second values run 0, 2, … 48; Unity's integer Random.Range excludes its maximum,
				// so each third value is 1 to 4.
				waveData.AddUnit(new CUnitData(EEnemyType.Spider, i*2, Random.Range(1,5)));
			}

			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
