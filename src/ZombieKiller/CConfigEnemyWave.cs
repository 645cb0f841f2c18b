using SolvoTix;
using System.Collections.Generic;
using UnityEngine;

namespace ZombieKiller
{
    /// <summary>
    /// Configuracni trida pro spawnovani enemaku - waves.
    /// </summary>
    public class CConfigEnemyWave
    {
        public float? startGenerateDelay = null;

        protected List<CWaveData> waves = new List<CWaveData>();
        protected int[] numberOfEnemyForBonus = new int[] { 1, 2, 3, 4, 4, 5, 5, 7, 8, 9, 11 };

        /// <summary>
        /// Returns map enemy waves data.
        /// </summary>
        /// <returns></returns>
        public List<CWaveData> GetEnemyWaves()
        {
            if (waves.Count == 0)
            {
                InitMapEnemyWaves();
            }

            return waves;
        }

        /// <summary>
        /// Returns count of units in all waves.
        /// </summary>
        /// <param name="pIgnoreWaveType">Bonus wave nejsou pocitane.</param>
        /// <returns></returns>
        public int GetUnitsCount(EWaveType pIgnoreWaveType = EWaveType.None)
        {
            int tmpCountUnits = 0;
            foreach (CWaveData tmpWaveData in waves)
            {
                foreach (CUnitData tmpUnitData in tmpWaveData.units)
                {
                    if ((pIgnoreWaveType == EWaveType.None) || (pIgnoreWaveType != tmpWaveData.waveType))
                    {
                        tmpCountUnits += tmpUnitData.count;
                    }
                }
            }

            return tmpCountUnits;
        }

        /// <summary>
        /// Returns list with no duplicities enemy types and other generate types.
        /// </summary>
        /// <returns></returns>
        public List<int> GetEnemyWaveTypes()
        {
            if (waves.Count == 0)
            {
                InitMapEnemyWaves();
            }

            List<int> tmpEnemyWaveTypes = new List<int>();

            foreach (CWaveData tmpWaveData in waves)
            {
                foreach (CUnitData tmpUnitData in tmpWaveData.units)
                {
                    if (!tmpEnemyWaveTypes.Contains((int)tmpUnitData.enemyType))
                    {
                        tmpEnemyWaveTypes.Add((int)tmpUnitData.enemyType);
                    }
                }
            }

            return tmpEnemyWaveTypes;
        }

        public int GetRewardDay() {
            return CSingleton<CZombieKiller>.Instance.GetRewardForCurrentLevel();
        }

        public virtual void CalculateRewardsPerZombie() {
            int tmpBonusCoins = GetRewardDay() / 2;
            int tmpCount = 0;

            foreach (CWaveData tmpWaveData in this.waves) {
                tmpCount += tmpWaveData.units.Count;
            }

            int tmpRewardPerZombie = tmpBonusCoins / Mathf.Max(tmpCount, 1);

            foreach (CWaveData tmpWaveData in this.waves) {
                tmpWaveData.SetRewardPerZombie(tmpRewardPerZombie);
            }
        }

        /// <summary>
        /// Returns reward for a zombie in a bonus wave fof actual wave.
        /// </summary>
        /// The multiplayer inherits different logic for coins calculations.
        public virtual int GetRewardOneZombieInBonus()
        {
            return GetRewardDay() / 6;
        }

        /// <summary>
        /// Initializes map enemy waves.
        /// </summary>
        protected virtual void InitMapEnemyWaves()
        {
        }

        /// <summary>
        /// Generates Bonus Round.
        /// </summary>
        protected void GenerateBonusRoundEnemy(EEnemyType pEnemy, float? pStartGenerateDelay = null)
        {
            for (int i = 0; i < numberOfEnemyForBonus.Length; i++)
            {
                float tmpStartAt = 0f;
                CWaveData tmpWave = new CWaveData(tmpStartAt);
                for (int j = 0; j < numberOfEnemyForBonus[i]; j++)
                {
                    tmpWave.AddUnit(new CUnitData(pEnemy, i * 5 + j));
                }

                waves.Add(tmpWave);
            }

            //set bonus round start to default if not set
            if (pStartGenerateDelay != null)
            {
                this.startGenerateDelay = pStartGenerateDelay;
            }
            else
            {
                startGenerateDelay = CSingleton<CZombieKiller>.Instance.GetEnemyConfig(pEnemy).bonusRoundStartDelay;
            }
        }

        /// <summary>
        /// Returns type name.
        /// </summary>
        /// <returns></returns>
        public virtual string GetId()
        {
            return GetType().Name;
        }
    }
}
