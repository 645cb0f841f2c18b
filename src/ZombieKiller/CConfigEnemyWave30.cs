/*
 * Passes EEnemyType.Prisoner to the inherited GenerateBonusRoundEnemy to build the waves, then
 * calls CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave30 : CConfigEnemyWave
    {
        public CConfigEnemyWave30 () : base ()
        {
        }

        protected override void InitMapEnemyWaves()
        {
            GenerateBonusRoundEnemy (EEnemyType.Prisoner);
            
            CalculateRewardsPerZombie ();
        }
    }
}
