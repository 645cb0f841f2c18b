/*
 * Builds a single wave of thirteen units with start value 0. Prisoners and Runners are
 * interleaved, with second arguments rising from 0 to 40. CalculateRewardsPerZombie is then
 * called. No using directive is present, and nothing here refers to UnityEngine.
 */
namespace ZombieKiller
{
    public class CConfigEnemyWave27 : CConfigEnemyWave
    {
        public CConfigEnemyWave27 () : base ()
        {
        }

        protected override void InitMapEnemyWaves()
        {
			CWaveData waveData;
			float waveTime = 0.0f;

			waveData = new CWaveData(waveTime, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Runner, 4, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 8, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Runner, 12, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Runner, 16, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Runner, 20, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 24, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Runner, 28, 0,1,0));
			// From here the second argument steps by 2 (32, 34, 36, 38, 40) instead of 4.
			waveData.AddUnit(new CUnitData(EEnemyType.Runner, 32, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Runner, 34, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 36, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Runner, 38, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Runner, 40, 0,1,0));
			waves.Add(waveData);

            CalculateRewardsPerZombie ();
        }
    }
}
