/*
 * Points an on-screen arrow at one enemy that is off screen on this indicator's side, and fades
 * the arrow in and out. The manager offers candidates through IsOnThisSide and SetTrackedEnemy,
 * and SetTrackedEnemy keeps only the closer enemy. Each frame, Update drops an enemy that has left
 * the side, rotates the anchor by the signed horizontal angle to it, and sets alpha from how soon
 * it can attack. LeanTween alpha tweens run the show and hide fades. Two flags keep Update from
 * overwriting alpha during a fade and keep a hide fade from restarting every frame.
 */
using UnityEngine;
using UnityEngine.UI;

using SolvoTix;

namespace ZombieKiller
{
    /// <summary>
    /// Ukazatel směru k nejbližšímu nepříteli na dané straně obrazovky.
    /// </summary>
    public class CEnemyIndicator : MonoBehaviour
    {
        //------------------------------------------------------------------------
        private enum Side
        {
            None,
            Left,
            Right
        }

        //------------------------------------------------------------------------
        private static float INDICATOR_OFFSET = 90f;
        private const int MAX_TRACKED_DISTANCE = 20;
        private const int MAX_TRACKED_TIME_TO_REACH_PLAYER = 14;

        [SerializeField]
        [Tooltip("Bod, okolo kterého se ukazatel otáčí.")]
        private RectTransform arrowAnchor;
        [SerializeField]
        [Tooltip("Celý ukazatel (ikona + šipka).")]
        private Image indicator;       
        [SerializeField]
        [Tooltip("Šipka.")]
        private Image arrow;
        /// <summary>
        /// None makes IsOnThisSide accept any off-screen enemy; Left and Right accept only enemies
        /// with a positive or negative signed angle.
        /// </summary>
        [SerializeField] private Side side = Side.None;
        /// <summary>
        /// Set only through SetTrackedEnemy or cleared by Update; null or a dead enemy makes Update
        /// start hiding the indicator.
        /// </summary>
        public CEnemyBase trackedEnemy;

        [SerializeField] private CEnemyIndicatorManager manager;

        /// <summary>
        /// True from SwitchTrackedEnemy until its fade-in tween completes, so Update does not fight
        /// the tween by writing alpha directly.
        /// </summary>
        private bool isAlphaBlending;
        /// <summary>
        /// Guards HideIndicator so the fade-out tween starts once rather than every frame while no
        /// enemy is tracked.
        /// </summary>
        private bool isIndicatorHiding;

        //------------------------------------------------------------------------
        private void Awake()
        {
            CAssert.IsAssigned(arrowAnchor);
            CAssert.IsAssigned(arrow);
            CAssert.IsAssigned(indicator);
            CAssert.IsAssigned(manager);
            // Runs with the default true, so the images start enabled but fully transparent.
            Init();
        }


        //------------------------------------------------------------------------
        public void Init(bool pSetVisible = true)
        {
            arrow.enabled = pSetVisible;
            indicator.enabled = pSetVisible;
            // Alpha 0 means nothing shows until a tween or Update raises it.
            arrow.color = new Color(1f, 1f, 1f, 0f);
            indicator.color = new Color(1f, 1f, 1f, 0f);
        }


