/*
 * Plays a randomised "shooting" flash on a UI image. PlayAnimatedUIEffect first resets both images
 * and stops any running sequence. It then rolls against the configured chance and, for the
 * Shooting type, starts a coroutine. The coroutine fires four bursts; each plays the menu shooting
 * sound and tweens the overlay's alpha 0→1→0, then waits for that tween to finish before the next.
 * The shootingCoroutine handle and LeanTween.cancel on the overlay's object let a reset stop a
 * sequence midway. Start also shows exactly one of two localisation texts, depending on platform.
 */
using System.Collections;
using SolvoTix;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
    public class CAnimateAndPlaySound : MonoBehaviour
    {
        /* PUBLIC */

        /* PROTECTED */

        /* PRIVATE */
        [SerializeField, Tooltip("Reff to static image.")]
        private Image uiImage;
        /// <summary>
        /// Overlay image whose alpha is flashed; it is reset to fully transparent.
        /// </summary>
        [SerializeField, Tooltip("Reff to image for animation.")]
        private Image uiImageForAnimation;
        [SerializeField, Tooltip("AnimationType")]
        private AnimationType animType;
        [SerializeField]
        private bool playEffectOnAwake;
        /// <summary>
        /// Compared with a roll in 0..1 using &lt;=, so 1 always plays and 0.25 plays about one
        /// time in four.
        /// </summary>
        [Header("Chance for effect - range 0f to 1f"), SerializeField]
        private float chanceForEffectToBePlayer;

        [Space(10f), Header("Localisations"), SerializeField]
        private Text rateUsText;
        [SerializeField]
        private Text aboutGameText;

        /// <summary>
        /// Handle of the running flash sequence, kept so a reset can stop it.
        /// </summary>
        private Coroutine shootingCoroutine;

        /* DEBUG */

        /* extra class */

        /* SET, GET */

        /* CONSTRUCTOR */

        /* override */
        private void Awake()
        {
            CAssert.IsAssigned( uiImage );
            CAssert.IsAssigned( uiImageForAnimation );
            CAssert.IsAssigned( rateUsText );
            CAssert.IsAssigned( aboutGameText );
            // Runs the same entry point as an external call, including the chance roll.
            if( playEffectOnAwake )
                PlayAnimatedUIEffect();
        }

        private void Start()
        {
            // On mobile the rate-us text is shown and the about text hidden; elsewhere it is the
            // reverse.
            rateUsText.gameObject.SetActive( CSolvoTix.Platform.IsMobile() );
            aboutGameText.gameObject.SetActive( !CSolvoTix.Platform.IsMobile() );
        }

        /* PUBLIC */
        public void PlayAnimatedUIEffect()
        {
            // Resetting first stops a sequence already in progress, so repeated calls restart the
            // effect instead of running two coroutines on one image.
            DefaultValuesForEffect();

            if( Random.Range( 0f, 1f ) <= chanceForEffectToBePlayer )
            {
                PlayEffect();
            }
        }

        public void StopAnimatedUIEffect()
        {
            DefaultValuesForEffect();
        }

        /* PROTECTED */


        /* PRIVATE */
        #region Effect Logic
        private void PlayEffect()
        {
            switch( animType )
            {
                case AnimationType.Shooting:
                    // StartCoroutine cannot run on an inactive object, so the effect is skipped
                    // while the component or its GameObject is disabled.
                    if( isActiveAndEnabled )
                        shootingCoroutine = StartCoroutine( PlayShootingEffect() );
                    break;
            }
        }

        IEnumerator PlayShootingEffect()
        {
            // The first burst starts on the next fixed update, not in the frame that requested it.
            yield return new WaitForFixedUpdate();

            bool waitForAnimation = true;
            // Each burst draws its own duration; ping-pong with one loop goes up and back, so this
            // burst lasts about 0.16–0.22 s.
            float lenghtAnim = Random.Range( 0.08f, 0.11f );
            CSingleton<CZombieKiller>.Instance.soundManager.PlayMenuSound2D( EMenuSound.MenuShootingEffect );
            // Only alpha changes; the overlay keeps its current RGB.
            LeanTween.value( uiImageForAnimation.gameObject, x => {
                uiImageForAnimation.color = new Color( uiImageForAnimation.color.r, uiImageForAnimation.color.g, uiImageForAnimation.color.b, x );
            }, 0f, 1f, lenghtAnim ).setLoopPingPong( 1 ).setOnComplete( () =>
            {
                // The completion callback is the only thing that ends the wait loop below.
                waitForAnimation = false;
            } );

            // Polls once per fixed update until the tween reports completion.
            while( waitForAnimation )
            {
                yield return new WaitForFixedUpdate();
            }

            waitForAnimation = true;
            // Second burst is the shortest, 0.02–0.08 s each way.
            lenghtAnim = Random.Range( 0.02f, 0.08f );
            CSingleton<CZombieKiller>.Instance.soundManager.PlayMenuSound2D( EMenuSound.MenuShootingEffect );
            LeanTween.value( uiImageForAnimation.gameObject, x => {
                uiImageForAnimation.color = new Color( uiImageForAnimation.color.r, uiImageForAnimation.color.g, uiImageForAnimation.color.b, x );
            }, 0f, 1f, lenghtAnim ).setLoopPingPong( 1 ).setOnComplete( () =>
            {
                waitForAnimation = false;
            } );

            while( waitForAnimation )
            {
                yield return new WaitForFixedUpdate();
            }

            waitForAnimation = true;
            // Third and fourth bursts use 0.05–0.11 s and 0.05–0.09 s each way.
            lenghtAnim = Random.Range( 0.05f, 0.11f );
            CSingleton<CZombieKiller>.Instance.soundManager.PlayMenuSound2D( EMenuSound.MenuShootingEffect );
            LeanTween.value( uiImageForAnimation.gameObject, x => {
                uiImageForAnimation.color = new Color( uiImageForAnimation.color.r, uiImageForAnimation.color.g, uiImageForAnimation.color.b, x );
            }, 0f, 1f, lenghtAnim ).setLoopPingPong( 1 ).setOnComplete( () =>
            {
                waitForAnimation = false;
            } );

            while( waitForAnimation )
            {
                yield return new WaitForFixedUpdate();
            }

            waitForAnimation = true;
            lenghtAnim = Random.Range( 0.05f, 0.09f );
            CSingleton<CZombieKiller>.Instance.soundManager.PlayMenuSound2D( EMenuSound.MenuShootingEffect );
            LeanTween.value( uiImageForAnimation.gameObject, x => {
                uiImageForAnimation.color = new Color( uiImageForAnimation.color.r, uiImageForAnimation.color.g, uiImageForAnimation.color.b, x );
            }, 0f, 1f, lenghtAnim ).setLoopPingPong( 1 ).setOnComplete( () =>
            {
                waitForAnimation = false;
            } );

            while( waitForAnimation )
            {
                yield return new WaitForFixedUpdate();
            }
        }
        #endregion

        #region Default values
        private void DefaultValuesForEffect()
        {
            // Types other than Shooting, including None, have nothing to reset.
            switch( animType )
            {
                case AnimationType.Shooting:
                    ShootingEffectDefaults();
                    break;
            }
        }

        private void ShootingEffectDefaults()
        {
            if( shootingCoroutine != null )
            {
                // Stopping the coroutine alone would leave a started tween still writing alpha;
                // the cancel below stops that too.
                StopCoroutine( shootingCoroutine );
                shootingCoroutine = null;
            }
            // The static image goes back to full opacity and the overlay to zero, which is the
            // resting look between flashes.
            uiImage.color = new Color( uiImage.color.r, uiImage.color.g, uiImage.color.b, 1f );
            uiImageForAnimation.color = new Color( uiImageForAnimation.color.r, uiImageForAnimation.color.g, uiImageForAnimation.color.b, 0f );
            LeanTween.cancel( uiImageForAnimation.gameObject );
        }
        #endregion

        /// <summary>
        /// None plays and resets nothing.
        /// </summary>
        private enum AnimationType
        {
            None,
            Shooting
        }
    }
}
