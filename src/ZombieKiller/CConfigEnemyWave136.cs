/*
 * Adds six EWaveType.None waves of Sheriffs and Dogs, at floats 0, 8, 25, 25, 35 and 50, then
 * calls CalculateRewardsPerZombie. Two waves share float 25 and are kept as separate entries in
 * waves.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave136 : CConfigEnemyWave
	{
		public CConfigEnemyWave136(){}

		protected override void InitMapEnemyWaves()
		{
			float t = 0f;
			CWaveData wave = new CWaveData(t, EWaveType.None);
			wave.AddUnit(new CUnitData(EEnemyType.Sheriff, 0f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Sheriff, 0f, 2));
			waves.Add(wave);

			wave = new CWaveData(t + 8f, EWaveType.None);
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 2));
			// This third Dog is the only unit in the wave with a nonzero float (8), and it uses
			// integer 3.
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 8f, 3));
			waves.Add(wave);

			wave = new CWaveData(t + 25f, EWaveType.None);
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 2));
			waves.Add(wave);

			// This wave has the same float, 25, as the previous one, so the two differ only by
			// their units and their position in waves.
			wave = new CWaveData(t + 25f, EWaveType.None);
			wave.AddUnit(new CUnitData(EEnemyType.Sheriff, 0f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Sheriff, 0f, 2));
			waves.Add(wave);

			wave = new CWaveData(t + 35f, EWaveType.None);
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 1));
			// Second Dog uses float 8 and integer 4.
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 8f, 4));
			waves.Add(wave);

			wave = new CWaveData(t + 50f, EWaveType.None);
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 1));
			wave.AddUnit(new CUnitData(EEnemyType.Dog, 0f, 2));
			waves.Add(wave);

			CalculateRewardsPerZombie();
		}
	}
}
