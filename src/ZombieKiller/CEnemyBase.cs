/*
 * Runs one enemy from spawn to death. Config values are copied into the animator and movement
 * controllers. Each frame, Update walks the enemy along its chain of walk points, then prepares
 * and launches attacks once the target is in range. Damage is delivered later from
 * HitAttackTarget, which an animation event reaches through HitPlayer. Init (reached through
 * OnPoolInit, or from Awake as a fallback) must run before OnBeforeActivate and OnAfterActivate,
 * because they use the controllers and values it creates. Update does nothing until isActive is
 * set and every reference, including the attack target, is assigned. Die stops the enemy, reports
 * the kill and waits until the body lies still before fading it out.
 */
using System;
using SolvoTix;
using Beebyte.Obfuscator;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Assertions;
using Random = UnityEngine.Random;

namespace ZombieKiller
{
    /// <summary>
    /// Abstract base. Subclasses hook in through the empty virtual *Action methods and mini-game
    /// callbacks, which this class calls after activation, on hit, after death, on reaching the
    /// attack area and when an attack lands.
    /// </summary>
    public abstract class CEnemyBase : MonoBehaviour, IPoolable
    {
        /// <summary>
        /// Paired with 0.5 in SetNextAttack, so each attack interval is jittered by a random amount
        /// between -0.5 and +0.5 seconds.
        /// </summary>
        private const float ATTACK_RATE_DEVIATION = -0.5f;

        [SerializeField, Tooltip("Povinné pro enemáky s ragdollem. Pro určení polohy enemáka při pádu po smrti.")]
        public GameObject pelvis;

        [NonSerialized]
        public Animator _animator;

        /// <summary>
        /// Plain objects rather than components, created again on every full Init.
        /// </summary>
        public CEnemyAnimatorController animatorController;
        public CEnemyMovementController movementController;

        [NonSerialized] public PhotonView PhotonView;

        public bool isAlive = true;
        [NonSerialized] public bool isStanding = true;

        [NonSerialized, Tooltip("Pokud enemákovi odpadne noha => nemůže chodit, musí se plazit.")]
        public bool canWalk = true;

        [SerializeField, Tooltip("Má být enemák po útoku příliš zblízka odhozen zpět.")]
        private bool pushEnemyBack = true;

        public bool lockPosition;

        public bool isBoss;

        [NonSerialized] public CMainDamageHandler damageHandler;

        [SerializeField, Tooltip("Jestli se enemák může pohnout ze své počáteční pozice.")]
        public bool isStatic;

        [NonSerialized, Tooltip("Použije pouze malý offset na detekci dosažení move pointu.")]
        public bool reachMovePointExactly;

        [NonSerialized] public int waveIndex = -1;

        [NonSerialized] public CConfigEnemy enemyConfig;

        [NonSerialized] protected int damage;
        [NonSerialized] protected int specialDamage;
        [NonSerialized] protected float attackRate;

        [NonSerialized] public float attackRange;
        [NonSerialized] public float standartAttackRange;
        [NonSerialized] public float closeAttackRange;

        [SerializeField, Tooltip("O kolik stupňů má být enemák při útoku otočen okolo své osy.")]
        public float rotationOffset;

        /// <summary>
        /// Pelvis position at the previous stillness check in CheckIfIsDeadAndStill, compared with
        /// the current one to decide whether the body has stopped moving.
        /// </summary>
        private Vector3 lastDeadPosition;
        /// <summary>
        /// Time.time after which IsReadyToAttack allows the next attack; written by SetNextAttack.
        /// </summary>
        protected float nextAttack;
        /// <summary>
        /// Time.time of the last delivered hit, used to throttle non-forced hits to one per third
        /// of attackRate.
        /// </summary>
        private float lastHitPlayer;
        [NonSerialized] public float deathTime;

        /// <summary>
        /// Update keeps the enemy standing until Time.time passes this. Init sets it 3 s ahead, and
        /// OnBeforeActivate replaces it with a random 0–2 s delay.
        /// </summary>
        [NonSerialized] public float activityStart = 3f;

        /// <summary>
        /// Set once the attack layer has been blended in. Attack clears it, so every attack needs a
        /// new preparation.
        /// </summary>
        [NonSerialized] public bool isPreparedForAttack;
        [NonSerialized] public bool isChangingState;

        [SerializeField, Tooltip("Regulátor rychlosti animace pohybu.")]
        public float movementSpeedMultiplier = 1f;

        [SerializeField, Tooltip("Pokud nemá animaci plazení, zůstane vždy stát.")]
        public bool canCrawl;

        [SerializeField, Tooltip("Jestli sebou enemák při zásahu škubne.")]
        protected bool reactsOnHit = true;

        public bool debugActions;

        public bool recieveReward;

        [SerializeField,
         Tooltip(
             "Maximální rozdíl navmeshe a collideru země, který vyvolá automatickou úpravu navmesh offsetu.")]
        public float maxGroundNMdist = 0.15f;

        [NonSerialized] public float enemyHitForceResistance;
        [NonSerialized] public float barrelForceResistance;

        [SerializeField, Tooltip("jak dlouho se bude blendovat do Attack layer v animátoru. default = 0.5")]
        protected float prepareAttackDuration = 0.5f;

        /// <summary>
        /// Guards Init against running twice. OnReturnToPool clears it, so the next reuse
        /// initialises in full.
        /// </summary>
        [NonSerialized] public bool isInited;

