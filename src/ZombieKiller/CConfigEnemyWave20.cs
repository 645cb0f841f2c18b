/*
 * Builds this map's waves by passing EEnemyType.Doctor to the inherited GenerateBonusRoundEnemy,
 * then calls CalculateRewardsPerZombie.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWave20 : CConfigEnemyWave
    {
        public CConfigEnemyWave20 () : base ()
        {
        }

        protected override void InitMapEnemyWaves()
        {
            GenerateBonusRoundEnemy (EEnemyType.Doctor);
            
            CalculateRewardsPerZombie ();
        }
    }
}
