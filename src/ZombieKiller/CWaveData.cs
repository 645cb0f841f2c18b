/*
 * Holds one wave's spawn units together with its start time, wave type and per-zombie reward. It
 * enumerates as its unit list, and together with Add this lets a wave be filled with a collection
 * initializer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ZombieKiller
{
    public class CWaveData : IEnumerable<CUnitData>
    {
        public List<CUnitData> units = new List<CUnitData>();
        public float startTime { get; private set; }
        
        public int rewardOneZombie { get; private set; }
        public EWaveType waveType { get; private set; }

        public CWaveData(float pStartTime, EWaveType pwaveType = EWaveType.None)
        {
            this.startTime = pStartTime;
            this.waveType = pwaveType;
        }
        
        /// <summary>
        /// Copy constructor: the list is new, but it holds the same CUnitData objects.
        /// ReduceUnitCount on a unit of the copy therefore also changes the source wave.
        /// </summary>
        public CWaveData(CWaveData pWave)
        {
            this.startTime = pWave.startTime;
            this.units = new List<CUnitData>(pWave.units);
            this.rewardOneZombie = pWave.rewardOneZombie;
            this.waveType = pWave.waveType;
        }
        
        public void AddUnit(CUnitData pUnit)
        {
            units.Add(pUnit);
        }

        public void SetRewardPerZombie(int pReward)
        {
            rewardOneZombie = pReward;
        }

        public IEnumerator<CUnitData> GetEnumerator()
        {
            return units.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(List<CUnitData> pUnitDatas)
        {
            this.units.AddRange(pUnitDatas);
        }

        /// <summary>
        /// Writes one enemy type per counted unit, each followed by a comma, so a unit of type X
        /// with count 2 gives "X,X,".
        /// </summary>
        public override string ToString()
        {
            string str = string.Empty;
            foreach (var unit in units)
            {
                for (int i = 0; i < unit.count; i++)
                {
                    str += unit.enemyType + ",";
                }
            }
            return str;
        }
    }
}
