/*
 * Stores the day-reward table as an asset created from the Configs menu, with each row holding a
 * level, a long reward and an int bonus. AssetPath returns the fixed path string for this config,
 * without a file extension.
 */
using System;
using UnityEngine;

namespace ZombieKiller
{
    [CreateAssetMenu(fileName = "CDayRewardsConfig", menuName = "Configs/SpreadSheetConfigs/CDayRewardsConfig")]
    public class CDayRewards : SolvoTix.CSheetTable<CDayRewards.Row>
    {
        [Header("DayRewardsTable")]
        public Row[] rows;

        #region Structs

        [Serializable]
        public struct Row
        {
            public int __Level;
            /// <summary>
            /// Long lets a reward exceed int.MaxValue.
            /// </summary>
            public long __Reward;
            public int __Bonus;

            public Row(int level, long reward, int bonus)
            {
                __Level = level;
                __Reward = reward;
                __Bonus = bonus;
            }
        }

        #endregion

        #region Static 

        public static string AssetPath { get { return "Config/SpreadSheetConfigs/CDayRewardsConfig"; } }

        #endregion
    }
}
