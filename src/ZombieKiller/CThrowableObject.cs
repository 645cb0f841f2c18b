/*
 * Base for pooled enemy projectiles. Init binds a projectile to its enemy owner, starts its
 * lifetime clock and, in multiplayer, attaches a PhotonView; derived classes then launch it in
 * ReleaseObject. Update damages the owner's attack target when the projectile comes within
 * distanceToHit, or retires it after duration seconds. DisableAndPoolObject runs once per life,
 * mirrors itself to other clients through an RPC and returns the object to the pool a second
 * later, where Reset restores animator, bones and flags.
 */
using System.Collections.Generic;
using SolvoTix;
using UnityEngine;
using ZombieKiller;

namespace ZombieKiller
{
    public abstract class CThrowableObject : CHittableObject, IPoolable
    {
        #region serialized fields

        /// <summary>
        /// Lifetime in seconds, counted from Init.
        /// </summary>
        [SerializeField, Tooltip("Jak dlouho je kámen aktivní. Po té již nedá damage.")]
        float duration = 5;
        [SerializeField]
        protected float distanceToHit = 3f;
        [SerializeField]
        List<Transform> bones;

        #endregion

        protected int damage = 0;
        protected CAudioHandle audioHandle;
        protected float timeSpawned;
        /// <summary>
        /// Local positions captured in Awake, index-aligned with bones, so Reset can put each bone
        /// back.
        /// </summary>
        private List<Vector3> bonesOrigins = new List<Vector3>();
        protected CEnemyBase owner;
        protected bool isInited = false;
        protected PhotonView photonView;
        /// <summary>
        /// Highest timestamp accepted by the disable RPC, used to drop out-of-order messages.
        /// </summary>
        float lastSyncDisableTimestamp = 0;

        #region unity functions

        void Awake()
        {
            audioHandle = new CAudioHandle(gameObject);

            foreach (var item in bones)
            {
                bonesOrigins.Add(item.localPosition);
            }
        }

        void Update()
        {
            // timeSpawned is set only in Init, and the isInited check keeps an object that was
            // never launched from being retired. Example: duration 5 with Init at 12.0 retires the
            // projectile on the first frame after 17.0.
            if (Time.time - timeSpawned > duration)
            {
                //disable and pool oblast je tu kvuli chybejiciho dokonceni nekterych animaci
                if (isInited)
                    DisableAndPoolObject(false);
                return;
            }

            if (!isInited) return;

            // Distance is measured to the owner's attack target, so that is the only target this
            // check can hit.
            var dist = Vector3.Distance(transform.position, owner.attackTargetHit.position);
            if (!destroyed && dist < distanceToHit)
            {
                owner.HitAttackTarget(false, damage);
                DisableAndPoolObject(false);
            }
        }
        #endregion

        #region virtual methods abstract functions

        public abstract void ReleaseObject();

        protected abstract void PlayDestroySound();
        protected abstract void PlayHitTargetSound();
        #endregion

        #region interface methods

        public void OnPoolInit()
        {
            isInited = false;
        }

        public void OnReturnToPool()
        {
            Reset();
        }

        public void OnGetFromPool()
        {
        }

        #endregion

        #region public methods

        /// <summary>
        /// A second call while initialized is rejected, so one pool cycle belongs to one owner. In
        /// multiplayer, the added PhotonView's id is derived from the owner's view id.
        /// </summary>
        public void Init(CEnemyBase pOwner, int pDamage)
        {
            if (isInited)
            {
                Debug.LogError("multiple Init call.");
                return;
            }

            owner = pOwner;
            damage = pDamage;
            isInited = true;
            timeSpawned = Time.time;
            hittable = true;

            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
            {
                photonView = gameObject.AddComponent<PhotonView>();
                photonView.viewID = CPhotonIdManager.GetThrowableObjectId(pOwner.PhotonView.viewID);
            }
        }
        #endregion

        #region Network RPC

        [PunRPC]
        public void ThrowableObjectDisableAndPool(float pTimestamp, bool pDestroyedByPlayer = true)
        {
            // Example: with 10.5 already accepted, a message stamped 10.2 is ignored; an equal
            // stamp passes.
            if (lastSyncDisableTimestamp > pTimestamp)
            {
                Debug.Log("Old timestamp");
                return;
            }

            lastSyncDisableTimestamp = pTimestamp;
            DisableAndPoolObject(pDestroyedByPlayer);
        }

        #endregion

        #region protected methods

        protected virtual void OnDisableAndPool(bool pDestroyObject)
        {
            anim.SetBool("Destroyed", true);

            if (pDestroyObject)
            {
                PlayDestroySound();
            }
            else
            {
                PlayHitTargetSound();
            }
        }

        protected override void DisableAndPoolObject(bool pDestroyedByPlayer = true)
        {
            // The destroyed guard makes this run once per life. If a client that receives the RPC
            // sends it back, the exchange ends here on the side already destroyed.
            if (destroyed) return;

            if (photonView)
            {
                // Sent before the local work, stamped with Time.time for the check in
                // ThrowableObjectDisableAndPool.
                photonView.RPC("ThrowableObjectDisableAndPool", PhotonTargets.Others, Time.time, pDestroyedByPlayer);
            }

            base.DisableAndPoolObject(pDestroyedByPlayer);
            OnDisableAndPool(pDestroyedByPlayer);
            rigid.isKinematic = true;
            destroyed = true;
            // Reset runs through OnReturnToPool after a one-second delay, so the disable animation
            // and effects get that long to play.
            CSingleton<CZombieKiller>.Instance.poolManager.ReturnToPoolInTime(CSingleton<CZombieKiller>.Instance.poolManager.InteractiveObjects, transform.gameObject, 1f);
        }

        protected virtual void Reset()
        {
            gameObject.SetActive(false);
            anim.Rebind();
            destroyed = false;
            isInited = false;

            foreach (var item in bones)
            {
                // IndexOf returns the first match, so each bone must appear only once in the list.
                item.localPosition = bonesOrigins[bones.IndexOf(item)];
                item.localRotation = Quaternion.identity;
                item.localScale = Vector3.one;
            }

            // The PhotonView added in Init is removed along with its id, so the next Init adds a
            // fresh one.
            if (photonView != null)
            {
                CPhotonIdManager.RemoveId(photonView.viewID);
                Destroy(photonView);
            }
        }
        #endregion
    }
}