        [NonSerialized] public CAudioHandle audioHandle;

        protected EGameEnemyAttackSounds enemyAttackSound;
        private EGameEnemyIdleSounds enemyIdleSound;
        private EGameEnemyDeathSounds enemyDeathSound;
        /// <summary>
        /// idleSoundTimer accumulates frame time and is compared with nextIdleSoundTime. That
        /// threshold is a random value within the min/max interval and is re-rolled after each idle
        /// sound.
        /// </summary>
        private float idleSoundTimer;
        private float minTimeOfNextIdleSound;
        private float maxTimeOfNextIdleSound;
        private float nextIdleSoundTime;
        /// <summary>
        /// Last idle clip started, kept so PlayEnemyDeathSound can stop it.
        /// </summary>
        private AudioSource lastIdleSoundCache;

        /// <summary>
        /// Idle sounds tick in Update only after SetIdleSoundIntervals has set this.
        /// </summary>
        private bool idleTimeSetFromConfig = false;
        private bool isAttackSoundShooterType = false;
        [NonSerialized] public bool isEnemySound2D = false;
        /// <summary>
        /// When true, idle sounds tick only while the enemy walks toward a move point. When false,
        /// they tick on every active frame after the start delay.
        /// </summary>
        private bool idleSoundOnWayToPlayer;

        /// <summary>
        /// Latched true the first time IsAssigned succeeds, so the full reference check runs only
        /// until then.
        /// </summary>
        private bool isAssigned;

        /// <summary>
        /// Passed to the photon controller when the master reports this enemy's death.
        /// </summary>
        public bool commitedSuicide;

        /// <summary>
        /// Receives the damage in HitAttackTarget; resolved in SetAttackTarget.
        /// </summary>
        [NonSerialized] public CHitHandler hittableTarget;

        [SerializeField] public CEnemyRPCMaster rpcMaster;
        [SerializeField] public CEnemyRPCClient rpcClient;

        [SerializeField, Tooltip("Reset hodnot animátoru po spawnu.")]
        private bool autoResetAnimator = true;

        [SerializeField]
        private bool simpleAttack = true;

        public bool autoAttack = true;

        [NonSerialized] public CEnemiesPoolId poolId;

        [SerializeField, Tooltip("Povinné! Potřeba pro načtení configu enemáka")]
        public EEnemyType enemyType;

        /// <summary>
        /// NavMesh agent type id. InitFromConfig reads it from the prefab's agent, and
        /// OnBeforeActivate replaces it with the navmesh manager's choice.
        /// </summary>
        private int navmeshAgentId;

        [SerializeField]
        public bool isDummy;

        /// <summary>
        /// Seconds over which the Hit_x/Hit_y animator floats move to their new values.
        /// </summary>
        const float HIT_TIME = 0.2f;

        /// <summary>
        /// One-shot flag for CloseToAttackRangeAction, reset on each spawn in OnBeforeActivate.
        /// </summary>
        [SerializeField] protected bool closeToAttackRangeActionDone;

        /// <summary>
        /// True from Attack until HitAttackTarget delivers the hit.
        /// </summary>
        [NonSerialized] public bool isAttacking;

        public Transform attackTargetHit;

        /// <summary>
        /// Photon view id of the targeted player. When it is 0, SetAttackTarget takes the hit
        /// transform from the local player.
        /// </summary>
        public int playerTargetId;

        /// <summary>
        /// Attack variant picked by GetAttackType in Attack and sent with the attack RPC. Dummies
        /// keep whatever value is already set.
        /// </summary>
        public bool useNormalAttack;

        [SerializeField, Tooltip("GO byl aktivován.")]
        public bool isActive = false;

        protected virtual void Awake()
        {
            // Enemies that come through the pool arrive initialised. Any other instance falls back
            // to Init plus OnBeforeActivate here and logs an error. Rigid components are reset in
            // both cases.
            if (!isInited)
            {
                Debug.LogError("Init z Awake by se neměl provolat u poolovaných enemáků. Je prefab deaktivovaný?");
                Init();
                OnBeforeActivate();
            }
            else
            {
            }

            damageHandler.ResetRigidComponents();
        }

        public void Init()
        {
            if (isInited)
            {
                Debug.Log(gameObject.name + "Init already " + Time.time);
                return;
            }

            // Provisional delay; OnBeforeActivate overwrites it before the enemy runs.
            activityStart = Time.time + 3f;
            debugActions = false;

            _animator = GetComponent<Animator>();
            damageHandler = GetComponent<CMainDamageHandler>();
            CAssert.IsAssigned(_animator);
            CAssert.IsAssigned(damageHandler);
            // A ragdoll needs pelvis, which CheckIfIsDeadAndStill reads to tell when the corpse
            // has come to rest.
            if (damageHandler.hasRagdoll)
            {
                CAssert.IsAssigned(pelvis);
            }
            // The controllers must exist before InitFromConfig writes speeds and offsets into
            // movementController. isInited is set only after the config is loaded.
            animatorController = new CEnemyAnimatorController(_animator, this, transform);
            movementController = new CEnemyMovementController(this);
            audioHandle = new CAudioHandle(gameObject);
            idleSoundTimer = 0;

            InitFromConfig();

            isInited = true;

            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
            {
            }
        }

        public virtual void OnAfterStartMovement()
        {
        }

