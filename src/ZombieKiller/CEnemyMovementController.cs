/*
 * Moves one enemy through a NavMeshAgent and keeps its walking animation, ground height and
 * network copies in step with that movement. ChangeTarget picks a destination near a target,
 * ChangeNMDestination snaps it onto the navmesh, and SetMove starts or stops the agent and sends
 * the same request through rpcMaster. The Ghost methods take a destination, position or rotation
 * as arguments and apply them locally, tweening with LeanTween while the agent is switched off.
 * GroundCheck and CheckIfBlocked are coroutines that adjust agent height and detect a stuck enemy.
 * navMeshAgent is not set by the constructor, so it must be assigned before any method that uses
 * it runs.
 */
using SolvoTix;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.AI;

namespace ZombieKiller
{
    /// <summary>
    /// Třída zajišťující pohyb poodle AI Path Finding packu
    /// </summary>
    public class CEnemyMovementController
    {
        private CEnemyBase es;
        private CEnemyAnimatorController ac;

        /// <summary>
        /// Public field that is never set here; whoever creates this controller has to assign it
        /// before it is used.
        /// </summary>
        [Tooltip("Musí být na prefabu dafaultně disabled, jinak blbne spawnování na správné pozici.")]
        public NavMeshAgent navMeshAgent;
        private Transform transform;
        public Transform attackTargetTransform;

        /// <summary>
        /// Set together with movingSpeed and navMeshAgent.speed by SetMovementSpeed.
        /// </summary>
        [SerializeField]
        public float currentMovingSpeed;
        public float walkSpeed;
        public float crawlSpeed;
        /// <summary>
        /// Also sets the blocked threshold in CalculateBlockedStatus: movingSpeed / 20 metres per
        /// check.
        /// </summary>
        public float movingSpeed;
        public float baseOffset;
        public float navmeshRadius;

        [SerializeField]
        public bool isMoving;

        [SerializeField, Tooltip("Na jaké místo se enemák snaží dostat.")]
        public Transform target;
        /// <summary>
        /// Position at the previous blocked check. It is parked far away while the enemy is not
        /// moving, so the first check after moving starts never counts as blocked.
        /// </summary>
        private Vector3 lastPosition;

        [SerializeField]
        private bool isBlocked;

        /// <summary>
        /// Acceleration is 8 while starting to move and 380 while stopping, so the agent stops
        /// almost at once.
        /// </summary>
        private const float NAVMESH_ACCELERATION_SPEED = 8;
        private const float NAVMESH_DECELERATION_SPEED = 380;

        public const int STANDART_ATTACK_RANGE = 5;

        private const float GROUDCHECK_FREQUENCY = 0.5f;

        // Slouží k poznání, jestli je dotyčný walkpoint volný nebo ne.
        public CWalkPoint currentWalkPoint;

        // Udává sledovaný cíl v navmeshe. Slouží i k poznání jestli už navmesh cíl nezměnil.
        public Vector3 currentNMDestination;

        /// <summary>
        /// Position and rotation gaps below these tolerances are ignored by the Ghost sync methods.
        /// Gaps above them are tweened, with the tween time capped at 0.9 s.
        /// </summary>
        private const float SYNC_POS_TOLERANCE = 0.5f;
        private const float SYNC_POS_EXACT_TOLERANCE = 0.1f;
        private const float MAX_SYNC_POS_TIME = 0.9f;
        private Vector3 lastMasterEnemyPosition;
        private const float SYNC_ROT_TOLERANCE = 10;
        private const float SYNC_ROT_EXACT_TOLERANCE = 1;
        private const float MAX_SYNC_ROT_TIME = 0.9f;
        private float lastMasterEnemyRotationY;

        // Indikuje jestli nemavovaná položka již došla do cíle nebo ne.
        public float reachMovePointOffset = 5;

        /// <summary>
        /// Stopped state saved before the agent is disabled for a tween, and restored by
        /// RefreshNavmeshAgent.
        /// </summary>
        private bool wasNMagentStopped;

        /// <summary>
        /// The Ghost sync methods do nothing while this is false. ReInit switches it on.
        /// </summary>
        public bool syncMovement;

