/*
 * Adds six waves at floats 0, 18, 28, 42, 60 and 70, alternating Sheriffs and Dogs, then calls
 * CalculateRewardsPerZombie. The Sheriff waves place two units on the same integer and separate
 * them by float.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave143 : CConfigEnemyWave
	{
		public CConfigEnemyWave143(){}

		protected override void InitMapEnemyWaves()
		{
			float t = 0f;
			CWaveData wave = new CWaveData(t, EWaveType.None);
			wave.AddUnit(new CUnitData(EEnemyType.Sheriff, 0f, 1));
			// This Sheriff shares integer 1 with the first but has float 1 instead of 0.
			wave.AddUnit(new CUnitData(EEnemyType.Sheriff, 1f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Sheriff, 0f, 2));
			waves.Add(wave);

			wave = new CWaveData(t + 18f, EWaveType.None);
			wave.AddUnit(new CUnitData(EEnemyType.Sheriff, 0f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Sheriff, 1f, 1));
			// The two Sheriffs on integer 2 get floats 4 and 8.
			wave.AddUnit(new CUnitData(EEnemyType.Sheriff, 4f, 2));
			wave.AddUnit(new CUnitData(EEnemyType.Sheriff, 8f, 2));
			waves.Add(wave);

			wave = new CWaveData(t + 28f, EWaveType.None);
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 2));
			waves.Add(wave);

			wave = new CWaveData(t + 42f, EWaveType.None);
			// This wave has the same units as the first wave, at float 42.
			wave.AddUnit(new CUnitData(EEnemyType.Sheriff, 0f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Sheriff, 1f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Sheriff, 0f, 2));
			waves.Add(wave);

			wave = new CWaveData(t + 60f, EWaveType.None);
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 2));
			waves.Add(wave);

			// The final wave, at 70, holds a single Dog on integer 1.
			wave = new CWaveData(t + 70f, EWaveType.None);
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 1));
			waves.Add(wave);

			CalculateRewardsPerZombie();
		}
	}
}