        public virtual void OnMove(float pValue)
        {
        }

        public virtual void HasReachedTargetAction()
        {
        }

        /// <summary>
        /// Aktivuje jednotku po spawnu. Vyvolává se z Core
        /// </summary>
        public void OnAfterActivate()
        {
            // The animator is re-enabled each spawn because AfterDeathAction disables it for
            // ragdoll enemies.
            _animator.enabled = true;
            if (autoResetAnimator)
            {
                animatorController.ResetAnimatorValues();
            }


            damageHandler.Init();

            // The agent is destroyed on death and on return to pool, so it may need re-adding
            // here.
            if (GetComponent<NavMeshAgent>() == null)
            {
                gameObject.AddComponent<NavMeshAgent>();
            }

            // Speed, radius and base offset come from the values InitFromConfig copied into
            // movementController.
            movementController.navMeshAgent = GetComponent<NavMeshAgent>();
            movementController.navMeshAgent.speed = movementController.walkSpeed;
            movementController.navMeshAgent.radius = movementController.navmeshRadius;
            movementController.navMeshAgent.baseOffset = movementController.baseOffset;
            movementController.navMeshAgent.enabled = true;
            movementController.ChangeState(true);
            movementController.TurnToAttacktarget(0f);

            // The ground alignment coroutine runs only in standalone and editor builds.
            if (CSolvoTix.Platform.IsStandalone() || CSolvoTix.Platform.IsEditor())
            {
                StartCoroutine(movementController.GroundCheck());
            }

            // Off the navmesh, the agent is only logged. On it, the agent is halted and the move
            // animation zeroed, leaving Update to start movement after activityStart.
            if (!movementController.navMeshAgent.isOnNavMesh)
            {
                Debug.Log("not isOnNavMesh");
            }
            else
            {
                movementController.navMeshAgent.isStopped = true;
                movementController.SetMove(0, 0.5f, false);
            }

            // Kills are rewarded by default, and isActive lets Update start running.
            recieveReward = true;
            isActive = true;

            OnAfterActivateAction();
        }

        protected virtual void OnAfterActivateAction()
        {
        }

        public void OnBeforeActivate()
        {
            // Example: r = 1.3 at Time.time 10 gives activityStart 11.3, which staggers enemies
            // spawned in the same frame.
            float r = Random.Range(0f, 2f);
            activityStart = Time.time + r;
            isStanding = true;
            isChangingState = false;
            isAlive = true;

            // Per-life state is reset here, before OnAfterActivate reads any of it.
            movementController.ReInit();
            closeToAttackRangeActionDone = false;

            // isDummy is cleared on every activation.
            isDummy = false;

            if (GetComponent<NavMeshAgent>() == null)
            {
                gameObject.AddComponent<NavMeshAgent>();
            }

            // The agent type is chosen from the config's navmeshRadius, starting from the previous
            // id. Without a navmesh manager, it falls back to agent type 0.
            var navmeshManager = CSingleton<CGameController>.Instance.mapController.navmeshManager;
            if (navmeshManager != null)
            {
                navmeshAgentId = navmeshManager.GetMostSuitableSurfaceAgentId(navmeshAgentId, GetEnemyConfig().navmeshRadius);
                gameObject.GetComponent<NavMeshAgent>().agentTypeID = navmeshAgentId;
            }
            else
            {
                Debug.LogError("navmeshmanager not assigned!");
                gameObject.GetComponent<NavMeshAgent>().agentTypeID = 0;
            }
            

            // RPC components are added if the prefab lacks them, and then only rpcMaster is bound
            // here; rpcClient is bound in SetPhoton.
            if (!GetComponent<CEnemyRPCMaster>())
            {
                gameObject.AddComponent<CEnemyRPCMaster>();
            }

            if (!GetComponent<CEnemyRPCClient>())
            {
                gameObject.AddComponent<CEnemyRPCClient>();
            }

            rpcMaster = GetComponent<CEnemyRPCMaster>();
            rpcClient = GetComponent<CEnemyRPCClient>();
            rpcMaster.Init(this);

            OnBeforeActivateAction();
        }

        protected virtual void OnBeforeActivateAction()
        {
        }

        public void InitFromConfig()
        {
            // Copies per-type values from the cached config into this enemy, its damage handler
            // and movement controller. Walk speed seeds movingSpeed and currentMovingSpeed, so the
            // enemy starts at walking speed rather than crawling speed.
            CConfigEnemy cfg = GetEnemyConfig();
            if (GetComponent<NavMeshAgent>() != null)
            {
                navmeshAgentId = GetComponent<NavMeshAgent>().agentTypeID;
            }
            else
            {
                Debug.LogError(gameObject.name + " has no NavMeshAgent!");
            }

            // Cleared so that Update repeats the reference check after re-initialisation.
            isAssigned = false;
            damageHandler = GetComponent<CMainDamageHandler>();
            damageHandler.LASTHIT_FORCE = cfg.lastHitForce;
            movementController.walkSpeed = cfg.walkSpeed;
            movementController.crawlSpeed = cfg.crawlSpeed;
            movementController.movingSpeed = cfg.walkSpeed;
            movementController.currentMovingSpeed = movementController.walkSpeed;
            movementController.baseOffset = cfg.baseOffset;
            movementController.navmeshRadius = cfg.navmeshRadius;

            damage = cfg.damage;
            specialDamage = cfg.specialDamage;
            attackRange = cfg.attackRange;
            closeAttackRange = cfg.closeAttackRange;
            // Keeps the configured range as a copy separate from attackRange.
            standartAttackRange = cfg.attackRange;

            attackRate = cfg.attackRate;
            enemyType = cfg.enemyType;
            enemyAttackSound = cfg.attackSound;
            enemyIdleSound = cfg.idleSound;
            enemyDeathSound = cfg.deathSound;
            isEnemySound2D = cfg.enemySound2D;
            isAttackSoundShooterType = cfg.shooterTypeSound;
            idleSoundOnWayToPlayer = cfg.idleSoundOnWayToPlayer;
            // Also marks idle sounds as configured, which enables them in Update.
            SetIdleSoundIntervals(cfg.idleSoundsTimeInterval.minValue, cfg.idleSoundsTimeInterval.maxValue);
            enemyHitForceResistance = cfg.hitForceResistance;
            barrelForceResistance = cfg.barrelForceResistance;

            InitAction();
        }

