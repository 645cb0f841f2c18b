/*
 * Tracks an enemy's total health, passes damage to up to twelve optional body-part handlers and
 * turns hits into physics pushes on the main rigidbody or on the ragdoll parts. Init must run
 * after Awake: Awake collects the part handlers and a blood position, and Init reads the enemy
 * config and sets the health values from it. The damage entry points lower currentHealth, refresh
 * the health bar, and call Die once health drops to zero or below, which switches the ragdoll to
 * physics. PushBody, EndPush and ResetForces share lastDamageTime and estimatedEndPushTime so that
 * overlapping hits are damped and stop smoothly. FadeOut sinks the body and then hands it back to
 * the enemy pool.
 */
using System.Collections.Generic;
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    /// <summary>
    ///     Class that recieves DMG from weapons and pushes enemies far (ImpactRagdoll)
    ///     Script on the parent (usually 2 below root. e.g. EnemyRun -> Hips_Target -> HipsEdit)
    /// </summary>
    public class CMainDamageHandler : CExtendedMonoBehaviour
    {
        /// <summary>
        ///     Maximální životy
        /// </summary>
        [SerializeField]
        [Tooltip("Maximální životy")]
        private int maxHealth;

        /// <summary>
        /// Serialized, but InitHealth overwrites it with maxHealth on every Init, and it can go
        /// below zero because damage is subtracted without a floor.
        /// </summary>
        [SerializeField] private int currentHealth;
        /// <summary>
        /// Decides whether a killing hit throws the ragdoll parts (PushRagDoll) or only freezes the
        /// main rigidbody, and whether Die switches the parts to physics.
        /// </summary>
        [SerializeField] public bool hasRagdoll;
        [System.NonSerialized] public CEnemyBase enemyScript;

        /// <summary>
        /// Overwritten in Awake by the Rigidbody on this same GameObject, so an Inspector value
        /// does not survive.
        /// </summary>
        [SerializeField] public Rigidbody rigidBody;

        ///<summary>
        ///     Všechny prvky použité v Ragdoll, co na sobě mají RigidBody.
        ///     Při přechodu mezi Animator a Ragdoll je třeba vyp/zap isKinematoc a useGravity.
        /// </summary>
        [SerializeField]
        [Tooltip(
            "Všechny prvky použité v Ragdoll, co na sobě mají RigidBody. Při přechodu mezi Animator a Ragdoll je třeba vyp/zap isKinematoc a useGravity.")]
        private List<Rigidbody> rigidComponents = new List<Rigidbody>();

        /// <summary>
        /// Filled on the first ResetRigidComponents call and read back by index later, so it must
        /// stay in step with rigidComponents.
        /// </summary>
        private readonly List<Quaternion> rigidComponentsOrigRotation = new List<Quaternion>();
        private readonly List<Vector3> rigidComponentsOrigPosition = new List<Vector3>();

        [SerializeField] public CPartialDamageHandler pdh_Head;

        /// <summary>
        ///     Např. BossDoubleDoctor má 2 hlavy.
        /// </summary>
        [Tooltip("Např. BossDoubleDoctor má 2 hlavy.")] [SerializeField]
        public CPartialDamageHandler pdh_Head2;

        [SerializeField] public CPartialDamageHandler pdh_Body;

        /// <summary>
        ///     Např. boss butcher má 2 těla.
        /// </summary>
        [Tooltip("Např. boss butcher má 2 těla.")] [SerializeField]
        public CPartialDamageHandler pdh_Body2;

        [SerializeField] private CPartialDamageHandler pdh_L_Arm;
        [SerializeField] private CPartialDamageHandler pdh_L_Hand;
        [SerializeField] private CPartialDamageHandler pdh_L_Thight;
        [SerializeField] private CPartialDamageHandler pdh_L_Leg;
        [SerializeField] private CPartialDamageHandler pdh_R_Arm;
        [SerializeField] private CPartialDamageHandler pdh_R_Hand;
        [SerializeField] private CPartialDamageHandler pdh_R_Thight;
        [SerializeField] private CPartialDamageHandler pdh_R_Leg;

        /// <summary>
        ///     Nepovinné. Healthbar nad enemákem.
        /// </summary>
        [Tooltip("Nepovinné. Healthbar nad enemákem.")] [SerializeField]
        public CHealthBar healthBar;

        /// <summary>
        ///     U bosse povinné. Pozice, ze které bude stříkat extra krev po smrti. Pokud nebude specifikována,
        ///     použije se tělo nebo hlava.
        /// </summary>
        [Tooltip(
            "U bosse povinné. Pozice, ze které bude stříkat extra krev po smrti. Pokud nebude specifikována, použije se tělo nebo hlava.")]
        [SerializeField]
        private Transform deathBloodPosition;

        /// <summary>
        /// Filled in Awake with all twelve slots, including unassigned ones, so every loop over it
        /// must skip nulls.
        /// </summary>
        private readonly List<CPartialDamageHandler> partialhandlers = new List<CPartialDamageHandler>();
        private Vector3 forceStack = Vector3.zero;
        private bool hasHealthBar;
        /// <summary>
        /// Time.time of the last PushBody call; with a single frame Time.time is constant, so
        /// equality means "same frame as the previous hit".
        /// </summary>
        private float lastDamageTime;

        /// <summary>
        /// Scales the extra lifted force on a killing hit: the added part equals the force
        /// magnitude times this value.
        /// </summary>
        [SerializeField] public float LASTHIT_FORCE = 2.0f;

        /// <summary> Torque multiplier used to spin the enemy on the last hit. </summary>
        private const int SPIN_CONST = 10;        
        /// <summary> Duration of the fade out. </summary>
        public const float FADE_DURATION = 2.0f;
        /// <summary> For how long should enemy stay on ground before going back to the enemyPool (including FADE_DURATION). </summary>
        private const int RETURN_TO_POOL_DELAY = 3;
        /// <summary> How far into ground should enemy go when fading. </summary>
        public const float FADE_Y_NEGATIVE_MOVE = 2.0f;

        /// <summary>
        /// Base divisor for damped follow-up pushes; because the time factor is clamped to at least
        /// 1, a damped push is always divided by at least 2.
        /// </summary>
        private const int PUSH_FORCE_REDUCTION = 2;

        //in seconds
        private float estimatedEndPushTime;

        public int MaxHealth()
        {
            return maxHealth;
        }

        public int CurrentHealth()
        {
            return currentHealth;
        }

        private void Awake()
        {
            // Both components are taken from this GameObject, so this script must sit next to the
            // enemy script and its Rigidbody.
            enemyScript = GetComponent<CEnemyBase>();
            rigidBody = GetComponent<Rigidbody>();

            CAssert.IsAssigned(rigidBody);
            CAssert.IsAssigned(enemyScript);

            // Falls back to the body handler's transform and, if no body is assigned, to the
            // head's, so blood effects always have a position.
            if (deathBloodPosition == null)
            {
                deathBloodPosition = pdh_Body ? pdh_Body.transform : pdh_Head.transform;
            }

            CAssert.IsAssigned(deathBloodPosition);

            // Slot order here is only used for Init and OnReturnToPool; DamageAllBodyParts and
            // InitHealth list the fields on their own.
            partialhandlers.Add(pdh_Head);
            partialhandlers.Add(pdh_Head2);
            partialhandlers.Add(pdh_Body);
            partialhandlers.Add(pdh_Body2);
            partialhandlers.Add(pdh_L_Arm);
            partialhandlers.Add(pdh_L_Hand);
            partialhandlers.Add(pdh_L_Leg);
            partialhandlers.Add(pdh_L_Thight);
            partialhandlers.Add(pdh_R_Arm);
            partialhandlers.Add(pdh_R_Hand);
            partialhandlers.Add(pdh_R_Leg);
            partialhandlers.Add(pdh_R_Thight);
        }

        /// <summary>
        /// Puts the ragdoll parts back under animation (kinematic, no gravity), freezes the main
        /// body, then loads health from the config and only after that initializes the part
        /// handlers.
        /// </summary>
        public void Init()
        {
            SetRigidBodyState(true);
            ResetForces();

            if (healthBar != null)
            {
                // Cached so later calls can test a bool instead of comparing the Unity object to
                // null.
                hasHealthBar = true;
                healthBar.Init(enemyScript.isBoss);
            }

            InitHealth(enemyScript.GetEnemyConfig());
            InitParts();
        }

        /// <summary>
        ///     Pushes character in the direction derived
        ///     from the collision of the bullet with enemy.
        /// </summary>
        /// <param name="pForce">Vector with the correct direction and force with which to push.</param>
        public void PushBody(Vector3 pForce, bool pLastHit = false)
        {
            // Pushes the enemy by pForce with ForceMode.Acceleration, so mass is ignored. Each
            // push gets a duration of magnitude / 100 seconds, capped at FADE_DURATION; for
            // example, magnitude 150 gives 1.5 s and magnitude 300 gives 2 s.
            if (debugHit)
            {
                Debug.Log("------------------------------------");
                Debug.Log("PUSH " + pForce.magnitude + " | " + Time.time + " " + pLastHit);
            }


            // Static enemies ignore every push, including killing ones.
            if (enemyScript.isStatic)
            {
                return;
            }

            // Alive enemies and killing hits unfreeze the main body so forces act on it. For a
            // dead enemy hit again, the kinematic state is left as it is.
            if (enemyScript.isAlive || pLastHit)
            {
                // Without a ragdoll, a killing hit only freezes the body and applies no force.
                if (pLastHit && !hasRagdoll)
                {
                    rigidBody.isKinematic = true;
                    return;
                }

                rigidBody.isKinematic = false;
            }

            //remove downwards component from force
            if (pForce.y < 0.0f)
            {
                // Keeps hits from driving the body into the ground; only horizontal and upward
                // parts remain.
                pForce.y = 0.0f;
            }

            var duration = Mathf.Min(FADE_DURATION, pForce.magnitude / 100.0f);

            //spawn damage for more than `duration` after previous hit
            if (Time.time + duration > estimatedEndPushTime)
            {
                estimatedEndPushTime = Time.time + duration;
            }
            else
            {
                //In case of corpse also reduce when taking at start of ragdoll movement
                if (!enemyScript.isAlive && Time.time == lastDamageTime)
                {
                    var denom = Mathf.Max(lastDamageTime + duration - Time.time, 1.0f) * PUSH_FORCE_REDUCTION;
                    //reduce force based on duration of ragdoll
                    pForce /= denom;
                }
                //reduce force based on time to end from last damage
                else if (Time.time < lastDamageTime + duration && Time.time != lastDamageTime)
                {
                    var denom = Mathf.Max(lastDamageTime + duration - Time.time, 1.0f) * PUSH_FORCE_REDUCTION;
                    pForce /= denom;
                }
            }

            if (pLastHit)
            {
                //MAKE FLY STRONGER:
                //1. TOWARDS THE LEG'S INCLINATION
                //2. TOWARDS UP
                //3. MULTIPLY BY FORCE
                var up = Vector3.up;
                // Tilts the force toward straight up. For pForce (10,0,0): diag is (0.5,1,0) and
                // normalizes to about (0.447,0.894,0). Adding 0.447·10·2 and 0.894·10·2 gives a
                // final force of about (18.9,17.9,0).
                var diag = (2.0f * up + pForce.normalized) / 2.0f;
                var liftedForce = diag.normalized;
                pForce += liftedForce * pForce.magnitude * LASTHIT_FORCE;

                if (!hasRagdoll)
                {
                    rigidBody.AddTorque(Vector3.left * SPIN_CONST);
                }
                else
                {
                    // The ragdoll parts get the reduced share of the lifted force here, and the
                    // main rigidbody still receives the full force below.
                    PushRagDoll(pForce);
                }
                
                // Freezes the main body again after the push duration, so the thrown body stops
                // being driven by the main rigidbody.
                this.Timer(() => { rigidBody.isKinematic = true; }, duration);
            }

            // Updated before the ragdoll and force branches, so the next hit measures its damping
            // from this call.
            lastDamageTime = Time.time;

            if (!enemyScript.isAlive && !pLastHit)
            {
                if(debugHit){
                    Debug.Log("PushRagDoll " + pForce.magnitude);
                }


                // Corpses hit by a non-killing push get the full, unreduced force on each ragdoll
                // part and return early, so no EndPush is scheduled for them.
                PushRagDoll(pForce, false);
                return;
            }
            else
            {
                rigidBody.AddForce(pForce, ForceMode.Acceleration);
                if (debugHit)
                {
                    Debug.DrawRay(transform.position, pForce,Color.yellow,1.0f);
                }
            }

            if (!pLastHit)
            {
                // Only non-killing pushes schedule EndPush; killing hits are stopped by the
                // kinematic timer above.
                this.Timer(() => { EndPush(duration); }, duration);
            }
        }

        /// <summary>
        /// <para>used for softly stop enemy after hit, not to be jerked back to original position.</para>
        /// <para>if the push is about to end, reset forces</para>
        /// </summary>
        /// <param name="pDuration"> estimated time in seconds </param>
        private void EndPush(float pDuration)
        {
            // While the last hit still has more than 0.1 s to run, the check is retried after half
            // the remaining duration. Example: a hit at t=10 lasting 1.6 s is followed by another
            // at t=11. The first EndPush at 11.6 sees 11.7 < 12.6, retries at 12.4, and then
            // returns because 12.4 < estimatedEndPushTime 12.6.
            if (Time.time + 0.1f < lastDamageTime + pDuration)
            {
                this.Timer(() => { EndPush(pDuration / 2.0f); }, pDuration / 2.0f);
            }
            else
            {
                // A later hit has extended the window, so that hit's own EndPush is left to reset
                // the forces.
                if(Time.time < estimatedEndPushTime)
                {
                    return;
                }
                // Freezes the main body, which stops the remaining push motion.
                ResetForces();
            }
        }

        /// <summary>
        ///     Deals damage only to the body part
        /// </summary>
        public void RecieveDamage(EBodyPart pBodyPart, int pDamage, bool pCanDamageEnemy = true)
        {
            // With pCanDamageEnemy false, no health is taken and only the hit notification at the
            // end is sent.
            if (pCanDamageEnemy)
            {
                currentHealth -= pDamage;

                CheckDamage(pDamage);

                // Death needs positive damage here, so a zero hit on an enemy already at or below
                // zero health does not kill it. A lethal hit returns before
                // enemyScript.RecieveHit.
                if (currentHealth <= 0 && pDamage > 0 && !CScriptableSingleton<CConfigDebug>.Instance.dontKillEnemy)
                {
                    Die();
                    return;
                }
                else
                {
                    if (pDamage > 0)
                    {
                        UpdateHealthBar();
                    }
                }
            }

            enemyScript.RecieveHit(pBodyPart, pDamage);
        }

        /// <summary>
        /// Unlike the body-part overload, this one kills even on zero damage once health is at or
        /// below zero. It forwards pPlayerName to Die and never notifies enemyScript of a hit.
        /// </summary>
        public void RecieveDamage(int pDamage, string pPlayerName = "")
        {
            currentHealth -= pDamage;
            CheckDamage(pDamage);

            if (currentHealth <= 0 && !CScriptableSingleton<CConfigDebug>.Instance.dontKillEnemy)
            {
                Die(pPlayerName);
            }
            else
            {
                if (pDamage > 0)
                {
                    UpdateHealthBar();
                }
            }
        }

        /// <summary>
        /// Damage from an explosion or thrown object. It plays a sound and blood, computes a push
        /// opposite to the hit direction, applies health by game mode, then damages all parts and
        /// pushes according to whether the enemy is dead.
        /// </summary>
        public void ReceiveDamageFromHittableObject(int pDamage, int pNumberOfHitEnemies, Vector3 pNormalizedDirectionalVectorHit = new Vector3(), float pHitForce = default(float), bool pDamageFromBarrel = false, bool pCanDamage = true, bool pPlayerIsLocal = true)
        {
            CZombieKiller.Instance.soundManager.PlayEnemyAttackSound3D(EGameEnemyAttackSounds.BloodSplash,enemyScript.audioHandle);
            PlayExplosionBloodEffect(pNumberOfHitEnemies);
            //Barels have different damage force.
            Vector3 force;

            if (pDamageFromBarrel)
            {
                // Barrel force is reduced by the enemy's resistance and floored at zero. Example:
                // a hit force of 30 with resistance 10 gives 20, and with resistance 40 it gives
                // 0, so the push vanishes.
                var newForce = (pHitForce - enemyScript.barrelForceResistance);
                
                if(newForce <= 0.0f){
                    newForce = 0.0f;
                }

                force = -pNormalizedDirectionalVectorHit * newForce;
            }
            else
            {
                //Bullets have constant forces.
                force = - pNormalizedDirectionalVectorHit * pHitForce;
            }

            // In multiplayer only the local player's hit changes health, and only on the master.
            // The hit is then sent to the other clients by RPC with the damage, the enemy's view
            // id and the local player's nickname.
            if (CZombieKiller.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
            {
                if (pPlayerIsLocal)
                {
                    if (CZombieKiller.Instance.photonController.IsMaster)
                    {
                        currentHealth -= pDamage;
                        CheckDamage(pDamage);
                        
                    }
                    CGameController.Instance.playerObject.PlayerPhotonView.RPC(nameof(CPlayerPhotonRPC.GhostExplosionDamage), PhotonTargets.Others, pDamage, enemyScript.PhotonView.viewID, PhotonNetwork.player.NickName);
                }
            }
            else
            {
                currentHealth -= pDamage;
                CheckDamage(pDamage);
            }

            // Hit statistics count only in single player and never for barrels.
            if (enemyScript.recieveReward && CZombieKiller.Instance.gameModeType != EGameModeType.MultiplayerGameMode && !pDamageFromBarrel)
            {
                CGameController.Instance.hud.evaluationController.AddHitsStat();
            }

            // Any nonzero damage becomes 99999 per part, so on death every body part receives
            // overwhelming damage, while zero damage stays zero.
            var pDamageInFloat = pDamage == 0 ? 0 : 99999;

            //updatehealth is done here for Headshot, Damage(for other body parts called inside DamageAllBody parts)
            if (CZombieKiller.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
            {
                if (pPlayerIsLocal)
                {
                    // A non-master has not subtracted the damage locally, so it tests the
                    // predicted health currentHealth - pDamage instead.
                    if ((CZombieKiller.Instance.photonController.IsMaster ? currentHealth : currentHealth - pDamage) <= 0)
                    {
                        DamageAllBodyParts(pDamageInFloat, false, pHitForce, pNormalizedDirectionalVectorHit, pCanDamage);

                        PushBody(force, true);
                        
                    }
                    else
                    {
                        PushBody(force, true);
                    }
                }
                else
                {
                    // Remote hits, delivered through the RPC path, damage the parts with zero hit
                    // force and apply no push.
                    DamageAllBodyParts(pDamageInFloat, false, 0.0f,pNormalizedDirectionalVectorHit, pCanDamage,false);
                }
            }
            else
            {
                //when zombie is rolling (z animation reset), rigidbody is calling a barrel again and whole ragdoll is going bezserk
                if (currentHealth <= 0 && !CScriptableSingleton<CConfigDebug>.Instance.dontKillEnemy)
                {
                    DamageAllBodyParts(pDamageInFloat, false, pHitForce, pNormalizedDirectionalVectorHit, pCanDamage,pPlayerIsLocal);
                    PushBody(force, true);

                }
                else
                {
                    PushBody(force);
                    UpdateHealthBar();
                }
            }

            // Die runs after the parts and push have been handled, and is skipped when pCanDamage
            // is false.
            if (currentHealth <= 0)
            {
                if (!CScriptableSingleton<CConfigDebug>.Instance.dontKillEnemy && pCanDamage)
                {
                    Die();
                }
            }
        }

        public void InitParts()
        {
            foreach (var partialhandler in partialhandlers)
            {
                if (partialhandler != null)
                {
                    partialhandler.Init();
                }
            }
        }

        /// <summary>
        /// Forwards the pool return to each assigned part handler.
        /// </summary>
        public void OnReturnToPool()
        {
            foreach (var partialhandler in partialhandlers)
            {
                if (partialhandler != null)
                {
                    partialhandler.OnReturnToPool();
                }
            }
        }

        /// <summary>
        ///     Uloží pozici, rotaci nebo vrátí ve složkách
        /// </summary>
        public void ResetRigidComponents()
        {
            // The first call records each part's local pose. Later calls restore those poses by
            // index, so rigidComponents must keep the same order and count after the first call.
            if (rigidComponentsOrigRotation.Count == 0)
            {
                foreach (var rigidComponent in rigidComponents)
                {
                    rigidComponentsOrigRotation.Add(rigidComponent.transform.localRotation);
                    rigidComponentsOrigPosition.Add(rigidComponent.transform.localPosition);
                }
            }
            else
            {
                for (var i = 0; i < rigidComponentsOrigRotation.Count; i++)
                {
                    var rot = rigidComponentsOrigRotation[i];
                    var pos = rigidComponentsOrigPosition[i];
                    rigidComponents[i].transform.localRotation = rot;
                    rigidComponents[i].transform.localPosition = pos;
                }
            }
        }

        /// <summary>
        /// Sends the same damage, hit force and direction to every assigned part in a fixed head,
        /// body, left-limb, right-limb order; unassigned slots are skipped by DealPartialDamage.
        /// </summary>
        public void DamageAllBodyParts(int pDamage, 
            bool pUseStatistics,
            float pHitForce = 0.0f, 
            Vector3 pNormalizedDirectionalVectorHit = new Vector3(), 
            bool pCanDamage = true,
            bool pPlayerIsLocal = true)
        {
            DealPartialDamage(pdh_Head, pDamage, pUseStatistics, pHitForce, pNormalizedDirectionalVectorHit, pCanDamage, pPlayerIsLocal);
            DealPartialDamage(pdh_Head2, pDamage, pUseStatistics, pHitForce, pNormalizedDirectionalVectorHit, pCanDamage, pPlayerIsLocal);
            DealPartialDamage(pdh_Body, pDamage, pUseStatistics, pHitForce, pNormalizedDirectionalVectorHit, pCanDamage, pPlayerIsLocal);
            DealPartialDamage(pdh_Body2, pDamage, pUseStatistics, pHitForce, pNormalizedDirectionalVectorHit, pCanDamage, pPlayerIsLocal);
            DealPartialDamage(pdh_L_Arm, pDamage, pUseStatistics, pHitForce, pNormalizedDirectionalVectorHit, pCanDamage, pPlayerIsLocal);
            DealPartialDamage(pdh_L_Hand, pDamage, pUseStatistics, pHitForce, pNormalizedDirectionalVectorHit, pCanDamage, pPlayerIsLocal);
            DealPartialDamage(pdh_L_Thight, pDamage, pUseStatistics, pHitForce, pNormalizedDirectionalVectorHit, pCanDamage, pPlayerIsLocal);
            DealPartialDamage(pdh_L_Leg, pDamage, pUseStatistics, pHitForce, pNormalizedDirectionalVectorHit, pCanDamage, pPlayerIsLocal);
            DealPartialDamage(pdh_R_Arm, pDamage, pUseStatistics, pHitForce, pNormalizedDirectionalVectorHit, pCanDamage, pPlayerIsLocal);
            DealPartialDamage(pdh_R_Hand, pDamage, pUseStatistics, pHitForce, pNormalizedDirectionalVectorHit, pCanDamage, pPlayerIsLocal);
            DealPartialDamage(pdh_R_Thight, pDamage, pUseStatistics, pHitForce, pNormalizedDirectionalVectorHit, pCanDamage, pPlayerIsLocal);
            DealPartialDamage(pdh_R_Leg, pDamage, pUseStatistics, pHitForce, pNormalizedDirectionalVectorHit, pCanDamage, pPlayerIsLocal);
        }

        public void Die(string pPlayerName = "")
        {
            if (CScriptableSingleton<CConfigDebug>.Instance.debug)
            {
                Debug.Log("Enemy killed");
            }

            // Enemy-level death handling runs before the health bar and ragdoll changes.
            enemyScript.Die(pPlayerName);

            if (hasHealthBar)
                healthBar.Init(false);

            // Switches the ragdoll parts to physics with gravity so the body collapses; enemies
            // without a ragdoll keep their current part state.
            if (hasRagdoll)
                SetRigidBodyState(false);
        }

        /// <summary>
        /// Takes a body blood effect from the pool and parents it to the body handler at
        /// deathBloodPosition. The pool is told to reclaim it after 5.1 s, and the effect is only
        /// activated after it has been placed.
        /// </summary>
        public void BossDiedFX()
        {
            var fx = CZombieKiller.Instance.poolManager.Blood.Get<CBloodPoolId>((int) EBlood.Body, true).gameObject;
            fx.transform.SetParent(pdh_Body.transform);
            fx.transform.position = deathBloodPosition.position;
            CZombieKiller.Instance.poolManager.ReturnToPoolInTime(CZombieKiller.Instance.poolManager.Blood,
                fx, 5.1f);
            fx.SetActive(true);
        }

        /// <summary>
        ///     Fades enemy out, moves down
        /// </summary>
        public void FadeOut(float pNegativeYmove = FADE_Y_NEGATIVE_MOVE, float pFadeDuration = FADE_DURATION)
        {
            // Freezes every ragdoll part and the main body so that physics cannot fight the tween
            // that moves the enemy down.
            SetRigidBodyState(true);
            rigidBody.isKinematic = true;

            // Moves the object's local Y down by pNegativeYmove over pFadeDuration seconds with
            // LeanTween; the pool return is started only when the tween completes.
            LeanTween.moveLocalY(gameObject, gameObject.transform.localPosition.y - pNegativeYmove,
                pFadeDuration).setOnComplete(ReturnEnemyToPool);
        }

        private void ReturnEnemyToPool()
        {
            // The enemy goes back to the pool RETURN_TO_POOL_DELAY seconds after the sinking tween
            // ends.
            this.Timer(() => CZombieKiller.Instance.poolManager.Enemies.Return(enemyScript.poolId, false),
                RETURN_TO_POOL_DELAY);
        }

        private void InitHealth(CConfigEnemy pConfigEnemy)
        {
            // Uses the lives field for the current game mode and scales it off mobile, truncating
            // toward zero. For example, 50 lives with a multiplier of 1.5 gives 75. If the result
            // is 0 or less, the other mode's lives are used, and the final value is clamped to at
            // least 1.
            if (CZombieKiller.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
            {
                var multiplayerLives = pConfigEnemy.multiplayerLives;
                if (!CSolvoTix.Platform.IsMobile())
                    multiplayerLives = (int) (multiplayerLives * CScriptableSingleton<CConfigGame>.Instance.GetStandaloneEnemyLiveMultiplier());
                if (multiplayerLives <= 0)
                {
                    Debug.LogError(enemyScript.enemyType + " has 0 multiplayer lives from config! Using the value singleplayer lives.");
                    multiplayerLives = pConfigEnemy.lives;
                }
                maxHealth = Mathf.Max(1, multiplayerLives);
            }
            else
            {
                var singlePlayerLives = pConfigEnemy.lives;
                if(!CSolvoTix.Platform.IsMobile())
                    singlePlayerLives = (int) (singlePlayerLives*CScriptableSingleton<CConfigGame>.Instance.GetStandaloneEnemyLiveMultiplier());
                if (singlePlayerLives <= 0)
                {
                    Debug.LogError(enemyScript.enemyType + " has 0 singleplayer lives from config! Using the value multiplayer lives.");
                    singlePlayerLives = pConfigEnemy.multiplayerLives;
                }
                maxHealth = Mathf.Max(1, singlePlayerLives);
            }

            // Full health on each Init, so pooled enemies come back undamaged.
            currentHealth = maxHealth;

            InitPartialHealth(pdh_Head, pConfigEnemy.health_Head);
            InitPartialHealth(pdh_Head2, pConfigEnemy.health_Head2);
            InitPartialHealth(pdh_Body, pConfigEnemy.health_Body);
            InitPartialHealth(pdh_Body2, pConfigEnemy.health_Body2);
            InitPartialHealth(pdh_L_Arm, pConfigEnemy.health_L_Arm);
            InitPartialHealth(pdh_L_Hand, pConfigEnemy.health_L_Hand);
            InitPartialHealth(pdh_L_Thight, pConfigEnemy.health_L_Thight);
            InitPartialHealth(pdh_L_Leg, pConfigEnemy.health_L_Leg);
            InitPartialHealth(pdh_R_Arm, pConfigEnemy.health_R_Arm);
            InitPartialHealth(pdh_R_Hand, pConfigEnemy.health_R_Hand);
            InitPartialHealth(pdh_R_Thight, pConfigEnemy.health_R_Thight);
            InitPartialHealth(pdh_R_Leg, pConfigEnemy.health_R_Leg);
        }

        private void DealPartialDamage(CPartialDamageHandler pPartialHandler, int pDamage, bool useStatistics, float hitForce = 0.0f, Vector3 normalizedDirectionalVectorHit = new Vector3(), bool pCanDamage = true, bool pPlayerIsLocal = true)
        {
            if (pPartialHandler != null)
            {
                // Passes the fixed values false and 1 along with the caller's damage, force,
                // direction and flags.
                pPartialHandler.RecievePartialDamage(pDamage, normalizedDirectionalVectorHit, hitForce, false, useStatistics, 1, pCanDamage, pPlayerIsLocal);
            }
        }

        private void InitPartialHealth(CPartialDamageHandler pPartialHandler, int pHealth)
        {
            if (pPartialHandler != null)
            {
                pPartialHandler.InitHealth(pHealth);
            }
        }

        /// <summary>
        /// https://docs.unity3d.com/ScriptReference/Rigidbody-isKinematic.html according to this, isKinematic and linearVelocity are mutually exclusive
        /// </summary>
        /// <param name="pFinalRigidBodyState"></param>
        public void ResetForces(bool pFinalRigidBodyState = true)
        {
            // Setting isKinematic stops the main rigidbody from being moved by forces. With
            // pFinalRigidBodyState false, it is unfrozen again after 0.1 s.
            rigidBody.isKinematic = true;

            //until physics resolve their stuff right
            if (!pFinalRigidBodyState)
            {
                this.Timer(() =>
                {
                    rigidBody.isKinematic = false;
                }, 0.1f);
            }
        }

        /// <summary>
        ///     Applies force to every rigidbody element in rigidComponents.
        ///     Usefull for applying entire force onto ragdoll
        /// </summary>
        /// <param name="pForce"></param>
        /// <param name="pApplyReduction"></param>
        private void PushRagDoll(Vector3 pForce, bool pApplyReduction = true)
        {
            // With reduction on, each part gets the force divided by log base 4 of the part count.
            // With 16 parts the divisor is 2, and with 4 parts each part gets the full force.
            foreach (var rb in rigidComponents)
            {
                var temp = pForce;
                if (pApplyReduction)
                {
                    //number 4 added for dividing
                    temp /= Mathf.Log(rigidComponents.Count, 4);
                }
                rb.AddForce(temp, ForceMode.Acceleration);
            }
        }

        private bool debugHit;

        private void CheckDamage(int pDamage)
        {
            // Negative damage only produces an error log; the caller has already applied it, so it
            // raises health.
            if (pDamage < 0)
            {
                Debug.LogError(enemyScript.enemyType + " recieved:" + pDamage);
            }
        }

        /// <summary>
        ///     Doesn't check if implementing PushRagdoll.
        /// </summary>
        private void SetRigidBodyState(bool pValue)
        {
            // true hands the parts to animation (kinematic, no gravity); false gives them to
            // physics with gravity.
            foreach (var rb in rigidComponents)
            {
                rb.isKinematic = pValue;
                rb.useGravity = !pValue;
            }
        }

        private float GetHealthPercentage()
        {
            // Negative health is clamped to 0 before dividing. For example, 30 of 120 gives 25,
            // and -10 of 120 gives 0.
            return Mathf.Max(0.0f, CurrentHealth() * 100.0f) / MaxHealth();
        }

        
        /// <summary>
        /// Called on Hitable object explosion. Hardcoded the number of bursts and length for further performance and cache optimisation.
        /// </summary>
        private void PlayExplosionBloodEffect(int pNumberOfHitEnemies)
        {
            EBlood bloodEffect;
            // Picks one of the two effects for the enemy's class with equal chance.
            var randomBool = Random.Range(0, 2) == 0;

            if (enemyScript.isBoss)
            {
                bloodEffect = randomBool ? EBlood.BodyBoss : EBlood.HeadshotBoss;
            }
            else
            {
                bloodEffect = randomBool ? EBlood.Body : EBlood.Headshot;
            }
        
            var fx = CZombieKiller.Instance.poolManager.Blood.Get<CBloodPoolId>((int)bloodEffect, true).gameObject;

            fx.transform.position = deathBloodPosition.position;

            var ps = fx.GetComponent<ParticleSystem>();
            var emission = ps.emission;
            var bursts = emission.GetBurst(0);
            // Spreads blood over many simultaneous victims: the burst counts are divided by hit
            // enemies / 3, never by less than 1. With 6 enemies, a 30–50 burst becomes 15–25, and
            // up to 3 enemies keep it whole.
            var coeff = pNumberOfHitEnemies / 3.0f;

            if (coeff <= 1.0f)
            {
                coeff = 1.0f;
            }

            var newBurstCount = new ParticleSystem.Burst(bursts.time, (short)(bursts.minCount / coeff), (short)(bursts.maxCount / coeff));

            // Replaces the emission's bursts with just this single adjusted burst.
            emission.SetBursts(new ParticleSystem.Burst[] { newBurstCount});

        
            fx.transform.rotation = Random.rotation;
            // Reclaimed by the pool after 1.2 s and activated only after position, bursts and
            // rotation are set.
            CZombieKiller.Instance.poolManager.ReturnToPoolInTime(CZombieKiller.Instance.poolManager.Blood,fx, 1.2f);
            fx.SetActive(true);
        }

        public void UpdateHealthBar()
        {
            if (!hasHealthBar)
            {
                return;
            }

            // Dead enemies get no bar update. The message is an error only on the master and a
            // plain log on other clients.
            if (!enemyScript.isAlive)
            {
                var msg = enemyScript + " is already dead. Cant UpdateHealthBar.";
                
                if (!CZombieKiller.Instance.photonController.IsMaster) { Debug.Log(msg); } else  { Debug.LogError(msg); }
               
                return;
            }

            healthBar.UpdateHealthBar(GetHealthPercentage());

            if (enemyScript.isAlive)
            {
                // The same percentage is also sent through the enemy's rpcMaster so other clients
                // can show it.
                enemyScript.rpcMaster.SendUpdateHealthBar(GetHealthPercentage());
            }
        }
    }
}
