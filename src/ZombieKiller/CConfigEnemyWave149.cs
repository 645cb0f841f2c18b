/*
 * Adds a BossButcher wave and a Dog wave, both at float 0, then calls CalculateRewardsPerZombie.
 * The boss is added to waves first.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave149 : CConfigEnemyWave
	{
		public CConfigEnemyWave149(){}

		protected override void InitMapEnemyWaves()
		{
			// The boss wave passes 0 directly, and t is only declared below it, so both waves get
			// float 0.
			CWaveData wave = new CWaveData(0f, EWaveType.None);
			// BossButcher is the only unit here, using integer 7.
			wave.AddUnit(new CUnitData(EEnemyType.BossButcher, 0f, 7));
			waves.Add(wave);

			float t = 0f;
			wave = new CWaveData(t, EWaveType.None);
			// Dogs come in pairs on integers 1 and 2, with floats stepping by 10 from 0 to 60:
			// seven pairs, 14 Dogs.
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 2));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 10f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 10f, 2));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 20f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 20f, 2));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 30f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 30f, 2));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 40f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 40f, 2));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 50f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 50f, 2));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 60f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 60f, 2));
			waves.Add(wave);

			CalculateRewardsPerZombie();
		}
	}
}
