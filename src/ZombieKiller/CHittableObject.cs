/*
 * Base for objects that take integer damage and are disabled once health reaches zero; derived
 * classes extend DisableAndPoolObject to pool themselves.
 */
using UnityEngine;
using UnityEngine.AI;

namespace ZombieKiller
{
    public class CHittableObject : CExtendedMonoBehaviour
    {
        #region serialized fields

        [SerializeField] int maxHealth = 1;
        [SerializeField] int currentHealth = 1;

        [SerializeField, Tooltip("Jestli lze objekt zasáhnout a bude na zásah reagovat.")]
        public bool hittable = true;

        public bool destroyed = false;

        #endregion

        #region public methods

        public void RecieveHit(int pDamage, Vector3 pNormalOfHitSurface = new Vector3(), float pHitForce = 0f)
        {
            if (hittable == false) return;

            // Health keeps dropping after destruction, but the destroyed flag lets the disable
            // step run only once. With maxHealth 1, a single hit of 1 damage triggers it.
            currentHealth -= pDamage;

            if (destroyed == false && currentHealth <= 0)
            {
                DisableAndPoolObject();
            }
        }
        #endregion

        #region protected methods

        protected void ResetHealth()
        {
            currentHealth = maxHealth;
        }

        /// <summary>
        /// Marks the object destroyed and refills health, so a reused instance starts at full
        /// health.
        /// </summary>
        protected virtual void DisableAndPoolObject(bool pDestroyedByPlayer = true)
        {
            destroyed = true;
            ResetHealth();
        }
        #endregion
    }
}