        private void OnDisable()
        {
            // Stops this behaviour's coroutines, including GroundCheck, whenever the object is
            // disabled, such as on return to pool.
            StopAllCoroutines();
            damageHandler.ResetRigidComponents();
        }

        void Update()
        {
            // Dead, dummy and inactive enemies get no AI.
            if (!isAlive) return;
            if (isDummy) return;
            if (!isActive) return;

            // Until every reference and the attack target are assigned, each frame logs what is
            // missing and skips the AI.
            if (!isAssigned)
            {
                if (IsAssigned())
                {
                    isAssigned = true;
                }
                else
                {
                    LogAssignment();
                    Debug.LogError(gameObject.name + " - enemy not assigned yet! time = " + Time.time + " | day = " +
                                   CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapDay());
                    return;
                }
            }

            // Debug idling or the start delay keeps the enemy standing in place.
            if (CScriptableSingleton<CConfigDebug>.Instance.idleEnemy || Time.time < activityStart)
            {
                movementController.SetMove(0f, 0.5f, false);
                return;
            }

            // Idle sounds here tick regardless of which branch follows; the walking branch below
            // handles the other setting.
            if (idleTimeSetFromConfig && !idleSoundOnWayToPlayer)
            {
                idleSoundTimer += Time.deltaTime;
                PlayEnemyIdleSound();
            }

            // Near the target: if it is still following walk points and has reached the current
            // one, it switches to the next. Then it either attacks or keeps closing in.
            if (movementController.IsCloseToAttackRange())
            {
                if (movementController.target != movementController.attackTargetTransform &&
                    movementController.HasReachedMovePoint() && movementController.currentWalkPoint != null &&
                    movementController.currentWalkPoint.nextWalkPoint != null)
                {
                    movementController.ChangeTarget(movementController.currentWalkPoint.nextWalkPoint.transform,
                        movementController.currentWalkPoint.nextWalkPoint, 5f);
                }
                else
                {
                }

                // In range, it attacks when prepared and off cooldown, otherwise it prepares.
                // Attack clears isPreparedForAttack, so the second PrepareForAttack re-arms it in
                // the same frame.
                if (movementController.IsInAttackRange())
                {
                    if (isPreparedForAttack && IsReadyToAttack())
                    {
                        Attack(true);
                    }
                    else
                    {
                        PrepareForAttack();
                    }

                    // Movement stops while the target is in attack range.
                    if (movementController.isMoving)
                    {
                        movementController.SetMove(0f, 0.5f, false);
                    }

                    if (!isPreparedForAttack)
                    {
                        PrepareForAttack();
                    }
                }
                else
                {
                    // Outside attack range, the one-shot approach hook runs and the enemy keeps
                    // moving toward the player.
                    CloseToAttackRangeAction();
                    movementController.MoveToPlayer();
                }
            }

            else if (movementController.HasReachedMovePoint()) //Dosáhl právě move pointu
            {
                // At a move point, it follows the chain to the next walk point. When the chain
                // ends and autoAttack is on, it heads for the attack target instead.
                if (movementController.currentWalkPoint != null &&
                    movementController.currentWalkPoint.nextWalkPoint != null)
                {
                    movementController.ChangeTarget(movementController.currentWalkPoint.nextWalkPoint.transform,
                        movementController.currentWalkPoint.nextWalkPoint, 5f);
                }
                else if (autoAttack)
                {
                    movementController.ChangeTarget(movementController.attackTargetTransform);
                }
            }
            else //JDE NA MOVE POINT
            {
                // Between points, it keeps moving. Idle sounds tick here only when
                // idleSoundOnWayToPlayer is set.
                movementController.MoveToPlayer();
                if (idleTimeSetFromConfig && idleSoundOnWayToPlayer)
                {
                    idleSoundTimer += Time.deltaTime;
                    PlayEnemyIdleSound();
                }
            }
        }

        protected virtual void InitAction()
        {
        }

        public void Deactivate()
        {
            // Pins the agent's destination to its current position and zeroes the move animation.
            // Clearing isActive makes Update skip the enemy.
            movementController.ChangeNMDestination(transform.position);
            movementController.SetMove(0f, 0.5f, false);
            isActive = false;
        }

