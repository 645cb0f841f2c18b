/*
 * Schedules three waves, two Scorpions, four MoleRats and six FootballPlayers, into the inherited
 * waves list and calls CalculateRewardsPerZombie after the last.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CConfigEnemyWave108 : CConfigEnemyWave
	{
		/// <summary>
		/// The constructor does no work; all wave data is built in InitMapEnemyWaves.
		/// </summary>
		public CConfigEnemyWave108()
		{

		}

		protected override void InitMapEnemyWaves()
		{
			float delay = 0;
			CWaveData waveData;

			waveData = new CWaveData(delay);
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 2));
			waves.Add(waveData);

			// Running delay: 0 for the Scorpions, 16 here, then 30 for the FootballPlayer wave.
			waveData = new CWaveData(delay += 16);
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 3));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 0, 4));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 4, 5));
			waveData.AddUnit(new CUnitData(EEnemyType.MoleRat, 4, 6));
			waves.Add(waveData);

			waveData = new CWaveData(delay += 14);
			// Second values 0 and 10 carry two entries each, 4 and 14 one each, for six units.
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 0, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 0, 3));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 4, 1));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 10, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 10, 3));
			waveData.AddUnit(new CUnitData(EEnemyType.FootballPlayer, 14, 4));
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
