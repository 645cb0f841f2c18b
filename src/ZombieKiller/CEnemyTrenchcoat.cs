/*
 * Drives an enemy that walks to an assigned walk point and then fires from it in a loop.
 * OnAfterStartMovement stores the movement controller's current walk point and targets it. When
 * the point is reached, HasReachedTargetAction stops the enemy, turns it to its attack target and
 * starts the AttackCycle coroutine. That coroutine shares the reached flag, attackRange and
 * isFirstAttackCycle with those callbacks. It walks the enemy back if it has drifted off the
 * point, and otherwise schedules a shot and a state change on timers. OnAfterActivateAction resets
 * the flags and the range on activation.
 */
using SolvoTix;
using System.Collections;
using UnityEngine;

namespace ZombieKiller {

    public class CEnemyTrenchcoat : CEnemyShooter {
        [SerializeField] bool logActions;
        protected CWalkPoint assignedWalkPoint;
        protected bool reachedMovepointActionDone;
        protected bool hasStartedAttackCycle;
        /// <summary>
        /// Distance at which the walk point counts as reached; InitAction replaces this default
        /// with the navmesh radius plus 0.2.
        /// </summary>
        protected float walkpointOffset = 0.5f;
        private bool isValid = true;


        /// <summary>
        /// True before the first loop pass and again after each walk back, so every arrival starts
        /// with a half-period wait instead of a shot.
        /// </summary>
        protected bool isFirstAttackCycle = true;
        public override void OnAfterStartMovement() {
            if (movementController.currentWalkPoint == null) {
                Debug.LogError(name + " doesnt have assigned walkPoint!");
                // With no walk point, the enemy heads for the player with a stop offset of 5 and
                // is marked invalid.
                movementController.ChangeTarget(CSingleton<CGameController>.Instance.playerController.transform, null, 5);
                isValid = false;
                return;
            }
            assignedWalkPoint = movementController.currentWalkPoint;
            movementController.ChangeTarget(movementController.currentWalkPoint.transform, movementController.currentWalkPoint, walkpointOffset);
        }
        public override void HasReachedTargetAction() {
            if (!isValid) {
                Debug.Log(name + " this enemy is not valid!");
            }
            // Stops repeated reach notifications from stopping and turning the enemy again until
            // AttackCycle clears the flag.
            if (reachedMovepointActionDone) {
                return;
            }
            movementController.SetMove(0f, 0.5f);
            if(isStanding) {
                movementController.ChangeState(false);
            }

            movementController.TurnToAttacktarget(1);
            // The coroutine starts only once per activation: it sets hasStartedAttackCycle itself,
            // and only OnAfterActivateAction clears it.
            if (!hasStartedAttackCycle) {
                StartCoroutine(AttackCycle());
            }

            reachedMovepointActionDone = true;
        }
        protected override void OnAfterActivateAction() {
            attackRange = walkpointOffset;
            hasStartedAttackCycle = false;
            reachedMovepointActionDone = false;
        }
        protected virtual IEnumerator AttackCycle() {
            if(logActions)
                UberDebug.LogChannel(CLogChannel.Enemy, "AttackCycle");
            hasStartedAttackCycle = true;
            while (isAlive) {
                float distToWP = movementController.GetDistanceToCurrentTarget();
                if (isFirstAttackCycle) {
                    if(logActions)
                        UberDebug.LogChannel(CLogChannel.Enemy, "isFirstAttackCycle ");
                    // Clearing the flag lets the next reach notification stop and turn the enemy
                    // again, while hasStartedAttackCycle still blocks a second coroutine.
                    reachedMovepointActionDone = false;
                    isFirstAttackCycle = false;
                    yield return new WaitForSeconds(attackRate / 2);
                }
                else if (distToWP > movementController.reachMovePointOffset && assignedWalkPoint != null) {
                    if(logActions)
                        UberDebug.LogChannel(CLogChannel.Enemy, "Not on WP " + distToWP + " / " + movementController.reachMovePointOffset);
                    attackRange = walkpointOffset;
                    movementController.ChangeState(true);
                    movementController.ChangeTarget(assignedWalkPoint.transform, assignedWalkPoint, walkpointOffset);
                    isFirstAttackCycle = true;

                    yield return new WaitForSeconds(attackRate / 2);
                }
                else {
                    if(logActions)
                        Debug.Log("Shoot " + isFirstAttackCycle);

                    movementController.ChangeState(true,0.5f);
                    if(logActions)
                        Debug.Log("ChangeState(true)");
                    // The range is set one unit past the current distance to the attack target, so
                    // the target counts as within range for this shot.
                    attackRange = movementController.GetDistanceToAttackTarget(false) + 1;

						// Timeline per shot with attackRate 3: Attack runs at 1 s,
						// ChangeState(false) at 1.8 s, and the next pass starts at 3 s. With
						// attackRate under 1.8, the timers of passes that follow each other
						// overlap.
						float attackDelay = 1f;
						this.Timer(
							() => Attack(),
							attackDelay);
						if (logActions) {
							this.Timer(
								() => Debug.Log("Attack"),
								attackDelay);
						}

						float hideDelay = attackDelay + 0.8f;
						this.Timer(
							() => movementController.ChangeState(false),
							hideDelay);
						if (logActions) {
						this.Timer(
								() => Debug.Log("ChangeState(false)"),
								hideDelay);
						}

					yield return new WaitForSeconds(attackRate);
                }
            }
        }
        protected override void InitAction() {
            autoAttack = false;
            // For example, a navmeshRadius of 0.5 gives a walk point offset of 0.7.
            walkpointOffset = movementController.navmeshRadius + 0.2f;
            // Overrides the serialized value, so logging is off after init.
            logActions = false;
        }
    }
}
