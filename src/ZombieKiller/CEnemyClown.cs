/*
 * Enemy that, while standing, lunges at its target and then backs off. The first time it reaches
 * attack range on an approach, it starts the attack blend, unless another enemy is in the way, in
 * which case it keeps moving with the close range. PrepareForAttackAction tweens it to 2.5 units
 * short of the target over 1 s. MoveBack then retreats along the same horizontal line, resumes
 * movement and shrinks the range to closeAttackRange.
 */
using UnityEngine;
using SolvoTix;
using WelsarioGames;
namespace ZombieKiller {
    public class CEnemyClown : CEnemyBase {



        protected override void CloseToAttackRangeAction() {
            // While not standing, only the close range applies, and closeToAttackRangeActionDone
            // stays unset so the standing branch can still run later.
            if (!isStanding) {
                attackRange = closeAttackRange;
                return;
            }

            if (closeToAttackRangeActionDone) {
                return;
            }

            closeToAttackRangeActionDone = true;
            attackRange = standartAttackRange;

            if (!movementController.IsEnemyInMyWay()) {
                animatorController.SetAnimatorFloat("Attack_type", 1, 0.5f);
                animatorController.SetAnimatorLayer(2, 0, prepareAttackDuration);
            } else {
                attackRange = closeAttackRange;
                movementController.ChangeState(false);
            }
        }



        #region -= ATTACK =-
        protected override void PrepareForAttackAction() {
            base.PrepareForAttackAction();

            if (!isStanding) {
                return;
            }

            Vector3 direction = movementController.attackTargetTransform.position - transform.position;
            direction.y = 0;
            // Example: a target 6 units away horizontally puts the tween's end 3.5 units forward,
            // 2.5 short of the target.
            LeanTween.move(gameObject, transform.position + (direction.normalized * (direction.magnitude - 2.5f)), 1f);

            this.Timer(() => MoveBack(direction), 1f);
        }



        void MoveBack(Vector3 pDirection) {
            // Reads the position after the lunge: in the 6-unit example it moves from 3.5 back by
            // 5, ending 1.5 behind the starting point.
            LeanTween.move(gameObject, transform.position - pDirection.normalized * (pDirection.magnitude - 1), 1f);
            movementController.ChangeState(false);
            attackRange = closeAttackRange;
        }
        #endregion



        #region -= HIT =-
        protected override void HitAction() {
            movementController.ChangeState(true);
        }
        #endregion



        protected override void OnAfterActivateAction() {
            // Waits until 0.1 s after activityStart before calling ChangeState(false).
            float whenToAttack = activityStart - Time.time;
            this.Timer(() => {
                movementController.ChangeState(false);
            }, whenToAttack + 0.1f);
        }
    }
}
