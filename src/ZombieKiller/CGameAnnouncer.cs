/*
 * Shows killing-spree banners. AddKill counts kills and extends a countdown. Update runs that
 * countdown, and when the count reaches the triple threshold and exceeds the last announced count,
 * it starts a single evaluation coroutine, which plays the sound and image tween for the exact
 * threshold reached. When the countdown runs out, or the announcer is disabled or not initialized,
 * SetDefaultValues clears the spree and increments an achievement for sprees at or above the ultra
 * monster threshold. Until Init is called, Update resets the count every frame.
 */
using System.Collections;
using SolvoTix;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
    public class CGameAnnouncer : CExtendedMonoBehaviour
    {
        private bool announcerInitialized;
        private bool announcerEnabled;

        /// <summary>
        /// Seconds left in the current spree. It is serialized so it can be watched in the
        /// inspector.
        /// </summary>
        [Header("TIME LEFT .. JUST FOR SHOW")]
        [SerializeField]
        private float timeLeft;
        private int killCounter;
        /// <summary>
        /// Kill count at the last evaluation, so the same count is not announced twice.
        /// </summary>
        private int announcedKillingSpreeNum;
        /// <summary>
        /// Keeps Update from starting a second evaluation coroutine while one is still waiting.
        /// </summary>
        private bool announcerCoroutineInUse;
        private enum EAnnouncerEffect
        {
            None = 0,
            Alpha = 1,
            Scale = 2,
            BloodDistortion = 3,
            BloodTurnToLiquid = 4,
        }
        [Header("Killing spree images")]
        [SerializeField]
        [Tooltip("Reference to triple kill image.")]
        private Image tripleKillImage;

        [SerializeField]
        [Tooltip("Reference to multi image.")]
        private Image multiKillImage;

        [SerializeField]
        [Tooltip("Reference to mega image.")]
        private Image megaKillImage;

        [SerializeField]
        [Tooltip("Reference to ultra image.")]
        private Image ultraKillImage;

        [SerializeField]
        [Tooltip("Reference to monster image.")]
        private Image monsterKillImage;

        [SerializeField]
        [Tooltip("Reference to ultra monster image.")]
        private Image ultraMonsterKillImage;

        [Space(10f)]
        [SerializeField]
        [Tooltip("Reference top border of killing spree appearance.")]
        private Transform topBorder;

        [SerializeField]
        [Tooltip("Reference bottom border of killing spree appearance.")]
        private Transform bottomBorder;

        [SerializeField]
        [Tooltip("Reference left border of killing spree appearance.")]
        private Transform leftBorder;

        [SerializeField]
        [Tooltip("Reference right border of killing spree appearance.")]
        private Transform rightBorder;

        /// <summary>
        /// Set while the countdown runs, so the reset after it reaches zero happens once rather
        /// than every frame.
        /// </summary>
        private bool killingSpreeCheck;

        /// <summary>
        /// Countdown length set by the first kill of a spree. Each later kill adds
        /// additionalTimePerKill, so with the defaults three kills give 5 + 0.5 + 0.5 = 6 seconds.
        /// </summary>
        [SerializeField]
        [Tooltip("Delay between kills.")]
        private float baseTimeSinceFirstKill = 5f;

        [SerializeField]
        [Tooltip("Additional time per kill.")]
        private float additionalTimePerKill = 0.5f;

        /// <summary>
        /// Each threshold must match the count exactly, except ultra monster, which fires for every
        /// count at or above it.
        /// </summary>
        [Header("KILLS")]
        [Tooltip("Number of kills necessary for triple.")]
        public int numForTripleKill = 3;

        [Tooltip("Number of kills necessary for multi.")]
        public int numForMultiKill = 4;

        [Tooltip("Number of kills necessary for mega.")]
        public int numForMegaKill = 5;

        [Tooltip("Number of kills necessary for ultra.")]
        public int numForUltraKill = 6;

        [Tooltip("Number of kills necessary for monster.")]
        public int numForMonsterKill = 7;

        [Tooltip("Number of kills necessary for ultra monster.")]
        public int numForUltraMonsterKill = 8;

        private void Awake()
        {
            CAssert.IsAssigned(tripleKillImage);
            CAssert.IsAssigned(multiKillImage);
            CAssert.IsAssigned(megaKillImage);
            CAssert.IsAssigned(ultraKillImage);
            CAssert.IsAssigned(monsterKillImage);
            CAssert.IsAssigned(ultraMonsterKillImage);

            CAssert.IsAssigned(topBorder);
            CAssert.IsAssigned(bottomBorder);
            CAssert.IsAssigned(leftBorder);
            CAssert.IsAssigned(rightBorder);

            // Starts with a cleared spree and all banners fully transparent.
            SetDefaultValues();
            SetImagesDefaultAlpha();
        }

        private void Update()
        {
            if (announcerInitialized)
            {
                if (announcerEnabled)
                {
                    if (timeLeft > 0)
                    {
                        timeLeft -= Time.deltaTime;
                        killingSpreeCheck = true;
                    }
                    else if (killingSpreeCheck)
                    {
                        SetDefaultValues();
                        killingSpreeCheck = false;
                    }

                    // With the defaults, a third kill starts the coroutine. After it records 3, a
                    // fourth kill starts it again for the multi banner.
                    if (!announcerCoroutineInUse && killCounter >= numForTripleKill && killCounter > announcedKillingSpreeNum)
                    {
                        announcerCoroutineInUse = true;
                        StartCoroutine(EvaluateKillsCoroutine());
                    }
                }
                else
                {
                    SetDefaultValues();
                }
            }
            else
            {
                SetDefaultValues();
            }
        }

        public void Init()
        {
            EnableAnnouncer(true);
            announcerInitialized = true;
        }

        public void EnableAnnouncer(bool pValue)
        {
            announcerEnabled = pValue;
        }

        public void AddKill()
        {
            killCounter++;

            if (killCounter == 1)
            {
                // The first kill moves all banners to one shared random spot, where every banner
                // of this spree appears.
                timeLeft = baseTimeSinceFirstKill;
                ChangeAnnouncerImagePosition();
            }
            else
            {
                timeLeft += additionalTimePerKill;
            }
        }

        IEnumerator EvaluateKillsCoroutine()
        {
            // Kills arriving during this wait are included. If the count goes from 3 to 5 in the
            // meantime, only the mega banner plays and triple is skipped.
            yield return new WaitForFixedUpdate();
            yield return new WaitForSeconds(0.15f);

            if (killCounter == numForTripleKill)
            {
                EvaluateKills(ref tripleKillImage, 0.5f, 1.3f, 0.5f, EGameEvaluationSounds.TripleKill);
            }
            if (killCounter == numForMultiKill)
            {
                EvaluateKills(ref multiKillImage, 0.55f, 1.33f, 0.55f, EGameEvaluationSounds.MultiKill);
            }
            if (killCounter == numForMegaKill)
            {
                EvaluateKills(ref megaKillImage, 0.6f, 1.36f, 0.6f, EGameEvaluationSounds.MegaKill);
            }
            if (killCounter == numForUltraKill)
            {
                EvaluateKills(ref ultraKillImage, 0.65f, 1.39f, 0.65f, EGameEvaluationSounds.UltraKill);
            }
            if (killCounter == numForMonsterKill)
            {
                EvaluateKills(ref monsterKillImage, 0.7f, 1.42f, 0.7f, EGameEvaluationSounds.MonsterKill);
            }
            if (killCounter >= numForUltraMonsterKill)
            {
                EvaluateKills(ref ultraMonsterKillImage, 0.7f, 1.45f, 0.7f, EGameEvaluationSounds.UltraMonsterKill);
            }

            // Because the count is recorded here, Update starts another evaluation only after a
            // further kill.
            announcedKillingSpreeNum = killCounter;
            announcerCoroutineInUse = false;
        }

        /// <summary>
        /// Cancels any running tween on the image before starting new ones. The alpha goes from 0
        /// to 1 and the scale from 1.2 to pMaxScale, both ping-ponged once, so the banner fades in
        /// and back out. A random Z tilt between -30 and 10 degrees is then applied.
        /// </summary>
        void EvaluateKills(ref Image pImage,
            float pAlphaTime,
            float pMaxScale,
            float pScaleTime,
            EGameEvaluationSounds pSoundType)
        {
            CSingleton<CZombieKiller>.Instance.soundManager.PlayEvaluationSound2D(pSoundType);
            LeanTween.cancel(pImage.gameObject);
            PlayTweenEffectOnImage(EAnnouncerEffect.Alpha, pImage, 0, 1, pAlphaTime);
            PlayTweenEffectOnImage(EAnnouncerEffect.Scale, pImage, 1.2f, pMaxScale, pScaleTime);
            SetZAxisRotationForImage(pImage, -30, 10);
        }

        void PlayTweenEffectOnImage(EAnnouncerEffect effectType, Image img, float from, float to, float time, int numLoops = 1)
        {
            switch (effectType)
            {
                case EAnnouncerEffect.Alpha: LeanTween.value(img.gameObject,
                        delegate(float x)
                        {
                            SetImageAlpha(img, x);
                        },
                        from, 
                        to, 
                        time)
                        .setLoopPingPong(numLoops);
                        break;
                case EAnnouncerEffect.Scale: LeanTween.value(img.gameObject,
                    delegate(float x)
                    {
                        SetImageScale(img, x);
                    },
                    from, 
                    to, 
                    time)
                    .setLoopPingPong(numLoops);
                    break;
            }
        }

        void SetDefaultValues()
        {
            // Every kill from the ultra monster threshold upward adds one increment. With a
            // threshold of 8, a spree of 10 kills gives 10 - 7 = 3 increments.
            if (killCounter >= numForUltraMonsterKill)
            {
                for (int i = 0, totalUnitsOnClient = killCounter - (numForUltraMonsterKill - 1);
                    i < totalUnitsOnClient;
                    i++)
                    IncreaseAchievement();
            }

            // Zeroing announcedKillingSpreeNum too lets the next spree announce from triple again.
            timeLeft = 0;
            killCounter = 0;
            announcedKillingSpreeNum = 0;
        }

        void IncreaseAchievement()
        {
            CSingleton<CZombieKiller>.Instance.googlePlayServices.IncrementAchievement("YOUR_ACHIEVEMENT_ID", 1);
        }

        /* VISUAL PROCESSING */
        void SetImagesDefaultAlpha()
        {
            SetImageAlpha(tripleKillImage, 0);
            SetImageAlpha(multiKillImage, 0);
            SetImageAlpha(megaKillImage, 0);
            SetImageAlpha(ultraKillImage, 0);
            SetImageAlpha(monsterKillImage, 0);
            SetImageAlpha(ultraMonsterKillImage, 0);
        }

        void SetImageAlpha(Image img, float imgAlpha)
        {
            img.color = new Color(img.color.r, img.color.g, img.color.b, imgAlpha);
        }

        void SetImageScale(Image img, float imgScale)
        {
            img.transform.localScale = new Vector3(imgScale, imgScale, imgScale);
        }


        void SetZAxisRotationForImage(Image img, float eulerZMin, float eulerZMax)
        {
            img.gameObject.transform.rotation = Quaternion.Euler(0,0, Random.Range(eulerZMin, eulerZMax));
        }

        void ChangeAnnouncerImagePosition()
        {
            // Picks a random point between the world positions of the border transforms. Z is
            // always 0.
            float xPos = Random.Range(leftBorder.position.x, rightBorder.position.x);
            float yPos = Random.Range(bottomBorder.position.y, topBorder.position.y);
            float zPos = Random.Range(0f, 0f);

            SetImagePosition(tripleKillImage, xPos, yPos, zPos);
            SetImagePosition(multiKillImage, xPos, yPos, zPos);
            SetImagePosition(megaKillImage, xPos, yPos, zPos);
            SetImagePosition(ultraKillImage, xPos, yPos, zPos);
            SetImagePosition(monsterKillImage, xPos, yPos, zPos);
            SetImagePosition(ultraMonsterKillImage, xPos, yPos, zPos);
        }

        void SetImagePosition(Image img, float xPos, float yPos, float zPos)
        {
            img.gameObject.transform.position = new Vector3(xPos, yPos, zPos);            
        }
    }
}