        public CConfigEnemy GetEnemyConfig()
        {
            // Fetched lazily by enemyType and cached. OnReturnToPool does not clear the cache, so
            // enemyType must be final before the first call.
            if (enemyConfig == null)
            {
                enemyConfig = CSingleton<CZombieKiller>.Instance.GetEnemyConfig(enemyType);
            }

            return enemyConfig;
        }

        public void RecieveHit(EBodyPart pBodyPart, int pDamage)
        {
            // With reactsOnHit off there is no flinch at all. A dead enemy still reacts only when
            // it has a ragdoll.
            if (!reactsOnHit) return;
            if (!isAlive && !damageHandler.hasRagdoll) return;

            // Hit is pulsed: it is set now and cleared after 0.1 s, so the animator sees a single
            // trigger.
            animatorController.SetAnimatorBool("Hit", true);
            animatorController.SetAnimatorBool("Hit", false, 0.1f);

            // Hit_x/Hit_y give the flinch direction: head and upper body (0, 1), left arm or hand
            // (-1, 0), right arm or hand (1, 0), lower body and legs (0, -1), anything else (0,
            // 0).
            switch (pBodyPart)
            {
                default:
                    Debug.Log("! wrong pBodyPart");
                    animatorController.SetAnimatorFloat("Hit_x", 0, HIT_TIME);
                    animatorController.SetAnimatorFloat("Hit_y", 0, HIT_TIME);
                    break;

                case EBodyPart.Head:
                case EBodyPart.Head2:
                case EBodyPart.Body:
                    animatorController.SetAnimatorFloat("Hit_x", 0, HIT_TIME);
                    animatorController.SetAnimatorFloat("Hit_y", 1f, HIT_TIME);
                    break;

                case EBodyPart.L_Arm:
                case EBodyPart.L_Hand:
                    animatorController.SetAnimatorFloat("Hit_x", -1f, HIT_TIME);
                    animatorController.SetAnimatorFloat("Hit_y", 0, HIT_TIME);
                    break;

                case EBodyPart.R_Arm:
                case EBodyPart.R_Hand:
                    animatorController.SetAnimatorFloat("Hit_x", 1f, HIT_TIME);
                    animatorController.SetAnimatorFloat("Hit_y", 0, HIT_TIME);
                    break;

                case EBodyPart.Body2:
                case EBodyPart.L_Thight:
                case EBodyPart.L_Leg:
                case EBodyPart.R_Thight:
                case EBodyPart.R_Leg:
                    animatorController.SetAnimatorFloat("Hit_x", 0f, HIT_TIME);
                    animatorController.SetAnimatorFloat("Hit_y", -1f, HIT_TIME);
                    break;
            }

            HitAction();
        }

        protected virtual void HitAction()
        {
        }

        public virtual void OnEndMiniGame(bool pResult)
        {
        }

        public virtual void OnAfterMiniGameWin()
        {
        }

        public virtual void OnAfterMiniGameLose()
        {
        }

        public void Die(string pPlayerName = "")
        {
            // Only the first call after activation acts. isAlive then stays false until
            // OnBeforeActivate.
            if (!isAlive) return;
            PlayEnemyDeathSound();
            // In multiplayer, only the master reports the death, and every peer drops its runtime
            // PhotonView.
            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
            {
                if (CSingleton<CZombieKiller>.Instance.photonController.IsMaster)
                {
                    CSingleton<CZombieKiller>.Instance.photonController.SetEnemyDied(this, pPlayerName, commitedSuicide);
                }

                ResetPhotonViewId();

                // Kill counting: the master counts kills that carry no player name, clients count
                // kills credited to their own nickname, and single player counts every kill.
                if (CSingleton<CZombieKiller>.Instance.photonController.IsMaster)
                {
                    if (string.IsNullOrEmpty(pPlayerName))
                    {
                        Achievenments();
                    }
                }
                else
                {
                    if (pPlayerName == PhotonNetwork.player.NickName)
                    {
                        Achievenments();
                    }
                }
            }
            else
            {
                Achievenments();
            }

            if (isBoss)
            {
                damageHandler.BossDiedFX();
            }

            isAlive = false;
            movementController.isMoving = false;
            deathTime = Time.time;
            // The agent is destroyed; OnBeforeActivate or OnAfterActivate adds a new one on the
            // next spawn.
            if (movementController != null && movementController.navMeshAgent != null)
            {
                Destroy(movementController.navMeshAgent);
            }

            // The enemy manager is told before the death animation starts; animator layer 2 is
            // selected and Dead is set.
            CSingleton<CGameController>.Instance.enemyManager.OnEnemyKilled(this, pPlayerName);
            animatorController.SetAnimatorLayer(2);
            animatorController.SetAnimatorBool("Dead", true);

            AfterDeathAction();
        }

        public void Achievenments()
        {
            // Updates local kill statistics and achievements and tells the announcer. The
            // bonus-kill achievement is incremented only in single player on a Bonus level.
            CSingleton<CGameController>.Instance.playerController.gameplayAnalyzer.EnemiesKilled++;
            CSingleton<CZombieKiller>.Instance.googlePlayServices.UnlockAchievement("<ACHIEVEMENT_FIRST_KILL_ID>");
            if (CSingleton<CZombieKiller>.Instance.gameModeType != EGameModeType.MultiplayerGameMode &&
                CSingleton<CZombieKiller>.Instance.levelController.GetCurrentLevelInfo().levelType ==
                ELevelType.Bonus)
            {
                CSingleton<CZombieKiller>.Instance.googlePlayServices.IncrementAchievement(
                    "<ACHIEVEMENT_BONUS_KILLS_ID>", 1);
            }

            CSingleton<CGameController>.Instance.gameAnnouncer.AddKill();
        }

