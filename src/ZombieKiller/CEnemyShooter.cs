/*
 * Ranged enemy that fires pooled bullets from a random hand when the shoot animation event
 * arrives. Shoot allows at most one volley per half attackRate and rolls hitChance. A successful
 * roll calls HitPlayer before any bullet flies, so the hit outcome does not depend on where the
 * bullets go. Launch then sends the volley, with the first bullet at once and the rest 0.1 s
 * apart. Each bullet starts slightly ahead of its spawn point, gets a trail scaled to distance,
 * flashes that hand's muzzle and returns to the pool after 0.6 s.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SolvoTix;
using WelsarioGames;
namespace ZombieKiller {



    public class CEnemyShooter : CEnemyBase {



        [Space(5)][Header("Shooter")][SerializeField]
        [Tooltip("Místo, odkaď vylítne kulka. 2 (levá a pravá ruka)")]
        List<Transform> bulletSpawnpoints;


        [SerializeField]
        List<GameObject> pistolMuzzles;


        [SerializeField]
        [Tooltip("Rychlost kulky.")]
        int bulletPushForce = 200;


        [SerializeField]
        [Tooltip("Jak rychle zmizí stopa po kulce. Větší = rychleji.")]
        int bulletFade = 100;


        [SerializeField]
        [Tooltip("Jak daleko od hlavně se kulka vykreslí. Při střílení moc trhne pistolí, nevypadá dobře, když se kulka spawnne na pozici, kde už hlaveň není.")]
        float bulletSpawnOffset = 0.3f;


        [SerializeField]
        [Tooltip("Počet kulek, které vyšle v jedné dávce.")]
        int bullets = 1;


        [SerializeField]
        [Tooltip("Šance zásahu (0-1).")]
        float hitChance = 0.5f;


        [SerializeField]
        [Tooltip("Do jakého rozptylu budou kulky létat.")]
        float hitOffset = 0.25f;



        #region -= SHARED VARS =-
        /// <summary>
        /// Fallback target: the player's head at init, and later the last hit transform of
        /// hittableTarget.
        /// </summary>
        Vector3 hitTarget;
        /// <summary>
        /// Time of the last accepted shot, used by the throttle in Shoot.
        /// </summary>
        float lastShootAtPlayer;
        /// <summary>
        /// Result of the last hit roll; Launch reads it to tighten the spread on hits.
        /// </summary>
        bool hitPlayer;
        #endregion



        #region -= INITS =-
        protected override void InitAction() {
            hitTarget = CSingleton<CGameController>.Instance.playerController.head.position;
        }
        #endregion



        #region -= ANIMATION EVENT =-
        [Beebyte.Obfuscator.SkipRename]
        public void animation_Shoot() {
            Shoot();
        }



        protected void Shoot() {
            // Example: with attackRate 2, shoot events within 1 s of the last accepted one are
            // ignored.
            if (Time.time - lastShootAtPlayer < attackRate / 2f) { // stop bullet rate
                return;
            }
            lastShootAtPlayer = Time.time;

            Vector3 target = GetTargetHitPosition();

            float chance = UnityEngine.Random.Range(0f, 1f);
            // Range(0f, 1f) includes both ends, so hitChance 1 always hits.
            hitPlayer = (chance <= hitChance);

            if (hitPlayer) {
                HitPlayer();
            }

            Launch(target);
        }



        protected virtual void Launch(Vector3 pHitTargetPosition) {
            for (int i = 0; i < bullets; i++) {
                Vector3 hitPosition = pHitTargetPosition;

                // A hit caps the spread at 0.2, while a miss uses the full hitOffset. Example:
                // hitOffset 0.25 gives ±0.2 on hits and ±0.25 on misses.
                float offset = hitPlayer ? Mathf.Min(0.2f, hitOffset) : hitOffset;

                // One random value is added to x, y and z alike, so shots scatter along a single
                // diagonal.
                hitPosition += UnityEngine.Random.Range(-offset, offset) * Vector3.one; // add bullet deviation after calculating the hit/miss, otherwise it would feel "wrong" when you don't get hit after the bullet flew by your shoulder

                // Each extra bullet waits i/10 s, so bullets = 3 fires at 0, 0.1 and 0.2 s.
                // hitPosition is a new local on each pass, so every timer keeps its own value.
                if (i > 0) {
                    this.Timer(() => LaunchBullet(hitPosition), i / 10f);
                } else {
                    LaunchBullet(hitPosition);
                }
            }
        }



        Vector3 GetTargetHitPosition() {

            // Prefers attackTargetHit. Without it, an error is logged and the hit transform of
            // hittableTarget is used, or the stored hitTarget if there is no hittableTarget.
            if (attackTargetHit != null) {
                return attackTargetHit.position;
            } else {
                Debug.LogError("attackTargetHit not assigned!");
            }

            if (hittableTarget) {
                Transform hitTransform = hittableTarget.GetHitTransform();
                hitTarget = hitTransform.position;
            }
            return hitTarget;
        }



        protected void LaunchBullet(Vector3 target) {
            GameObject Bullet = CSingleton<CZombieKiller>.Instance.poolManager.Projectile.Get<CProjectilePoolId>(1).gameObject;

            int handIndex = UnityEngine.Random.Range(0, bulletSpawnpoints.Count);
            Transform currentSpawnPoint = bulletSpawnpoints[handIndex];
            // Moves the start point bulletSpawnOffset units along the aim line, ahead of the hand.
            Bullet.transform.position = currentSpawnPoint.position + (bulletSpawnOffset * (target - currentSpawnPoint.position).normalized);
            Bullet.transform.rotation = Quaternion.identity;
            CSingleton<CZombieKiller>.Instance.poolManager.ReturnToPoolInTime(CSingleton<CZombieKiller>.Instance.poolManager.Projectile, Bullet, 0.6f);

            float distance = Vector3.Distance(currentSpawnPoint.position, target);
            // Trail time is distance / bulletFade: 20 units with bulletFade 100 gives a 0.2 s
            // trail.
            Bullet.GetComponent<TrailRenderer>().time = distance / bulletFade;

            Bullet.SetActive(true);
            ShowShootEffect(handIndex);
            CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAttackSound3D(enemyAttackSound, audioHandle);

            // The vector is not normalised, so the force grows with distance: a target twice as
            // far gets twice the push.
            Bullet.GetComponent<Rigidbody>().AddForce((target - Bullet.transform.position) * bulletPushForce); // woosh by collider
        }



        private void ShowShootEffect(int pHandIndex) {
            pistolMuzzles[pHandIndex].SetActive(true);
            // The muzzle of the same hand shows for 0.1 s.
            this.Timer(() => pistolMuzzles[pHandIndex].SetActive(false), 0.1f);
        }



        protected override void UseAttackType() {
            animatorController.SetAnimatorFloat("Attack_type", 1f, 0.5f);
        }
        #endregion
    }
}
