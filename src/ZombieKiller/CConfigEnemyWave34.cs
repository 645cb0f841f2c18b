/*
 * Builds two waves of Prisoners plus one Clown each, at start values 0 and 15, then calls
 * CalculateRewardsPerZombie. Every entry here uses 0 as third argument.
 */
namespace ZombieKiller
{
    public class CConfigEnemyWave34 : CConfigEnemyWave
    {
        public CConfigEnemyWave34 () : base ()
        {
        }

        protected override void InitMapEnemyWaves()
        {
			CWaveData waveData;
			float waveTime = 0.0f;

			waveData = new CWaveData(waveTime, EWaveType.None);
			// Four identical entries add four separate Prisoners with second argument 0.
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Clown, 5, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 5, 0,1,0));
			waves.Add(waveData);

			// Matches the first wave except that it leaves out the final Prisoner at 5.
			waveData = new CWaveData(waveTime + 15.0f, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Clown, 5, 0,1,0));
			waves.Add(waveData);

            CalculateRewardsPerZombie ();
        }
    }
}
