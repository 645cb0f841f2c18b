/*
 * Fills the inherited waves list with four waves, Scorpions mixed with MoleRats in the first and
 * third and Scorpions alone in the second and fourth, then calls CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave119 : CConfigEnemyWave
	{
		public CConfigEnemyWave119()
		{

		}

		protected override void InitMapEnemyWaves()
		{
			float delay = 0;
			CWaveData waveData;

			waveData = new CWaveData(delay);
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 3));
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 4, 2));
			// MoleRats in this wave take second value 8, after the Scorpions at 0 and 4.
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 8, 5));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 8, 6));
			waves.Add(waveData);

			// Running delay gives 0, 15, 36 and 51.
			waveData = new CWaveData(delay += 15);
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 4, 4));
			waves.Add(waveData);

			waveData = new CWaveData(delay += 21);
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 3));
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 4, 3));
			// Same MoleRat pair as the first wave.
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 8, 5));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 8, 6));
			waves.Add(waveData);

			waveData = new CWaveData(delay += 15);
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 1));
			// Scorpions here use third values 1 and 4, as in the second wave.
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 4));
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 4, 4));
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
