/*
 * Adds five waves of Sheriffs, Dogs and MoleRats, then calls CalculateRewardsPerZombie. Because t
 * starts at 4, the waves get floats 4, 12, 29, 29 and 39.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave137 : CConfigEnemyWave
	{
		public CConfigEnemyWave137(){}

		protected override void InitMapEnemyWaves()
		{
			// t is 4 rather than 0, so every wave's float is 4 higher than its offset. For
			// example, t + 8f gives 12.
			float t = 4f;
			CWaveData wave = new CWaveData(t, EWaveType.None);
			wave.AddUnit(new CUnitData(EEnemyType.Sheriff, 0f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Sheriff, 0f, 2));
			waves.Add(wave);

			wave = new CWaveData(t + 8f, EWaveType.None);
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 2));
			// MoleRats on integers 5 and 6 get float 8, while the Dogs get 0.
			wave.AddUnit(new CUnitData(EEnemyType.MoleRat, 8f, 5));
			wave.AddUnit(new CUnitData(EEnemyType.MoleRat, 8f, 6));
			waves.Add(wave);

			wave = new CWaveData(t + 25f, EWaveType.None);
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 2));
			waves.Add(wave);

			// This wave shares float 29 with the one above and is stored as a separate entry.
			wave = new CWaveData(t + 25f, EWaveType.None);
			wave.AddUnit(new CUnitData(EEnemyType.Sheriff, 0f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Sheriff, 0f, 2));
			waves.Add(wave);

			wave = new CWaveData(t + 35f, EWaveType.None);
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 2));
			wave.AddUnit(new CUnitData(EEnemyType.MoleRat, 8f, 5));
			wave.AddUnit(new CUnitData(EEnemyType.MoleRat, 8f, 6));
			waves.Add(wave);

			CalculateRewardsPerZombie();
		}
	}
}
