/*
 * Builds three waves at 0, 12 and 20: three Soldiers, then two Clowns, then six Prisoners.
 * CalculateRewardsPerZombie is called last.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave36 : CConfigEnemyWave
    {
        public CConfigEnemyWave36 () : base ()
        {
        }

        protected override void InitMapEnemyWaves()
        {
			CWaveData waveData;
			float waveTime = 0.0f;

			waveData = new CWaveData(waveTime, EWaveType.None);
			// The Soldiers use second arguments 0, 1 and 2 with third argument 0.
			waveData.AddUnit(new CUnitData(EEnemyType.Soldier, 0, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Soldier, 1, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Soldier, 2, 0,1,0));
			waves.Add(waveData);

			waveData = new CWaveData(waveTime + 12.0f, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Clown, 0, 1,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Clown, 0, 2,1,0));
			waves.Add(waveData);

			waveData = new CWaveData(waveTime + 20.0f, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 1,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 0, 2,1,0));
			// The first two Prisoners share second argument 0 with third arguments 1 and 2. The
			// remaining four use third argument 0 and second arguments 2 through 5.
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 2, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 3, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 4, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Prisoner, 5, 0,1,0));
			waves.Add(waveData);
			
           CalculateRewardsPerZombie ();
        }
    }
}