        public CEnemyMovementController(CEnemyBase pEnemyScript)
        {
            es = pEnemyScript;
            ac = pEnemyScript.animatorController;
            isMoving = false;
            transform = es.transform;
            // attackTargetTransform has not been set at this point, so target stays null until
            // ReInit or ChangeTarget sets it.
            target = attackTargetTransform;
       }

        /// <summary>
        /// Runs every 0.5 s while the enemy is alive. It raycasts down from the nearest navmesh
        /// point within 0.1 and lowers the agent's baseOffset by the drop to the ground. For
        /// example, a baseOffset of 0 and ground 0.3 below give -0.3. Drops of maxGroundNMdist or
        /// more are ignored.
        /// </summary>
        public IEnumerator GroundCheck()
        {
            while (es.isAlive)
            {
                if (NavMesh.SamplePosition(es.transform.position, out NavMeshHit nmHit, 0.1f, NavMesh.AllAreas))
                {
                    var ray = new Ray(nmHit.position, Vector3.down);
                    if (Physics.Raycast(ray, out RaycastHit raycastHit))
                    {
                        float distToHitPoint = ray.origin.y - raycastHit.point.y;
                        if (distToHitPoint < es.maxGroundNMdist)
                        {
                            navMeshAgent.baseOffset = baseOffset - distToHitPoint;
                        }
                    }
                }
                yield return new WaitForSeconds(GROUDCHECK_FREQUENCY);  
            }
        }

        public void ReInit()
        {
            // Falls back to the player's transform when no attack target was assigned.
            if (attackTargetTransform == null)
            {
                attackTargetTransform = CSingleton<CGameController>.Instance.playerController.transform;
            }
            target = attackTargetTransform;
            syncMovement = true;
        }

        public bool IsAssigned()
        {
            // True only when all six references are set.
            return es != null && ac != null && navMeshAgent != null && transform != null && attackTargetTransform != null && target != null;
        }

        public void ChangeTarget(Transform pTarget, CWalkPoint pWalkPoint = null, float pTargetOffset = 5f)
        {
            if (es.debugActions)
            {
                Debug.Log("target: " + pTarget.gameObject.name + ", pTargetOffset = " + pTargetOffset);
            }

            currentWalkPoint = pWalkPoint;
            target = pTarget;

            // The offset is the requested offset minus 1 (offsets under 1 are used as they are),
            // capped at attackRange. For example, attackRange 3 with offset 5 gives min(3, 4) = 3,
            // and offset 0.5 gives 0.5.
            float pointOffset = Mathf.Min(es.attackRange, pTargetOffset < 1f ? pTargetOffset : pTargetOffset - 1);
            if (es.debugActions)
            {
                Debug.Log("pointOffset: " + pointOffset);
            }
            // Offset in world +z, with random x jitter; see GetPointInfrontOf.
            Vector3 point = GetPointInfrontOf(pTarget.position, pointOffset);

            ChangeNMDestination(point);

            // Sends the agent's current destination. If ChangeNMDestination could not apply the
            // new point, this is the previous destination.
            es.rpcMaster.SendChangeTarget(navMeshAgent.destination, pWalkPoint != null, reachMovePointOffset);

            if (es.PhotonView && es.PhotonView.viewID == 0 && es.PhotonView.didAwake)
            {
                Debug.LogError(es + " viewId = 0");
            }
        }

        public void ChangeNMDestination(Vector3 pDestination)
        {
            // Snaps the requested point to the nearest navmesh position within attackRange - 0.1.
            // If nothing is found, the point is kept unchanged.
            if (NavMesh.SamplePosition(pDestination, out var hit, es.attackRange - SYNC_POS_EXACT_TOLERANCE, NavMesh.AllAreas))
            {
                if (Vector3.Distance(hit.position, pDestination) < es.attackRange)
                {
                    pDestination = hit.position;
                }
                else if (NavMesh.SamplePosition(target.position, out hit, es.attackRange - SYNC_POS_EXACT_TOLERANCE, NavMesh.AllAreas))
                {
                    pDestination = hit.position;
                }
            }

            float dist = Vector3.Distance(pDestination, target.position);
            // The arrival radius is the point's distance to the target plus 0.1 (exact) or 1. For
            // example, a point 2.5 from the target that is not exact gives 3.5, which
            // HasReachedMovePoint then uses. This is updated even if the agent cannot take the
            // destination below.
            reachMovePointOffset = dist + (es.reachMovePointExactly ? SYNC_POS_EXACT_TOLERANCE : 1);
            // The destination and currentNMDestination change only while the agent is enabled and
            // on the navmesh.
            if (navMeshAgent && navMeshAgent.enabled)
            {
                if (navMeshAgent.isOnNavMesh)
                {
                    navMeshAgent.destination = pDestination;
                    currentNMDestination = pDestination;
                }
                else
                {
                    Debug.LogError(es + ": ChangeTarget-ERROR - not on navmesh! Day = " + CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapDay());
                }
            }
        }