        protected virtual void AfterDeathAction()
        {
            movementController.navMeshAgent.enabled = false;
            // With a ragdoll, the animator is switched off so physics moves the bones. Without
            // one, layer 1 is set to 1, layers 2–4 to 0, and the rigidbody is made kinematic.
            if (damageHandler.hasRagdoll)
            {
                animatorController.StopAllAnimations();
                _animator.enabled = false;
            }
            else
            {
                animatorController.SetAnimatorLayer(2, 0);
                animatorController.SetAnimatorLayer(3, 0);
                animatorController.SetAnimatorLayer(4, 0);
                animatorController.SetAnimatorLayer(1, 1);
                damageHandler.rigidBody.isKinematic = true;
            }

            // Allows up to 5 one-second pelvis checks before the body fades out.
            CheckIfIsDeadAndStill(5);
        }

        /// <summary>
        /// Pokud nemá ragdoll, vyvolá se z animace
        /// </summary>
        [SkipRename]
        public virtual void animation_OnAnimDeathEnd()
        {
            // Allows one further stillness check, so the fade starts within about a second.
            CheckIfIsDeadAndStill(1);
        }


        protected void CheckIfIsDeadAndStill(int pNumCall, float pNegativeYmove = 0f, float pFadeDuration = 0f)
        {
            // Fades out once pNumCall reaches 0 or the pelvis has moved less than 0.1 units since
            // the last check. Otherwise it stores the position and retries after 1 s with one call
            // fewer. Example: pNumCall 5 on a sliding body checks at 0 to 4 s and fades by the 5 s
            // call at the latest.
            if (pNumCall == 0 || Vector3.Distance(lastDeadPosition, pelvis.transform.position) < 0.1f)
            {
                // A custom move and duration are used only when both are positive; otherwise the
                // damage handler's defaults apply.
                if (pNegativeYmove > 0 && pFadeDuration > 0)
                {
                    damageHandler.FadeOut(pNegativeYmove, pFadeDuration);
                }
                else
                {
                    damageHandler.FadeOut(CMainDamageHandler.FADE_Y_NEGATIVE_MOVE, CMainDamageHandler.FADE_DURATION);
                }
            }
            else
            {
                lastDeadPosition = pelvis.transform.position;

                this.Timer(() => { CheckIfIsDeadAndStill(pNumCall - 1, pNegativeYmove, pFadeDuration); }, 1f);
            }
        }

        protected virtual void CloseToAttackRangeAction()
        {
            // The base only sets the one-shot flag, which OnBeforeActivate clears again.
            if (closeToAttackRangeActionDone)
            {
                return;
            }

            closeToAttackRangeActionDone = true;
        }

        public virtual void OnPoolInit()
        {
            // Pooled enemies are initialised here instead of in Awake.
            Init();
        }

        public void PrepareForAttack()
        {
            // The early return keeps the RPC from being sent every frame while the enemy waits in
            // range.
            if (isPreparedForAttack)
            {
                return;
            }

            // Local preparation happens first, then it is sent through rpcMaster.
            PrepareForAttackAction();
            rpcMaster.SendPrepareForAttack();
        }


        /*
*
* ------ ATACK
*
*/
        protected virtual void PrepareForAttackAction()
        {
            if (isPreparedForAttack)
            {
                return;
            }

            // Turns to the target and blends animator layer 3 to weight 1 over
            // prepareAttackDuration, 0.5 s by default.
            movementController.TurnToAttacktarget();
            animatorController.SetAnimatorLayer(3, 1, prepareAttackDuration);
            isPreparedForAttack = true;
        }

        public void SetAttackTarget(Transform pTarget, int pPlayerTargetId = 0)
        {
            // Without a movement controller, the transform is not stored, but the hit target is
            // still resolved below.
            if (movementController != null)
            {
                movementController.attackTargetTransform = pTarget;
                playerTargetId = pPlayerTargetId;
            }
            else
            {
                Debug.LogError(this + "movementController is null");
            }

            // Hit target resolution: the target's CHitHandler if it has one, otherwise the local
            // player's health controller. The hit transform comes from that handler. Failing that,
            // it comes from the ghost with pPlayerTargetId when that id names another player,
            // otherwise from the local player. pTarget is dereferenced, so it must not be null.
            attackTargetHit = null;
            hittableTarget = pTarget.GetComponent<CHitHandler>();
            if (!hittableTarget)
            {
                hittableTarget = CGameController.Instance.playerController.healthController;
            }
            else
            {
                attackTargetHit = hittableTarget.GetHitTransform();
            }

            if (!attackTargetHit)
            {
                //Multiplayer
                if (pPlayerTargetId != 0 && pPlayerTargetId != CGameController.Instance.playerObject.PlayerPhotonView.viewID)
                {
                    CGhost ghost = CGameController.Instance.ghostController.GetGhostWithViewId(pPlayerTargetId);
                    attackTargetHit = ghost.GetHitTransform();

                }
                else
                {
                    attackTargetHit = CGameController.Instance.playerController.healthController.GetHitTransform();
                }
            }
        }

