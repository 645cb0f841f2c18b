/*
 * Plays a one-shot UI effect made of two optional kinds: a ParticleSystem that is shown and
 * fast-forwarded after a delay, and pooled Image copies that are tweened from one Transform to
 * another. Each serialized ParticleType describes one pool. Awake makes one empty list per type,
 * Start pre-fills each pool when tween particles are enabled, and every play tops the pool up so
 * that at least localPoolSize idle copies exist. Straight then marks up to that many idle copies
 * as tweening and flies them with LeanTween. Its completion callback hides each copy and clears
 * the flag, so the Tweening flag alone says whether a pooled copy is free.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SolvoTix {
    public class CUIEffects : CExtendedMonoBehaviour {
        /// <summary>
        /// Gates both the assertion in Awake and the particle-system half of CallParticleEffect.
        /// </summary>
        [Header("1. Particle system")]
        [Space(10)]
        [SerializeField]
        [TooltipAttribute("Nepovinne! Play particle system - if it is true it will be played - implicit false")]
        private bool playParticleSystem = false;
        [SerializeField]
        [TooltipAttribute("Nepovinne! Particle system reference")]
        private ParticleSystem particleSystemEffect;

        /// <summary>
        /// Seconds that PlayParticleSystemWithDelay waits before the system's object is shown.
        /// </summary>
        [Space(10)]
        [SerializeField]
        [TooltipAttribute("Nepovinne! Play particle system - with delay")]
        private float delayParticleSystem;

        /// <summary>
        /// Gates the pre-filling of pools in Start and the tween half of CallParticleEffect.
        /// PlayTweenParticle ignores it, because the pool is topped up on demand anyway.
        /// </summary>
        [Header("2. Tween Particles")]
        [SerializeField]
        [TooltipAttribute("Nepovinne! Play tween effect - if it is true it will be played - implicit false")]
        private bool playTweenParticles = false;
        [SerializeField]
        private ParticleType[] particleTypes;
        /// <summary>
        /// Seconds handed to ParticleSystem.Simulate, which fast-forwards the system by that much
        /// when it is shown.
        /// </summary>
        [SerializeField]
        [TooltipAttribute("Nepovinne! Time of particle simulation")]
        private float particleSimulationTime = 1f;

        //***************************************

        private List<Particle>[] listForEachParticleType;
        /// <summary>
        /// Only PlayTweenParticle stores its coroutine here, and each call replaces the previous
        /// handle.
        /// </summary>
        Coroutine cacheCoroutine;

        /// <summary>
        /// Inspector description of one pool. Its index in particleTypes is also the index of its
        /// list in listForEachParticleType.
        /// </summary>
        [System.Serializable]
        private class ParticleType {
            [SerializeField]
            [TooltipAttribute("Povinné! One of objects to pool ")]
            private Image sourceImageToPool;

            /// <summary>
            /// Serves both as the number of copies Init creates and as the number of copies each
            /// play launches.
            /// </summary>
            [Space(10)]
            [SerializeField]
            [TooltipAttribute("Povinné! Size of pool for this particle ")]
            private int localPoolSize;

            [Space(10)]
            [SerializeField]
            [TooltipAttribute("Povinné! Beginning position ")]
            private Transform fromPosition;

            [Space(10)]
            [SerializeField]
            [TooltipAttribute("Povinné! End position ")]
            private Transform toPosition;

            [Space(10)]
            [SerializeField]
            [TooltipAttribute("Povinné! Holder")]
            private GameObject particlesHolder;

            [Space(10)]
            [SerializeField]
            [TooltipAttribute("Povinné! - implicit -> Effect.none")]
            private Effect tweenEffect;

            [Space(10)]
            [SerializeField]
            [TooltipAttribute("Nepovinne! Play tween particle type - with delay")]
            private float delayTweenParticleType;

            /// <summary>
            /// Added to fromPosition's world position at each launch. destinationOffset is added to
            /// toPosition's position in the same way.
            /// </summary>
            [Space(10)]
            [SerializeField]
            [TooltipAttribute("Povinné! Beginning position offset")]
            private Vector3 beginningOffset = Vector3.zero;
            [Space(10)]
            [SerializeField]
            [TooltipAttribute("Povinné! End position offset")]
            private Vector3 destinationOffset = Vector3.zero;

            /// <summary>
            /// Base flight time. Each copy varies it randomly by up to a fifth, so 1 becomes a
            /// value between 0.8 and 1.2.
            /// </summary>
            [Space(10)]
            [SerializeField]
            [TooltipAttribute("Povinné! Time of tween - implicit -> 1f")]
            private float tweenTime = 1f;

            public Image GetSourceImageToPool { get { return sourceImageToPool; } }
            public int GetLocalPoolSize { get { return localPoolSize; } }
            public Transform GetFromPosition { get { return fromPosition; } }
            public Vector3 GetBeginningOffset { get { return beginningOffset; } }
            public Transform GetToPosition { get { return toPosition; } }
            public Vector3 GetDestinationOffset { get { return destinationOffset; } }
            public GameObject GetParticlesHolder { get { return particlesHolder; } }
            public Effect GetTweenEffect { get { return tweenEffect; } }
            public float GetTweenTime { get { return tweenTime; } }
            public float GetDelayTweenParticleType { get { return delayTweenParticleType; } }
        }

        /// <summary>
        /// One pooled copy. It holds the type's transforms rather than their positions, so moving
        /// those transforms changes where later launches start and end.
        /// </summary>
        private class Particle {
            private readonly GameObject objectToPool;
            private readonly Transform fromPosition;
            private readonly Transform toPosition;
            private readonly Vector3 beginningOffset;
            private readonly Vector3 destinationOffset;

            private bool tweening = false;
            private Transform particleTransform;

            public Particle(GameObject objectToPool, Transform fromPosition, Vector3 beginningOffset, Transform toPosition, Vector3 destinationOffset) {
                this.objectToPool = objectToPool;
                this.fromPosition = fromPosition;
                this.toPosition = toPosition;
                this.beginningOffset = beginningOffset;
                this.destinationOffset = destinationOffset;
                particleTransform = this.objectToPool.transform;
            }
            public Transform ParticleTransform { get { return particleTransform; } set { particleTransform = value; } }
            public bool Tweening { get { return tweening; } set { tweening = value; } }
            public GameObject ObjectToPool { get { return objectToPool; } }
            public Transform FromPosition { get { return fromPosition; } }
            public Transform ToPosition { get { return toPosition; } }
            public Vector3 BeginningOffset { get { return beginningOffset; } }
            public Vector3 DestinationOffset { get { return destinationOffset; } }
        }

        /// <summary>
        /// With none, the pool is still topped up, but nothing is launched.
        /// </summary>
        private enum Effect {
            none,

            tweenStraight,
            tweenExplosionThanStraight
        }

        /// <summary>
        /// List i pools the copies of particleTypes[i]. Every pool method indexes both arrays with
        /// the same index.
        /// </summary>
        private void Awake() {
            listForEachParticleType = new List<Particle>[particleTypes.Length];
            for (int i = 0; i < listForEachParticleType.Length; i++) {
                listForEachParticleType[i] = new List<Particle>();
            }

            // Asserted only when the system is enabled, since it is optional otherwise.
            if (playParticleSystem)
                CAssert.IsAssigned(particleSystemEffect);
        }

        /// <summary>
        /// Pre-creates every pool so the first play finds enough idle copies and instantiates
        /// nothing.
        /// </summary>
        private void Start() {
            if (playTweenParticles)
                Init();
        }

        /// <summary>
        /// Hides the system's object. Only PlayParticleSystemWithDelay turns it back on.
        /// </summary>
        private void OnDisable() {
            if (particleSystemEffect != null) {
                particleSystemEffect.gameObject.SetActive(false);
            }
        }

        private void OnDestroy() {
            if (cacheCoroutine != null)
                StopCoroutine(cacheCoroutine);
        }

        /// <summary>
        /// Each enabled kind runs independently after its own delay.
        /// </summary>
        public void CallParticleEffect() {
            if (playParticleSystem)
                PlayParticleSimulation();

            if (playTweenParticles)
                PlayTweenParticles();
        }

        /// <summary>
        /// Replaces the target only. playParticleSystem and the Awake assertion are not revisited.
        /// </summary>
        public void SetParticleSystem(ParticleSystem pParticleSystem) {
            particleSystemEffect = pParticleSystem;
        }

        /// <summary>
        /// Plays one type after that type's delay. An index outside particleTypes logs an error and
        /// starts nothing.
        /// </summary>
        public void PlayTweenParticle(int pIndex) {
            if (pIndex < 0 || pIndex >= particleTypes.Length) {
                CDebug.LogError("Bad index");
                return;
            }
            cacheCoroutine = StartCoroutine(PlayTweenParticlesWithDelay(particleTypes[pIndex].GetDelayTweenParticleType, pIndex));
        }

        /// <summary>
        /// Starts one coroutine per type, each waiting its own delay, so types with different
        /// delays start at different times.
        /// </summary>
        private void PlayTweenParticles() {
            for (int i = 0; i < particleTypes.Length; i++) {
                StartCoroutine(PlayTweenParticlesWithDelay(particleTypes[i].GetDelayTweenParticleType, i));
            }
        }

        /// <summary>
        /// The pool is topped up after the wait, right before launch, so copies still in flight
        /// from an earlier play are counted as busy at that moment.
        /// </summary>
        private System.Collections.IEnumerator PlayTweenParticlesWithDelay(float time, int index) {
            yield return new WaitForSeconds(time);
            IncreasePoolIfNeeded(index, particleTypes[index].GetLocalPoolSize);

            switch (particleTypes[index].GetTweenEffect) {
                case Effect.none:
                    break;
                case Effect.tweenStraight:
                    Straight(false, index, particleTypes[index].GetTweenTime, particleTypes[index].GetLocalPoolSize);
                    break;
                case Effect.tweenExplosionThanStraight:
                    Straight(true, index, particleTypes[index].GetTweenTime, particleTypes[index].GetLocalPoolSize);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Counts idle copies, stopping at localPoolSize, and creates the shortfall. For example, a
        /// pool of 5 with 3 still tweening and localPoolSize 4 gives free = 2 and diff = 2, so the
        /// pool grows to 7.
        /// </summary>
        private void IncreasePoolIfNeeded(int particleTypeIndex, int localPoolSize) {
            int free = 0;
            foreach (var item in listForEachParticleType[particleTypeIndex]) {
                if (!item.Tweening) {
                    if (free >= localPoolSize)
                        break;

                    free++;
                }
            }

            int diff = localPoolSize - free;

            if (diff <= 0)
                return;

            if (diff > 0) {
                var type = particleTypes[particleTypeIndex];
                InstantiateParticlesOfType(type, diff, particleTypeIndex);
            }
        }

        /// <summary>
        /// Fills each pool with exactly its localPoolSize copies.
        /// </summary>
        private void Init() {
            for (int i = 0; i < particleTypes.Length; i++) {
                ParticleType tmpType = particleTypes[i];
                InstantiateParticlesOfType(tmpType, tmpType.GetLocalPoolSize, i);
            }
        }

        /// <summary>
        /// Clones the source image under the holder, inactive and idle, and appends each clone to
        /// the type's list.
        /// </summary>
        private void InstantiateParticlesOfType(ParticleType tmpType, int poolSize, int pParticleTypeIndex) {
            for (int i = 0; i < poolSize; i++) {
                GameObject go = Instantiate(tmpType.GetSourceImageToPool.gameObject, tmpType.GetParticlesHolder.transform);
                go.SetActive(false);
                Particle pt = new Particle(go, tmpType.GetFromPosition, tmpType.GetBeginningOffset, tmpType.GetToPosition, tmpType.GetDestinationOffset);
                listForEachParticleType[pParticleTypeIndex].Add(pt);
            }
        }

        /// <summary>
        /// Takes the first localPoolSize idle copies in list order and launches each one.
        /// </summary>
        private void Straight(bool explosion, int particleTypeIndex, float tweenTime, int localPoolSize) {
            int usedPool = 0;
            foreach (var pt in listForEachParticleType[particleTypeIndex]) {
                if (pt.Tweening)
                    continue;

                if (usedPool >= localPoolSize)
                    break;
                else
                    usedPool++;

                pt.Tweening = true;

                // The start position is saved in tmpPosition so the completion callback can put
                // the copy back there.
                pt.ParticleTransform.position = pt.FromPosition.position + pt.BeginningOffset;
                Vector3 tmpPosition = pt.ParticleTransform.position;

                // An explosion starts small at 0.1 and grows to 0.7 during the burst. A straight
                // flight starts at 0.7 directly.
                if (explosion)
                    pt.ParticleTransform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
                else
                    pt.ParticleTransform.localScale = new Vector3(0.7f, 0.7f, 0.7f);

                pt.ObjectToPool.SetActive(true);


                // Worked example: with tweenTime 1, the random part lies in [-0.2, 0.2]. If it is
                // 0.1, time is 1.1 and explodesTime is 0.55.
                float time = tweenTime + GetRandom(-(tweenTime / 5), tweenTime / 5);
                float explodesTime = time / 2;

                // The burst phase grows the copy to 0.7 and moves it up to 100 units away in x and
                // y from its start over explodesTime.
                if (explosion) {
                    LeanTween.scale(pt.ObjectToPool, new Vector3(0.7f, 0.7f, 0.7f), explodesTime); ;
                    LeanTween.move(pt.ObjectToPool, new Vector3(pt.ParticleTransform.position.x + GetRandom(-100, 100), pt.ParticleTransform.position.y + GetRandom(-100, 100), pt.ParticleTransform.position.z), explodesTime).setEase(LeanTweenType.easeInOutQuad);
                }
                else
                    explodesTime = 0;

                // The second phase waits explodesTime * 1.2, which is 0.66 in the example. The
                // shrink to 0.1 then ends at 1.76, while the move, lasting time * 1.1, ends at
                // 1.87, so the copy reaches its target already small.
                LeanTween.scale(pt.ObjectToPool, new Vector3(0.1f, 0.1f, 0.1f), time).setDelay(explodesTime * 1.2f).setEase(LeanTweenType.easeInCirc);

                // The move's completion returns the copy to the pool: it is hidden, put back at
                // its start, has its rotation reset and is marked idle. Its scale is set again at
                // the next launch.
                LeanTween.move(pt.ObjectToPool, pt.ToPosition.position + pt.DestinationOffset, time * 1.1f).setEase(LeanTweenType.easeInOutQuad).setDelay(explodesTime * 1.2f).setOnComplete(() => {
                    pt.ObjectToPool.SetActive(false);
                    pt.ParticleTransform.position = tmpPosition;
                    pt.ParticleTransform.rotation = Quaternion.identity;
                    pt.Tweening = false;
                });
            }
        }

        //***************************************************************************

        private void PlayParticleSimulation() {
            // Does nothing when no system is assigned.
            if (particleSystemEffect != null)
                StartCoroutine(PlayParticleSystemWithDelay(delayParticleSystem));
        }

        /// <summary>
        /// The object is activated before Simulate so the system is visible when it is advanced.
        /// </summary>
        private System.Collections.IEnumerator PlayParticleSystemWithDelay(float time) {
            yield return new WaitForSeconds(time);

            particleSystemEffect.gameObject.SetActive(true);
            particleSystemEffect.Simulate(particleSimulationTime);
        }

        private void PauseParticleSimulation() {
            if (particleSystemEffect != null)
                particleSystemEffect.Pause();
        }

        //***************************************************************************

        private float GetRandom(float leftInclusive, float rightInclusive) {
            // This is the float overload of Random.Range, so both bounds can be returned.
            return Random.Range(leftInclusive, rightInclusive);
        }
    }
}