        public void GhostChangeTarget(Vector3 pNavmeshDestination, bool pIsWalkPoint, float pTargetOffset = 5)
        {
            // Stored even when the agent is disabled, so RefreshNavmeshAgent applies it once a
            // running tween finishes.
            currentNMDestination = pNavmeshDestination;
            if (navMeshAgent.enabled)
            {
                navMeshAgent.destination = currentNMDestination;
            }
            reachMovePointOffset = pTargetOffset;

            SetMove(1, 0.5f);
        }

        public void GhostSyncPosition(Vector3 pMasterEnemyPosition, bool pExact = false)
        {
            if (!syncMovement)
            {
                return;
            }

            lastMasterEnemyPosition = pMasterEnemyPosition;
            float dist = Vector3.Distance(transform.position, pMasterEnemyPosition);
            // For example, a 0.3 gap is ignored unless pExact, and then it is tweened over 0.3 s.
            // A 2.0 gap is tweened over the 0.9 s cap. The tween time in seconds equals the
            // distance until the cap.
            if (dist > SYNC_POS_TOLERANCE || (pExact && dist > SYNC_POS_EXACT_TOLERANCE))
            {
                LTMoveTo(pMasterEnemyPosition, Math.Min(dist, MAX_SYNC_POS_TIME));
            }
        }

        /// <summary>
        /// Vypne navmesh agent, přesune enemáka, a po dokončení znovu zapne agenta.
        /// </summary>
        public void LTMoveTo(Vector3 pPosition, float pTime)
        {
            // The agent is disabled during the tween so it does not move the object at the same
            // time. The stopped state can only be read while it is on the navmesh.
            if (navMeshAgent != null)
            {
                if (navMeshAgent.isOnNavMesh)
                {
                    wasNMagentStopped = navMeshAgent.isStopped;
                }
                navMeshAgent.enabled = false;
                LeanTween.move(es.gameObject, pPosition, pTime).setOnComplete(RefreshNavmeshAgent);
            }
        }

        public void GhostSyncRotation(float pMasterEnemyRotationY, bool pExact = false)
        {
            if (!syncMovement)
            {
                return;
            }

            lastMasterEnemyRotationY = pMasterEnemyRotationY;
            // Raw euler angles are subtracted with no wrap-around. Current 350 against 5 gives
            // 345, which becomes a 0.9 s tween. A 20 degree gap takes 0.2 s.
            float dist = Mathf.Abs(transform.localRotation.eulerAngles.y - pMasterEnemyRotationY);
            if (dist > SYNC_ROT_TOLERANCE || (pExact && dist > SYNC_ROT_EXACT_TOLERANCE))
            {
                LeanTween.rotateLocal(es.gameObject, new Vector3(0, pMasterEnemyRotationY, 0), Math.Min(dist / 100f, MAX_SYNC_ROT_TIME));
            }
        }

        /// <summary>
        /// Tween completion callback. It re-enables the agent and reapplies the stored destination
        /// and stopped state, but only if it landed on the navmesh.
        /// </summary>
        private void RefreshNavmeshAgent()
        {
            if (navMeshAgent != null)
            {
                navMeshAgent.enabled = true;
                if (navMeshAgent.isOnNavMesh)
                {
                    navMeshAgent.destination = currentNMDestination;
                    navMeshAgent.isStopped = wasNMagentStopped;
                }
            }
        }

        /// <summary>
        /// Walks pDistanceFromStart units from pStart toward pEnd. If both points are equal, the
        /// normalized direction is zero and pStart is returned.
        /// </summary>
        public Vector3 GetPointOnLine(Vector3 pStart, Vector3 pEnd, float pDistanceFromStart)
        {
            Vector3 direction = pEnd - pStart;

            return pStart + (direction.normalized * pDistanceFromStart);
        }

