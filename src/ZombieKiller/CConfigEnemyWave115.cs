/*
 * Fills the inherited waves list with four waves, FootballPlayers, MoleRats, a single Scorpion,
 * then MoleRats again, and calls CalculateRewardsPerZombie after the fourth.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave115 : CConfigEnemyWave
	{
		public CConfigEnemyWave115()
		{

		}

		protected override void InitMapEnemyWaves()
		{
			float delay = 0;
			CWaveData waveData;

			waveData = new CWaveData(delay);
			// Second values run 0, 3, 6, 15 and 21, with one FootballPlayer each.
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 3, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 6, 3));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 15, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 21, 4));
			waves.Add(waveData);

			// Steps of 10, 12 and 8 give the waves 0, 10, 22 and 30.
			waveData = new CWaveData(delay += 10);
			// Third values here run downward, 8 to 5.
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 8));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 7));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 4, 6));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 4, 5));
			waves.Add(waveData);

			waveData = new CWaveData(delay += 12);
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 2));
			waves.Add(waveData);

			waveData = new CWaveData(delay += 8);
			// A three-unit repeat of the second wave without its entry with third value 6.
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 8));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 7));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 4, 5));
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