        //------------------------------------------------------------------------
        private void Update()
        {
            if (trackedEnemy && trackedEnemy.isAlive)
            {
                // Off-screen checks run every frame here, while the manager only offers new
                // enemies every quarter second.
                if (!IsOnThisSide(trackedEnemy))
                {
                    //Není-li nepřítel na této straně, přestat jej sledovat a počkat na aktualizaci z manageru
                    trackedEnemy = null;
                    // Alpha is left as it is; on the next frame the null enemy sends Update to
                    // HideIndicator.
                    return;
                }

                // Cleared so that losing this enemy later starts a new fade-out.
                isIndicatorHiding = false;

                //Zjištění směru k nemrtvému
                Transform cameraForward = CGameController.Instance.playerController.cameraForward;
                Vector3 directionTo = (trackedEnemy.transform.position - cameraForward.position).normalized;
                // The Y of the cross product is positive when the enemy lies to the right of the
                // view direction.
                float dotX = Vector3.Cross(cameraForward.forward, directionTo).y;
                float angle = Vector3.Angle(cameraForward.forward, directionTo);
                // Mathf.Sign returns 1 for zero, so an enemy dead ahead or dead behind is also
                // treated as right and gets a negative angle.
                if (Mathf.Sign(dotX) > 0f)
                {
                    //Na druhé straně
                    angle = angle * -1f;
                }

                //Rotace ukazatele
                angle = angle - INDICATOR_OFFSET;
                // Left-side angles are positive and right-side ones negative. An enemy 90° to the
                // left gives 90 − 90 = 0, and one 90° to the right gives −90 − 90 = −180.
                arrowAnchor.eulerAngles =  new Vector3(0f, 0f, angle);

                //Nastavení alfy indkátoru a šipky - pokud neprobíhá aktivace/dezakitvace
                if(!isAlphaBlending)
                {
                    // While the fade-in tween is running, alpha is left to the tween.
                    float newAlpha = GetTrackedEnemyVisibilityValue();

                    indicator.color = new Color(1f, 1f, 1f, newAlpha);
                    arrow.color = new Color(1f, 1f, 1f, newAlpha);
                }

            }
            else
            {
                //Ukazatel není aktivní
                HideIndicator();
            }
        }


        //------------------------------------------------------------------------
        public void SetTrackedEnemy(CEnemyBase pEnemy)
        {
            // A live enemy is replaced only by a strictly closer one; offering the same enemy
            // again gives equal distances and changes nothing.
            if (trackedEnemy && trackedEnemy.isAlive)
            {
                // Both distances come from the same call with the same arguments, so the
                // comparison is like for like.
                float newDistance = pEnemy.movementController.GetDistanceToAttackTarget(true, true);
                float currenttDistance = trackedEnemy.movementController.GetDistanceToAttackTarget(true, true);

                if (newDistance < currenttDistance)
                {
                    //Je-li nový nepřítel blíž, tak zobrazit
                    SetIndicatorActive();
                    SwitchTrackedEnemy(pEnemy);
                }
            }
            else
            {
                //Pokud je ukazatel neaktivní, nastavit aktivní a začít sledovat nového
                SetIndicatorActive();
                // With nothing live to compare against, any offered enemy is taken at once.
                SwitchTrackedEnemy(pEnemy);
            }
        }


        //------------------------------------------------------------------------
        private void SetIndicatorActive()
        {
            //Zapnutí ukazatele
            indicator.gameObject.SetActive(true);

            //Bugfix nořstejného sorting orderu, který způsoboval nevykreslení rámečku ukazatele.
            manager.indicatorSubCanvas.enabled = false;
            // The sub-canvas belongs to the manager, so toggling it also affects the other side's
            // indicator. The two lines must stay together, because stopping after the first would
            // leave every indicator undrawn.
            manager.indicatorSubCanvas.enabled = true;
        }


        //------------------------------------------------------------------------
        private void SwitchTrackedEnemy(CEnemyBase pEnemy)
        {
            trackedEnemy = pEnemy;
            // The target alpha is computed after the new enemy is assigned, because the visibility
            // method reads trackedEnemy.
            float alphaValue = GetTrackedEnemyVisibilityValue();

            isIndicatorHiding = false;
            isAlphaBlending = true;

            // Cancelling first stops a running hide tween, whose completion would otherwise
            // deactivate the indicator that was just shown.
            LeanTween.cancel(arrow.gameObject);
            LeanTween.cancel(indicator.gameObject);
            // The duration is half the target alpha: a target of 1 fades in over 0.5 s, and a
            // target of 0 finishes at once.
            LeanTween.alpha(arrow.rectTransform, alphaValue, alphaValue / 2f);
            // Only the indicator tween reports completion; both tweens have the same duration, so
            // they end together.
            LeanTween.alpha(indicator.rectTransform, alphaValue, alphaValue / 2f).setOnComplete(SetAlphaBlendingComplete);            
        }


        //------------------------------------------------------------------------
        private void SetAlphaBlendingComplete()
        {
            isAlphaBlending = false;
        }        


