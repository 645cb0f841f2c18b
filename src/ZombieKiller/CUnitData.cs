using System;
using UnityEngine;

namespace ZombieKiller
{
    [Serializable]
    public class CUnitData
    {
        public EEnemyType enemyType; // TYP UNITU
        public float timeToSpawn; // CAS KDY SE VYTVORI
        public int count; // POCET STEJNYCH JEDNOTEK K VYTVORENI
        public int spawnPointIndex; // INDEX NA KTEREM BODE MA BYT VYTVOREN
        public int targetIndex; // CIL NA KTEREM BODE SE MA VYTVORENY UNIT VYDAT

        public CUnitData(EEnemyType enemyType, float timeToSpawn, int spawnPointIndex = 0, int count = 1,int pTargetIndex = 0)
        {
            this.enemyType = enemyType;
            this.timeToSpawn = timeToSpawn;
            this.count = count;
            this.spawnPointIndex = spawnPointIndex;
            this.targetIndex = pTargetIndex;
        }

        public void ReduceUnitCount(int pValue = 1)
        {
            if (count < pValue)
            {
                Debug.Log("invalid unit number " + count);
            }
            count -= pValue;
        }
    }
}