        public void Attack(bool pAuto = true)
        {
            // Proceeds only when pAuto matches autoAttack and the enemy is alive. Example: an
            // autoAttack enemy ignores Attack(false), and a manual one ignores Attack(true).
            if (!autoAttack == pAuto || !isAlive) return;
            isAttacking = true;
            animatorController.SetAnimatorBool("Attack", true);
            // Simple attacks pulse the Attack bool, plant the agent's destination 0.1 along the
            // line to the target, and zero the move animation.
            if (simpleAttack)
            {
                animatorController.SetAnimatorBool("Attack", false, 0.1f);
                movementController.ChangeNMDestination(movementController.GetPointOnLine(transform.position,
                    movementController.attackTargetTransform.position, 0.1f));
                movementController.SetMove(0f, 0.5f, false);
            }

            if (!isDummy)
                useNormalAttack = GetAttackType();
            UseAttackType();
            SetNextAttack();

            // Remote copies receive both the auto flag and the chosen attack type. Clearing
            // isPreparedForAttack forces a new preparation before the next attack.
            rpcMaster.SendAttack(pAuto, useNormalAttack);
            isPreparedForAttack = false;
        }

        private float GetPushBackForce()
        {
            // The force grows with how far inside attackRange the enemy stands. Example:
            // attackRange 2 and distance 0.5 give offset 1.5, which is evaluated on the enemy
            // manager's pushBackForceCurve. Beyond range, it logs and returns 0.
            float distance = movementController.GetDistanceToAttackTarget(false, false);
            if (distance > attackRange)
            {
                Debug.LogError(this + " should not call GetPushBackForce!");
                return 0f;
            }

            float offset = attackRange - distance;
            float curveValue = CSingleton<CGameController>.Instance.enemyManager.pushBackForceCurve.Evaluate(offset);
            return curveValue;
        }

        /// <summary>
        /// Metoda vyvolávaná z animace
        /// </summary>
        [SkipRename]
        protected void HitPlayer()
        {
            HitAttackTarget(false);
        }

        public void HitAttackTarget(bool pForce, int pDamage = -1)
        {
            // A dead enemy never deals damage, even when the animation event still fires.
            if (!isAlive)
            {
                if (CScriptableSingleton<CConfigDebug>.Instance.debug)
                {
                    Debug.Log("enemy already died and cant hit player");
                }

                return;
            }

            // Non-forced hits are throttled: with attackRate 1.5, a second hit within 0.5 s of the
            // last one is dropped.
            if (!pForce && Time.time - lastHitPlayer < attackRate / 3f) return;
            lastHitPlayer = Time.time;

            PlayEnemyAttackSound();

            // In multiplayer, hitPlayer is true only when this enemy targets the local player's
            // view; single player always passes true.
            bool hitPlayer = true;
            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
            {
                hitPlayer = playerTargetId == CGameController.Instance.playerObject.PlayerPhotonView.viewID;
            }

            // A positive pDamage overrides the configured damage, and the default -1 falls back to
            // damage. The last argument is false for dummies.
            hittableTarget.RecieveHit(pDamage > 0 ? pDamage : damage, transform, hitPlayer, !isDummy);

            HitAttackTargetAction();
            isAttacking = false;

            // When too close with push-back enabled, the enemy's body is pushed straight away from
            // the target by the curve-derived force.
            if (movementController.IsTooClose() && pushEnemyBack)
            {
                var moveDir = transform.position - movementController.attackTargetTransform.position;
                var pushForce = GetPushBackForce();
                damageHandler.PushBody(moveDir.normalized * pushForce);
            }
        }

        protected virtual void HitAttackTargetAction()
        {
        }

        private void SetIdleSoundIntervals(float pMinIdleTime, float pMaxIdleTime)
        {
            minTimeOfNextIdleSound = pMinIdleTime;
            maxTimeOfNextIdleSound = pMaxIdleTime;
            // Bonus levels stretch the interval: ×2 in multiplayer arenas and ×4 in single player,
            // so 5–10 s becomes 20–40 s in single player.
            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
            {
                if (CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetLevelType() == ELevelType.Bonus)
                {
                    minTimeOfNextIdleSound *= 2f;
                    maxTimeOfNextIdleSound *= 2f;
                }
            }
            else
            {
                if (CSingleton<CZombieKiller>.Instance.levelController
                        .GetLevelInfo(CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapLevel()).levelType ==
                    ELevelType.Bonus)
                {
                    minTimeOfNextIdleSound *= 4f;
                    maxTimeOfNextIdleSound *= 4f;
                }
            }

            // The first threshold is rolled here; later ones are rolled in PlayEnemyIdleSound.
            nextIdleSoundTime = Random.Range(minTimeOfNextIdleSound, maxTimeOfNextIdleSound);
            idleTimeSetFromConfig = true;
        }

        private void SetNextAttack()
        {
            // Example: attackRate 2 at Time.time 10 gives nextAttack between 11.5 and 12.5.
            nextAttack = Time.time + attackRate + Random.Range(0.5f, ATTACK_RATE_DEVIATION);
        }

        protected virtual bool GetAttackType()
        {
            // The base returns true; overrides choose the value Attack stores in useNormalAttack.
            return true;
        }

        [SkipRename]
        protected virtual void UseAttackType()
        {
        }

        private bool IsReadyToAttack()
        {
            // Both the attack cooldown and the spawn start delay must have passed.
            return Time.time > nextAttack && Time.time > activityStart;
        }

