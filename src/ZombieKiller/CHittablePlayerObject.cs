/*
 * Acts as the player's hitbox. Each hit is passed to the player's health controller, and a pooled
 * blood particle effect is spawned at bloodPosition and returned to the pool after 1.2 s. The same
 * transform serves as the hit transform and as the position "in front of" the hitbox.
 */
using System;
using UnityEngine;

using SolvoTix;

namespace ZombieKiller
{
    /// <summary>
    /// Zasažitelný objekt, kterým může být hráč zasažen.
    /// </summary>
    public class CHittablePlayerObject : CHitHandler
    {

        /// <summary>
        /// Pozice efektů zásahu
        /// </summary>
        [SerializeField]
        private Transform bloodPosition;

        //------------------------------------------------------------------------
        private void Awake()
        {
        }


        //------------------------------------------------------------------------
        public override Transform GetHitTransform()
        {
            // The blood effect position doubles as the hit transform callers aim at.
            return bloodPosition;
        }


        //------------------------------------------------------------------------
        public override Vector3 GetPositionInfrontOf(float pDistance)
        {
            // pDistance is ignored: the point returned is always the blood position itself.
            return GetHitTransform().position;
        }


        //------------------------------------------------------------------------
        public override void RecieveHit(int pDamage, Transform pSource, bool pShowPainHud = true, bool pShowShake = true, bool pApplyDamage = true)
        {
            // The pain HUD and damage application are always passed as true, whatever the caller
            // asks; only pShowShake is passed through.
            CGameController.Instance.playerController.healthController.RecieveHit(pDamage, pSource, true, pShowShake, true);
            // 100 percent keeps the burst counts of the pooled effect unchanged.
            DoHitEffects(bloodPosition.position, true, 100f);
        }


        //------------------------------------------------------------------------
        private void DoHitEffects(Vector3 pPosition, bool pAdjustNumberOfParticles, float pParticlesPercentage)
        {
            GameObject blood = CSingleton<CZombieKiller>.Instance.poolManager.Blood.Get<CBloodPoolId>((int)EBlood.BodyPlayer, true).gameObject;

            if (pAdjustNumberOfParticles)
            {
                ParticleSystem ps = blood.GetComponent<ParticleSystem>();
                ParticleSystem.Burst burst = ps.emission.GetBurst(0);
                // Counts are scaled and truncated to short. For example, a burst of 20–40 at 50
                // percent becomes 10–20. The pooled object keeps the new burst for later reuse.
                ps.emission.SetBursts(new[] { new ParticleSystem.Burst(burst.time, (short)(burst.minCount * pParticlesPercentage / 100f), (short)(burst.maxCount * pParticlesPercentage / 100f)) });
            }

            blood.transform.position = pPosition;
            blood.transform.rotation = UnityEngine.Random.rotation;
            // The return is scheduled before activation, with the same object and pool used for
            // Get.
            CSingleton<CZombieKiller>.Instance.poolManager.ReturnToPoolInTime(CSingleton<CZombieKiller>.Instance.poolManager.Blood, blood, 1.2f);

            blood.SetActive(true);
        }
    }
}
