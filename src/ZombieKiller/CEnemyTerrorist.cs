/*
 * Suicide enemy: it walks up, tweens to one unit short of the target and explodes on hit. If
 * another enemy blocks its path, it sets attackRange to 3 and retargets with ChangeTarget.
 * CommitSuicide marks the kill as giving no reward, stops animation, deals 100 to all body parts
 * and spawns the explosion. The explosion damages every CPartialDamageHandler within 10 units,
 * less with distance. A dummy whose attack run has begun and which dies before exploding still
 * explodes; the flag is cleared on each activation so a reused instance can explode again.
 */
using UnityEngine;
using SolvoTix;
using WelsarioGames;
namespace ZombieKiller {
    public class CEnemyTerrorist : CEnemyBase {



        [SerializeField]
        [Tooltip("Povinné. Výbuch při útoku.")]
        GameObject explosion;


        const float EXPLOSION_POWER = 10;
        const float EXPLOSION_RADIUS = 10;



        /// <summary>
        /// Empty because the attack blend is set in CloseToAttackRangeAction.
        /// </summary>
        protected override void UseAttackType() {;}



        protected override void PrepareForAttackAction() {
            // Cleared before the base call; AfterDeathAction treats a false value as a sign that
            // the attack run has started.
            movementController.syncMovement = false;
            base.PrepareForAttackAction();
            Vector3 direction = movementController.attackTargetTransform.position - transform.position;
            // Tweens to one unit short of the target along the straight line from here, height
            // included.
            LeanTween.move(gameObject, movementController.attackTargetTransform.position - direction.normalized, 1f);
        }



        protected override void CloseToAttackRangeAction() {
            if (closeToAttackRangeActionDone) {
                return;
            }

            closeToAttackRangeActionDone = true;

            if (!movementController.IsEnemyInMyWay()) {
                animatorController.SetAnimatorFloat("Attack_type", 1, 0.5f);
                animatorController.SetAnimatorLayer(2, 0, prepareAttackDuration);
            } else {
                attackRange = 3;
                animatorController.SetAnimatorFloat("Attack_type", -1, 0.5f);
                movementController.ChangeTarget(movementController.attackTargetTransform, null, 5);
            }
        }



        protected override void HitAttackTargetAction() {
            CommitSuicide();
        }



        #region -= INITS =-
        protected override void InitAction() {
            CAssert.IsAssigned(explosion);
        }
        #endregion



        protected override void AfterDeathAction() {
            if (isDummy && !movementController.syncMovement && !commitedSuicide) {
                CommitSuicide();
            }
            base.AfterDeathAction();
        }



        protected override void OnBeforeActivateAction() {
            commitedSuicide = false;
        }



        void CommitSuicide() {
            // Set before the damage call, so if that damage leads to AfterDeathAction, it does not
            // start a second explosion.
            commitedSuicide = true;
            recieveReward = false;
            animatorController.canAnimate = false;
            damageHandler.DamageAllBodyParts(100, false, 0, default(Vector3), true);
            Explode();
        }



        void Explode() {
            GameObject explosionInstance = Instantiate(explosion, pelvis.transform.position, Quaternion.identity);

            Vector3 explosionPos = explosionInstance.transform.position;
            Collider[] colliders = Physics.OverlapSphere(explosionPos, EXPLOSION_RADIUS);
            foreach (Collider hit in colliders) {
                CPartialDamageHandler dh = hit.GetComponent<CPartialDamageHandler>();
                if (dh != null) {
                    Vector3 distance = dh.transform.position - explosionPos;
                    // Linear falloff: (10 − d) × 10 gives 100 at the centre, 40 at 4 units and 0
                    // at the edge.
                    float damage = (EXPLOSION_RADIUS - Mathf.Abs(distance.magnitude)) * EXPLOSION_POWER;

                    dh.RecievePartialDamage(0, -distance.normalized, damage, false, true, 1, false, false);
                }
            }
        }
    }
}
