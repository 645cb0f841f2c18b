/*
 * Passes damage reports from a hittable object to an assigned CMainDamageHandler, with every
 * argument unchanged, so any number of these components can feed one handler. Awake asserts that
 * the handler reference is set.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public class CDamageHandlerFromHittable : MonoBehaviour
    {
        [SerializeField] CMainDamageHandler mainDamageHandler;

        private void Awake()
        {
            CAssert.IsAssigned(mainDamageHandler);
        }
        
        public void ReceiveDamageFromHittableObject(int pDamage,int pNumberOfHitEnemies, Vector3 pNormalizedDirectionalVectorHit = default(Vector3), float pHitForce = 0, bool pDamageFromBarrel = false, bool pCanDamage = true, bool pPlayerIsLocal = true)
        {
            mainDamageHandler.ReceiveDamageFromHittableObject(pDamage, pNumberOfHitEnemies,   pNormalizedDirectionalVectorHit, pHitForce, pDamageFromBarrel, pCanDamage, pPlayerIsLocal);
        }
    }
}