        /// <summary>
        /// Uses world axes, not the target's facing. With centre (0,0,0) and distance 3, x falls in
        /// [-1.5, 1.5] and z is 1.5.
        /// </summary>
        private Vector3 GetPointInfrontOf(Vector3 pCenter, float pDistance)
        {
            float xRandomNess = 0.5f;
            float xPos = pCenter.x + (UnityEngine.Random.Range(-xRandomNess, xRandomNess) * pDistance);

            float zNessLineOffset = 0.5f;
            float zPos = pCenter.z + (pDistance * zNessLineOffset);

            return new Vector3(xPos, pCenter.y, zPos);
        }

        /// <summary>
        /// pAngle is in radians, as Mathf.Cos/Sin expect. The result's y is always 0.
        /// </summary>
        private Vector3 GetPointOnCircle(Vector3 pCenter, float pRadius, float pAngle)
        {
            float xPos = pCenter.x + pRadius * Mathf.Cos(pAngle);
            float zPos = pCenter.z + pRadius * Mathf.Sin(pAngle);

            return new Vector3(xPos, 0, zPos);
        }

        public void ChangeState(bool pUp, float pTime = 0.5f)
        {
            // Does nothing if the enemy is already in that stance, or if it is dead and has a
            // ragdoll.
            if (es.isStanding == pUp || (!es.isAlive && es.damageHandler.hasRagdoll))
            {
                return;
            }

            es.isChangingState = true;
            es.isStanding = pUp;
            string animationName = pUp ? "Getup" : "Fall";

            // Standing uses walkSpeed and crawling uses crawlSpeed; this also changes the blocked
            // threshold.
            SetMovementSpeed(pUp ? walkSpeed : crawlSpeed);

            ac.SetAnimatorBool(animationName, true);
            // The State float goes to 1 for standing and 0 for crawling.
            ac.SetAnimatorFloat("State", pUp ? 1 : 0, pTime);
            ac.SetAnimatorBool(animationName, false, 0.1f);

            float time = pUp ? 0.8f : 0.3f;
            // isChangingState blocks MoveToPlayer from starting movement. It is cleared after 0.8
            // s when getting up and 0.3 s when falling.
            es.Timer(() =>
            {
                es.isChangingState = false;
            }, time);
        }

        public void TurnToAttacktarget(float pTime = 1)
        {
            Vector2 srcPos = new Vector2(transform.position.x, transform.position.z);
            Vector2 targetPos = new Vector2(attackTargetTransform.position.x, attackTargetTransform.position.z);

            // Unsigned angle (0 to 180) between the ground-plane direction to the target and world
            // +z.
            float angle = Vector2.Angle(targetPos - srcPos, Vector2.up);

            bool playerIsRight = targetPos.x > srcPos.x;
            int angleMultiplier = playerIsRight ? 1 : -1;

            // Sign comes from which side of the enemy the target is on. A target straight along +x
            // gives 90 + rotationOffset. Along -x it gives -(90 - rotationOffset).
            float targetRotationY = (angle + (es.rotationOffset * angleMultiplier)) * angleMultiplier;

            float currentRotationY = transform.localRotation.eulerAngles.y;
            // Maps 0..360 into -180..180 so it can be compared with the signed target angle.
            if (currentRotationY > 180)
            {
                currentRotationY = -360 + currentRotationY;
            }

            if (Math.Abs(currentRotationY - targetRotationY) < 5)
            {
                return;
            }

            LeanTween.rotateY(es.gameObject, targetRotationY, pTime);
        }

        public void MoveToPlayer()
        {
            // Starts moving once activityStart is set and has passed. Before activityStart, a
            // moving enemy is stopped instead.
            if (!es.isChangingState && !isMoving && es.activityStart > 0 && Time.time > es.activityStart)
            {
                SetMove(1, 0.5f);
            }
            else if (Time.time < es.activityStart && isMoving)
            {
                SetMove(0, 0.5f);
            }
            else if (isMoving && isBlocked)
            {
                SetMove(1, 0.5f); // při cestě opačným směrem (rozbíhání) se při nemoc. změně stavu občas enemák zablokuje - tohle to má srovnat.
            }
        } 

