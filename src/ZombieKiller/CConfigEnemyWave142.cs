/*
 * Adds six waves at floats 0, 14, 22, 35, 45 and 52, alternating Sheriff waves with Dog waves that
 * sometimes carry one MoleRat. CalculateRewardsPerZombie runs after the last wave is added.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave142 : CConfigEnemyWave
	{
		public CConfigEnemyWave142(){}

		protected override void InitMapEnemyWaves()
		{
			float t = 0f;
			CWaveData wave = new CWaveData(t, EWaveType.None);
			wave.AddUnit(new CUnitData(EEnemyType.Sheriff, 0f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Sheriff, 0f, 2));
			// The third Sheriff repeats integer 1, at float 8.
			wave.AddUnit(new CUnitData(EEnemyType.Sheriff, 8f, 1));
			waves.Add(wave);

			wave = new CWaveData(t + 14f, EWaveType.None);
			wave.AddUnit(new CUnitData(EEnemyType.Sheriff, 0f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Sheriff, 4f, 2));
			// Two Sheriffs share integer 2 and are told apart only by floats 4 and 8.
			wave.AddUnit(new CUnitData(EEnemyType.Sheriff, 8f, 2));
			waves.Add(wave);

			wave = new CWaveData(t + 22f, EWaveType.None);
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 2));
			wave.AddUnit(new CUnitData(EEnemyType.MoleRat, 8f, 5));
			// There is only one MoleRat in this wave, on integer 5, at float 8.
			waves.Add(wave);

			wave = new CWaveData(t + 35f, EWaveType.None);
			wave.AddUnit(new CUnitData(EEnemyType.Sheriff, 0f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Sheriff, 0f, 2));
			waves.Add(wave);

			wave = new CWaveData(t + 45f, EWaveType.None);
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 2));
			wave.AddUnit(new CUnitData(EEnemyType.MoleRat, 8f, 5));
			// This wave repeats the float 22 wave's units at float 45.
			waves.Add(wave);

			wave = new CWaveData(t + 52f, EWaveType.None);
			// The final wave, at 52, has two Dogs and no MoleRat.
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 2));
			waves.Add(wave);

			CalculateRewardsPerZombie();
		}
	}
}
