/*
 * Counts how many new games in a row a pool id has gone unrequested, so the owning pool controller
 * can tell when the pool for that id should be destroyed.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CPoolComponent
    {
        public int id;
        private int gamesSinceLastPool;
        private int durability;

        public CPoolComponent(int pId, int pDurability = 0)
        {
            id = pId;
            gamesSinceLastPool = 0;
            durability = pDurability;
        }

        /// <summary>
        /// Called once per new game. A request resets the counter, and otherwise the counter grows;
        /// the method returns true once the counter reaches durability. With durability 2, two
        /// unrequested games give 1 and then 2, and the second call returns true. With the default
        /// durability of 0, every call returns true.
        /// </summary>
        public bool RecordNewGame(bool pWasPooled)
        {
            if (pWasPooled)
            {
                gamesSinceLastPool = 0;
            }
            else
            {
                gamesSinceLastPool++;
            }
            return CheckDurability();
        }

        private bool CheckDurability()
        {
            if (gamesSinceLastPool >= durability)
            {
                return true;
            }

            return false;
        }
        
        public override string ToString()
        {
            return id + ": " + gamesSinceLastPool + " | " + durability;
        }
        
        /// <summary>
        /// Equality looks at id alone, so List.Contains and List.Remove in the controller match a
        /// fresh instance built from nothing but the id.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            
            CPoolComponent castObj = (CPoolComponent)obj;
            
            return (id == castObj.id);
        }
        
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = id;
                hashCode = (hashCode * 397) ^ gamesSinceLastPool;
                hashCode = (hashCode * 397) ^ durability;
                return hashCode;
            }
        }
    }
}