        public void SetMove(float pValue, float pTime = 0.5f, bool pIsGhost = false)
        {
            // No-op when the requested state already matches isMoving, or when the enemy is
            // inactive, dead or static.
            if (!es.gameObject.activeSelf || !es.isAlive || isMoving == pValue > 0 || es.isStatic)
            {
                return;
            }
            
            // Pokud se nemoc. posune často posune cíl a zároveň enemák dostane dmg a jede dolů ve spawner, může skončit mimo mapu a nemoci pak lítají všude. Takto se srovnávají jsou náchylné na navmesh lince.
            if (!navMeshAgent.isOnNavMesh)
            {
                if (CSingleton<CZombieKiller>.Instance.photonController.IsMaster)
                {
                    Debug.LogError(es + ": SetMove-ERROR - not on navmesh! Day = " + CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapDay());
                }
                else
                {
                    GhostSyncPosition(lastMasterEnemyPosition, true);
                }
                es.Timer(() => SetMove(pValue, pTime, pIsGhost), 0.5f);
                return;
            }

            // Sent before the activityStart and lockPosition checks, so the request goes out even
            // when it is zeroed or dropped locally below.
            es.rpcMaster.SendSetMove(pValue, pTime);
            if (es.PhotonView && es.PhotonView.viewID == 0)
            {
                Debug.LogError(es + " viewId = 0");
            }

            if (!pIsGhost && Time.time < es.activityStart)
            {
                pValue = 0; // přeruší cestu do poloh spawnu, které se spawnují v buildingu, který se ještě nedrawnul.
            }

            // lockPosition prevents starting but still lets the enemy stop.
            if (es.lockPosition && pValue > 0)
            {
                return;
            }

            isMoving = pValue > 0;

            if (!navMeshAgent.enabled)
            {
                Debug.Log("ERROR - navmesh not enabled");
                navMeshAgent.enabled = true;
            }
            // Changes the agent only when its stopped flag disagrees with the new isMoving.
            if (isMoving == navMeshAgent.isStopped)
            {
                navMeshAgent.isStopped = !isMoving;
                wasNMagentStopped = navMeshAgent.isStopped;
                navMeshAgent.acceleration = isMoving ? NAVMESH_ACCELERATION_SPEED : NAVMESH_DECELERATION_SPEED;
            }

            // While blocked, isMoving stays as set, but OnMove and the animator layer get 0.
            if (isBlocked)
            {
                pValue = 0;
            }

            es.OnMove(pValue);
            ac.SetAnimatorLayer(2, pValue, pTime);
        }

        /// <summary>
        /// Turn on blocked check in CEnemyManager.CheckIfBlocked
        /// </summary>
        public IEnumerator CheckIfBlocked()
        {
            // Checks once per second and never ends by itself; whoever starts it must stop it.
            while (true)
            {
                CalculateBlockedStatus();
                int checkFrequency = 1; 
                yield return new WaitForSeconds(checkFrequency);
            }
        }

        public float GetDistanceToAttackTarget(bool pUse3DDistance = false, bool pUseCityBlockDistance = false)
        {
            // The target's height is always taken as 0. With pUse3DDistance, only the enemy's own
            // height counts.
            Vector3 srcPos = new Vector3(transform.position.x, pUse3DDistance ? transform.position.y : 0, transform.position.z);
            Vector3 targetPos = new Vector3(attackTargetTransform.position.x, 0, attackTargetTransform.position.z);

            if (pUseCityBlockDistance)
            {
                float xDist = Math.Abs(srcPos.x - targetPos.x);
                // For the city-block sum, height counts only above enemyConfig.baseOffset. For
                // example, dx 3, dz 4, y 1.5 and baseOffset 0.5 give 3 + 1 + 4 = 8.
                float yDist = Mathf.Max(0, transform.position.y - es.enemyConfig.baseOffset);
                float zDist = Math.Abs(srcPos.z - targetPos.z);
                return xDist + yDist + zDist;
            }
            else
            {
                return Vector3.Distance(srcPos, targetPos);
            }
        }