        //------------------------------------------------------------------------
        /// <summary>
        /// Postupně zprůhlední ukazatel.
        /// Schová se až má nulovu transparentnost.
        /// </summary>
        private void HideIndicator()
        {
            // Without this guard, every frame with no enemy would cancel and restart the fade.
            if (!isIndicatorHiding)
            {
                //Spustit animaci vypínání ukazatele
                isIndicatorHiding = true;

                LeanTween.cancel(arrow.gameObject);
                LeanTween.cancel(indicator.gameObject);
                // The fade lasts half the current alpha, so a fully visible arrow takes 0.5 s and
                // an invisible one hides at once.
                LeanTween.alpha(arrow.rectTransform, 0f, arrow.color.a / 2f);
                LeanTween.alpha(indicator.rectTransform, 0f, indicator.color.a / 2f).setOnComplete(SetIndicatorHidden);
            }
        }


        //------------------------------------------------------------------------
        private void SetIndicatorHidden()
        {
            // Deactivating only happens when the fade-out completes, so the arrow is already
            // transparent by then.
            indicator.gameObject.SetActive(false);
            isIndicatorHiding = false;
        }


        //------------------------------------------------------------------------
        private float GetTrackedEnemyVisibilityValue()
        {
            //Orientační čas, za který nepřítel zaútočí
            float distance = trackedEnemy.movementController.GetDistanceToAttackTarget(true, true);
            float speed = trackedEnemy.movementController.currentMovingSpeed;
            // Only the distance beyond attack range counts. For example, 10 away with range 2
            // leaves 8.
            float tt = Mathf.Max(distance - trackedEnemy.attackRange, 0f);
            // A stopped enemy is divided by 1 rather than 0. Continuing the example, 8 at speed 4
            // gives 2 s, which the curve is then evaluated at.
            float timeToAttack = tt / (speed > 0 ? speed : 1f);

            //Nepřítel je moc blízko - ukazatel není užitečný
            if (timeToAttack < 1.5f)
            {
                // For example, 5 away with range 2 at speed 4 gives 0.75 s, which is below 1.5, so
                // the curve is read at 0.
                timeToAttack = 0;
            }
            // The alpha range is whatever the manager's curve returns; no clamping is applied
            // here.
            float alpha = manager.visibilityCurve.Evaluate(timeToAttack);

            // This override beats the curve, so bosses and enemies already in attack range always
            // show at full alpha.
            if (trackedEnemy.movementController.IsInAttackRange() || trackedEnemy.isBoss)
            {
                //Je-li nepřítel na útok, bude ukazatel plně viditelný
                alpha = 1f;
            }

            return alpha;
        }



        //------------------------------------------------------------------------
        /// <summary>
        /// Vrátí, zda je nepřítel na straně indikátoru (např. vlevo, vpravo)
        /// </summary>
        public bool IsOnThisSide(CEnemyBase pEnemy)
        {
            //Zjištění směru k nemrtvému
            Transform cameraForward = CGameController.Instance.playerController.cameraForward;
            Vector3 directionTo = (pEnemy.transform.position - cameraForward.position).normalized;
            float dotX = Vector3.Cross(cameraForward.forward, directionTo).y;
            float angle = Vector3.Angle(cameraForward.forward, directionTo);
            if (Mathf.Sign(dotX) > 0f)
            {
                //Na druhé straně
                angle = angle * -1f;
            }

            // Pozice nepřítele z pohledu kamery
            Vector3 screenPoint = manager.cam.WorldToViewportPoint(pEnemy.transform.position);

            // Je-li v záběru, ukazatel se pro něj nepoužije
            if (screenPoint.x >= 0f && screenPoint.x <= 1f && screenPoint.y >= -1f && screenPoint.y <= 1f &&  screenPoint.z >= 0f)
            {
                //Nepřítel je před hráčem
                return false;
            }
            else
            {
                //Nepřítel je za hráče - zjištění na jaké straně je
                if (side == Side.Left)
                {
                    // An angle of exactly 0 (straight ahead but off screen) matches neither Left
                    // nor Right.
                    return angle > 0f;
                }
                else if (side == Side.Right)
                {
                    return angle < 0f;
                }
                else
                {
                    // Side.None has no directional test, so it claims any off-screen enemy.
                    return true;
                }
            }
        }
    }
}
