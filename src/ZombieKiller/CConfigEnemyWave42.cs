/*
 * Builds one wave of three Rats at start value 0, all with second argument 0 and with third
 * arguments 1, 2 and 3, then calls CalculateRewardsPerZombie.
 */
namespace ZombieKiller
{
    public class CConfigEnemyWave42 : CConfigEnemyWave
    {
        public CConfigEnemyWave42 () : base ()
        {
        }

        protected override void InitMapEnemyWaves()
        {
			CWaveData waveData;
			float waveTime = 0.0f;

			waveData = new CWaveData(waveTime, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 0, 1,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 0, 2,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Rat, 0, 3,1,0));
			waves.Add(waveData);

CalculateRewardsPerZombie ();
        }
    }
}
