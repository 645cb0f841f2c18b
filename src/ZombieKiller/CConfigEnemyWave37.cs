/*
 * Builds one wave of nine units, mostly Clowns with Soldiers at second arguments 12 and 36, then
 * calls CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave37 : CConfigEnemyWave
    {
        public CConfigEnemyWave37 () : base ()
        {
        }

        protected override void InitMapEnemyWaves()
        {
			CWaveData waveData;
			float waveTime = 0.0f;

			waveData = new CWaveData(waveTime, EWaveType.None);
			waveData.AddUnit(new CUnitData(EEnemyType.Clown, 0, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Clown, 4, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Clown, 8, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Soldier, 12, 0,1,0));
			// The second argument jumps here from 16 to 28, the widest gap in the wave; elsewhere
			// it steps by 4 or 8.
			waveData.AddUnit(new CUnitData(EEnemyType.Clown, 16, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Clown, 28, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Clown, 32, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Soldier, 36, 0,1,0));
			waveData.AddUnit(new CUnitData(EEnemyType.Clown, 44, 0,1,0));
			waves.Add(waveData);

			
            CalculateRewardsPerZombie ();
        }
    }
}
