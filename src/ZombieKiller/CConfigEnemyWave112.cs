/*
 * Builds two waves into the inherited waves list, four Scorpions then six MoleRats, and calls
 * CalculateRewardsPerZombie afterward.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave112 : CConfigEnemyWave
	{
		public CConfigEnemyWave112()
		{

		}

		protected override void InitMapEnemyWaves()
		{
			// A start of 4 plus a step of 25 gives the waves 4 and 29.
			float delay = 4;
			CWaveData waveData;

			waveData = new CWaveData(delay);
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 3));
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 10, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 10, 3));
			waves.Add(waveData);

			waveData = new CWaveData(delay += 25);
			// Second values spread from 0 to 20 across six MoleRats, paired at 0 and 8.
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 5));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 6));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 8, 5));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 8, 6));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 15, 7));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 20, 5));
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
