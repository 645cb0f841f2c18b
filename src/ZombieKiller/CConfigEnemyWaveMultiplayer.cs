/*
 * Wave config whose per-zombie reward is based on the cached multiplayer level reward instead of
 * the day reward, and which returns that same per-zombie value for bonus waves.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public class CConfigEnemyWaveMultiplayer : CConfigEnemyWave
    {
        private int dayReward = 0;
        private int rewardOneZombie = 0;

        public override void CalculateRewardsPerZombie() {
            //Day is replaced with the multiplayer reward
            dayReward = CSingleton<CZombieKiller>.Instance.cachedMultiplayerLevelReward;

            int tmpCount = 0;

            foreach (CWaveData tmpWaveData in this.waves)
            {
                tmpCount += tmpWaveData.units.Count;
            }

            // Divides by the number of unit entries across all waves, not by the sum of their
            // counts, and Max keeps the divisor at least 1; for example, a reward of 300 over 6
            // entries gives 50 each, with integer division dropping any remainder.
            rewardOneZombie = dayReward / Mathf.Max(tmpCount, 1);

            foreach (CWaveData tmpWaveData in this.waves)
            {
                tmpWaveData.SetRewardPerZombie(rewardOneZombie);
            }
        }

        /// <summary>
        /// Stays 0 until CalculateRewardsPerZombie has run.
        /// </summary>
        public override int GetRewardOneZombieInBonus()
        {
            return rewardOneZombie;
        }
    }
}
