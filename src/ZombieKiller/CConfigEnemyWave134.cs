/*
 * Fills the inherited waves list with four EWaveType.None waves, then calls
 * CalculateRewardsPerZombie after the last waves.Add, so the list is complete when it runs. Each
 * wave takes a float from t plus an offset, which gives 0, 12, 30 and 33. Its units are Scorpions
 * and MoleRats, and each unit is a CUnitData of a type, a float and an integer.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave134 : CConfigEnemyWave
	{
		public CConfigEnemyWave134(){}

		protected override void InitMapEnemyWaves()
		{
			float t = 0f;
			CWaveData wave = new CWaveData(t, EWaveType.None);
			wave.AddUnit(new CUnitData(EEnemyType.Scorpion, 0f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Scorpion, 0f, 2));
			wave.AddUnit(new CUnitData(EEnemyType.Scorpion, 4f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Scorpion, 4f, 2));
			waves.Add(wave);

			// With t at 0 this wave's float is 12. Changing t shifts all four waves together.
			wave = new CWaveData(t + 12f, EWaveType.None);
			wave.AddUnit(new CUnitData(EEnemyType.Scorpion, 0f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Scorpion, 0f, 2));
			wave.AddUnit(new CUnitData(EEnemyType.MoleRat, 5f, 5));
			wave.AddUnit(new CUnitData(EEnemyType.MoleRat, 5f, 6));
			waves.Add(wave);

			wave = new CWaveData(t + 30f, EWaveType.None);
			// Only MoleRats here, in pairs on integers 5 and 6, at floats 0 and 3.
			wave.AddUnit(new CUnitData(EEnemyType.MoleRat, 0f, 5));
			wave.AddUnit(new CUnitData(EEnemyType.MoleRat, 0f, 6));
			wave.AddUnit(new CUnitData(EEnemyType.MoleRat, 3f, 5));
			wave.AddUnit(new CUnitData(EEnemyType.MoleRat, 3f, 6));
			waves.Add(wave);

			wave = new CWaveData(t + 33f, EWaveType.None);
			wave.AddUnit(new CUnitData(EEnemyType.Scorpion, 0f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Scorpion, 0f, 2));
			waves.Add(wave);

			CalculateRewardsPerZombie();
		}
	}
}