        public void SetPhoton(int photonViewId)
        {
            // Any PhotonView already on the object is removed, so only the one added here with the
            // given view id remains.
            if (gameObject.GetComponent<PhotonView>())
            {
                Debug.LogError(this + " has PhotonView attached to it. It should be added from script.");
                Destroy(gameObject.GetComponent<PhotonView>());
            }

            PhotonView = gameObject.AddComponent<PhotonView>();
            // didAwake is set by hand on the newly added view, and then both RPC components are
            // rebound to this enemy.
            PhotonView.didAwake = true;
            PhotonView.viewID = photonViewId;
            PhotonView.enabled = true;
            rpcMaster.Init(this);
            rpcClient.Init(this);
        }

        private void ResetPhotonViewId()
        {
            // Removes the runtime PhotonView; called on death in multiplayer and on return to
            // pool.
            if (PhotonView)
            {
                Destroy(PhotonView);
            }
        }

        private void PlayEnemyAttackSound()
        {
            if (isAttackSoundShooterType)
            {
            }

            // BossWorm plays no attack sound here in either 2D or 3D mode.
            if (isEnemySound2D)
            {
                if (enemyType != EEnemyType.BossWorm)
                {
                    CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAttackSound2D(enemyAttackSound);
                }
            }
            else
            {
                if (enemyType != EEnemyType.BossWorm)
                {
                    CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAttackSound3D(enemyAttackSound,
                        audioHandle);
                }
            }

            // On single-player Sniper levels, every attack also triggers the map's special-round
            // sound.
            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.SinglePlayerGameMode)
            {
                if (CSingleton<CZombieKiller>.Instance.levelController.GetLevelInfo(CSingleton<CZombieKiller>.Instance
                        .playerData.GetMapLevel()).levelType == ELevelType.Sniper)
                {
                    CSingleton<CGameController>.Instance.mapController.PlaySpecialRoundSound();
                }
            }
        }

        private void PlayEnemyIdleSound()
        {
            // When the accumulated time reaches the threshold, it resets the timer, rolls the next
            // threshold, plays the sound in 2D or on this enemy's audio handle, and remembers the
            // source.
            if (idleSoundTimer >= nextIdleSoundTime)
            {
                idleSoundTimer = 0;
                nextIdleSoundTime = Random.Range(minTimeOfNextIdleSound, maxTimeOfNextIdleSound);
                if (isEnemySound2D)
                {
                    lastIdleSoundCache =
                        CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyIdleSound2D(enemyIdleSound);
                }
                else
                {
                    lastIdleSoundCache = CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyIdleSound3D(
                        enemyIdleSound, audioHandle);
                }
            }
        }

        private void PlayEnemyDeathSound()
        {
            // Cuts any idle sound still playing before the death sound starts.
            if (lastIdleSoundCache != null)
            {
                lastIdleSoundCache.Stop();
            }

            if (isEnemySound2D)
            {
                CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyDeathSound2D(enemyDeathSound);
            }
            else
            {
                CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyDeathSound3D(enemyDeathSound, audioHandle);
            }
        }

        public override string ToString()
        {
            // Compact tag from the type and the last two characters of the object name; a name
            // ending in 07 gives @<type>|07. The name needs at least two characters.
            string log = "@" + enemyType + "|" + gameObject.name[gameObject.name.Length - 2] +
                         gameObject.name[gameObject.name.Length - 1];
            return log;
        }

        public string ToStringLong()
        {
            // Multi-line variant with the full name, position and activityStart.
            string log = enemyType + "|" + gameObject.name + "\n";
            log += transform.position + " | ";
            log += activityStart;
            return log;
        }

        public static void Log(string pMessage)
        {
            // Writes to the Enemy channel of the debug logger.
            UberDebug.LogChannel(CLogChannel.Enemy, pMessage);
        }

        public void OnReturnToPool()
        {
            // Clearing isInited lets the next Init run in full.
            isInited = false;
            LeanTween.cancel(gameObject);
            ResetPhotonViewId();
            damageHandler.OnReturnToPool();
            if (animatorController != null) animatorController.ResetAnimatorValues(false);

            // The agent is destroyed here and re-added on the next activation.
            if (movementController != null && movementController.navMeshAgent != null)
            {
                Destroy(movementController.navMeshAgent);
            }
            

            // Deactivating also triggers OnDisable, which stops coroutines and resets rigid
            // components.
            gameObject.SetActive(false);
        }

        public virtual void OnGetFromPool()
        {
            // Caches the pool id component each time the enemy is taken from the pool.
            poolId = GetComponent<CEnemiesPoolId>();
        }

        private bool IsAssigned()
        {
            // Covers every reference Update relies on, including a non-null attack target, so
            // SetAttackTarget must have run before the enemy acts.
            return animatorController != null && animatorController.IsAssigned() && movementController != null &&
                   movementController.IsAssigned() && movementController.attackTargetTransform != null &&
                   _animator != null && damageHandler != null;
        }

        private void LogAssignment()
        {
            // Dumps each reference checked by IsAssigned, to show which one is missing.
            Debug.Log(animatorController + " -- " + animatorController.IsAssigned());
            Debug.Log(movementController + " -- " + movementController.IsAssigned());
            Debug.Log(movementController.attackTargetTransform);
            Debug.Log(_animator);
            Debug.Log(damageHandler);
        }
    }
}
