/*
 * Schedules two waves of eight MoleRats each into the inherited waves list and calls
 * CalculateRewardsPerZombie once both are added.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave111 : CConfigEnemyWave
	{
		public CConfigEnemyWave111()
		{

		}

		protected override void InitMapEnemyWaves()
		{
			// delay starts at 4, and one step of 25 gives the second wave 29.
			float delay = 4;
			CWaveData waveData;

			waveData = new CWaveData(delay);
			// Four MoleRats share second value 0, with third values 5 through 8.
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 5));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 6));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 7));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 8));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 4, 5));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 4, 6));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 8, 8));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 16, 5));
			waves.Add(waveData);

			waveData = new CWaveData(delay += 25);
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 5));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 6));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 7));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 8));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 4, 5));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 4, 6));
			// The only entry that differs from the first wave: third value 7 here against 8 there,
			// both at second value 8.
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 8, 7));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 16, 5));
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
