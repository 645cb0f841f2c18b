/*
 * Builds a single wave of four Scorpions, in two pairs with second values 0 and 10, then calls
 * CalculateRewardsPerZombie; delay stays 0 because no second wave is added.
 */
namespace ZombieKiller
{
	public class CConfigEnemyWave109 : CConfigEnemyWave
	{
		public CConfigEnemyWave109()
		{

		}

		protected override void InitMapEnemyWaves()
		{
			float delay = 0;
			CWaveData waveData;

			waveData = new CWaveData(delay);
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 0, 3));
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 10, 2));
			waveData.AddUnit(new CUnitData(EEnemyType.Scorpion, 10, 3));
			waves.Add(waveData);

			CalculateRewardsPerZombie();
		}
	}
}
