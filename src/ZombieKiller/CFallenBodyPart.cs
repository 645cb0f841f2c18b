/*
 * Detaches a body part from an enemy, lets it fall, then sinks it into the ground. Init records
 * the part's local pose on its first call. On every call it restores that pose under the given
 * parent, hidden and kinematic, and Reinit repeats this with the stored parent. FallOff shows the
 * part, enables physics, applies the force, moves it under the shared body-parts holder and
 * schedules FadeOut. FadeOut freezes physics and tweens the part downward.
 */
using UnityEngine;
using SolvoTix;

namespace ZombieKiller
{
    [RequireComponent(typeof(BoxCollider)), RequireComponent(typeof(Rigidbody))]
    public class CFallenBodyPart : CExtendedMonoBehaviour
    {
        [SerializeField] [Tooltip("Pokud do něj lze po odpadnutí střílet.")] bool hittable = true;
        [SerializeField] [Tooltip("Za jak dlouho se začne propadat do země.")] int fadeDelay = 5;
        [SerializeField] [Tooltip("Jak hluboko se propadne do země.")] float fadeOutToGroundDepth = 2;
        [SerializeField] [Tooltip("Jak dlouho se bude propadat do země.")] float fadeDuration = 2;
        
        [System.NonSerialized]
        public Transform parent;

        Vector3 initialLocalPosition;
        Quaternion initialLocalRotation;
        Vector3 initialLocalScale;

        bool firstInitDone = false;


        void Awake()
        {
            // If the layer is anything other than 13, the mismatch is logged and the layer is
            // forced to 13.
            if (gameObject.layer != 13)
            {
                Debug.LogError(gameObject.name + " wrong layer! " + gameObject.layer);
                gameObject.layer = 13;
            }
            if (!hittable)
            {
                collider.enabled = false;
            }
        }

        /// <summary>
        /// The pose is captured only once, so later Init calls put the part back in its original
        /// pose even after it has fallen.
        /// </summary>
        void FirstInit()
        {
            initialLocalPosition = transform.localPosition;
            initialLocalRotation = transform.localRotation;
            initialLocalScale = transform.localScale;
            firstInitDone = true;
        }

        public void Init(Transform pParent)
        {
            if(!firstInitDone)
            {
                FirstInit();
            }

            parent = pParent;
            transform.parent = parent;
            transform.localPosition = initialLocalPosition;
            transform.localRotation = initialLocalRotation;
            transform.localScale = initialLocalScale;
            rigid.isKinematic = true;
            gameObject.SetActive(false);
        }

        public void FallOff(Vector3 pForce)
        {
            rigid.isKinematic = false;
            gameObject.SetActive(true);
            rigid.AddForce(pForce);
            // Reparenting to the holder stops the detached part from following the enemy's
            // transform.
            transform.parent = CSingleton<CZombieKiller>.Instance.enemyBodyPartsHolder;

            this.Timer(FadeOut, fadeDelay);
        }

        public void Reinit()
        {
            Init(parent);
        }

        void FadeOut()
        {
            // Guards against a FallOff timer that fires after Init has hidden the part again.
            if(!gameObject.activeSelf)
            {
                Debug.LogError(gameObject.name + " is inactive! This should not be called!");
                return;
            }
            rigid.isKinematic = true;
            // For example, a local y of 0.3 with a depth of 2 sinks to -1.7 over fadeDuration
            // seconds.
            LeanTween.moveLocalY(gameObject, gameObject.transform.localPosition.y - fadeOutToGroundDepth, fadeDuration);
        }
    }
}
