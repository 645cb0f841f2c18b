/*
 * Builds three waves at start values 0, 12 and 24 that mix Prisoners, Terrorists and Clowns, then
 * runs CalculateRewardsPerZombie.
 */
namespace ZombieKiller
{
    public class CConfigEnemyWave33 : CConfigEnemyWave
    {
        public CConfigEnemyWave33 () : base ()
        {
        }

        protected override void InitMapEnemyWaves()
        {
			CWaveData waveData;
			float waveTime = 0.0f;

			waveData = new CWaveData(waveTime, EWaveType.None);
			// These two Prisoners pass 2 as fourth argument; every other entry in the file passes
			// 1.
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 1,2,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 2,2,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Terrorist, 2, 4,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Terrorist, 3, 3,1,0));
			waves.Add(waveData);

			waveData = new CWaveData(waveTime + 12.0f, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Clown, 4, 1,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Clown, 8, 1,1,0));
			waves.Add(waveData);

			// 0 + 24 gives 24; the offsets rise by 12 per wave.
			waveData = new CWaveData(waveTime + 24.0f, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 3,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 4,1,0));
			waves.Add(waveData);

            CalculateRewardsPerZombie ();
        }
    }
}
