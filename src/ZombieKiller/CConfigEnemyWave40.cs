/*
 * Passes EEnemyType.Clown to the inherited GenerateBonusRoundEnemy, then calls
 * CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave40 : CConfigEnemyWave
    {
        public CConfigEnemyWave40 () : base ()
        {
        }

        protected override void InitMapEnemyWaves()
        {
            GenerateBonusRoundEnemy (EEnemyType.Clown);
            
            CalculateRewardsPerZombie ();
        }
    }
}