        /// <summary>
        /// Ground-plane distance, by default to the navmesh destination rather than to the target.
        /// </summary>
        public float GetDistanceToCurrentTarget(bool pUseNavmeshTarget = true)
        {
            Vector2 srcPos = new Vector2(transform.position.x, transform.position.z);
            Vector2 targetPos = new Vector2(target.position.x, target.position.z);
            if (pUseNavmeshTarget)
            {
                targetPos = new Vector2(currentNMDestination.x, currentNMDestination.z);
            }
            float distance = Vector2.Distance(srcPos, targetPos);
            return distance;
        }

        public bool IsInAttackRange()
        {
            float dist = GetDistanceToAttackTarget();
            bool result = dist < es.attackRange;
            float unpreparedDist = 1;
            // Leaves the prepared-attack state only more than 1 unit beyond range. With
            // attackRange 3, a distance of 3.5 keeps it and 4.2 clears it, so small jitter at the
            // edge does not toggle it.
            if (!result && es.isPreparedForAttack && dist > es.attackRange + unpreparedDist && !es.isAttacking)
            {
                ac.SetAnimatorLayer(3, 0);
                es.isPreparedForAttack = false;
            }

            return result;
        }

        public bool IsCloseToAttackRange()
        {
            // Full 3D distance, counted within attackRange + 1.
            float distance = Vector3.Distance(transform.position, attackTargetTransform.position);
            float offset = 1;
            bool result = distance < es.attackRange + offset;
            return result;
        }

        public bool HasReachedMovePoint()
        {
            // While the target is the attack target itself, there is no move point to reach.
            if (target.position == attackTargetTransform.position)
            {
                return false;
            }

            float offset = reachMovePointOffset;
            // Compares the distance to the navmesh destination with the radius set by
            // ChangeNMDestination or GhostChangeTarget. HasReachedTargetAction runs on every call
            // that returns true.
            bool result = GetDistanceToCurrentTarget() < offset; 
            if (result)
            {
                es.HasReachedTargetAction();
            }

            return result;
        }

        public bool IsEnemyInMyWay()
        {
            Vector3 direction = attackTargetTransform.position - es.pelvis.transform.position;
            // The ray starts 0.5 ahead of the pelvis, reaches attackRange, and reports true only
            // if its first hit is on layer 10.
            Vector3 origin = es.pelvis.transform.position + direction.normalized * 0.5f;
            Ray ray = new Ray(origin, direction);

            return Physics.Raycast(ray, out RaycastHit hit, es.attackRange) && hit.transform.gameObject.layer == 10;
        }

        public bool IsTooClose()
        {
            float dist = Vector3.Distance(transform.position, attackTargetTransform.position);
            var offset = 0.2f;
            // With attackRange 8 the threshold is min(8, 5) - 0.2 = 4.8. With attackRange 3 it is
            // 2.8.
            var finalDist = Mathf.Min(es.attackRange, STANDART_ATTACK_RANGE);
            var result = dist < finalDist - offset;
            return result;
        }

        #region Set/Get Methods

        private void CalculateBlockedStatus()
        {
            // At movingSpeed 2, moving less than 0.1 between checks counts as blocked.
            float directDist = movingSpeed / 20f;
            isBlocked = Vector3.Distance(transform.position, lastPosition) < directDist;

            if (isBlocked)
            {
                if (isMoving)
                {
                    SetMove(0, 0.5f);
                }
            }
            else if (isMoving && ac.GetAnimatorLayerWeight(2) < 0.3f)
            {
                es.OnMove(1);
                ac.SetAnimatorLayer(2, 1, 0.5f);
            }

            lastPosition = isMoving ? transform.position : Vector3.one * 1000;
        }

        /// <summary>
        /// Zde se mění speed pro NavMeshAgenta.
        /// </summary>
        private void SetMovementSpeed(float pSpeed)
        {
            // Keeps the three speed values equal.
            currentMovingSpeed = pSpeed;
            movingSpeed = pSpeed;
            navMeshAgent.speed = pSpeed;
        }

        #endregion

        /// <summary>
        /// Lists the referenced objects, one per line, for log output.
        /// </summary>
        public override string ToString()
        {
            string result = string.Empty;

            result += es + "\n";
            result += ac + "\n";
            result += navMeshAgent + "\n";
            result += transform + "\n";
            result += attackTargetTransform + "\n";
            result += target + "\n";

            return result;
        }
    }
}
