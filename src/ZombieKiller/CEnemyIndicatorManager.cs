/*
 * Every quarter second, a coroutine started in Start walks the enemies held by the game
 * controller's enemy manager and offers each living one to the left or right indicator, depending
 * on which side it lies. Each indicator then keeps only the closest enemy offered. The manager
 * also holds the camera, sub-canvas and visibility curve that both indicators read, and forwards
 * Init to both.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using SolvoTix;

namespace ZombieKiller
{
    /// <summary>
    /// Volba aktuálně sledovaného nepřítele, pro každou stranu.
    /// </summary>
    public class CEnemyIndicatorManager : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Levý ukazatel.")]
        private CEnemyIndicator leftIndicator;
        [SerializeField]
        [Tooltip("Pravý ukazatel.")]
        private CEnemyIndicator rightIndicator;
        /// <summary>
        /// Used by the indicators for the viewport test that decides whether an enemy is already on
        /// screen.
        /// </summary>
        [SerializeField]
        [Tooltip("Hráčova kamera.")]
        public Camera cam;
        /// <summary>
        /// Toggled off and on by each indicator when it becomes active.
        /// </summary>
        [SerializeField]
        [Tooltip("Subcanvas indikátorů. Pro bugfix nevykreslování grafiky pod canvasem.")]
        public Canvas indicatorSubCanvas;
        /// <summary>
        /// The indicators evaluate this with an estimated time-to-attack in seconds to get their
        /// alpha.
        /// </summary>
        [SerializeField] public AnimationCurve visibilityCurve;

        //------------------------------------------------------------------------
        private void Awake () {
            CAssert.IsAssigned(leftIndicator);
            CAssert.IsAssigned(rightIndicator);
            CAssert.IsAssigned(cam);
			CAssert.IsAssigned(indicatorSubCanvas);
		}


        //------------------------------------------------------------------------
        private void Start()
        {
            // The coroutine is started only here and loops forever, so it runs for as long as this
            // component is enabled.
            StartCoroutine(AssignEnemiesToIndicators());
        }


        //------------------------------------------------------------------------
        public void Init(bool pSetVisible = true)
        {
            // Passing false disables both indicators' images while leaving their alpha at 0.
            leftIndicator.Init(pSetVisible);
            rightIndicator.Init(pSetVisible);
        }


        //------------------------------------------------------------------------
        /// <summary>
        /// Přiřazení si nepřátel do indikátorů
        /// </summary>
        private IEnumerator AssignEnemiesToIndicators()
        {
            while (true)
            {
                //Pořádek výběru nepřítele
                if (CGameController.Instance.enemyManager.enemies.Count > 0)
                {
                    // Every living enemy is offered each pass, and the indicators themselves keep
                    // the closer one, so enemy order does not decide the result.
                    foreach(CEnemyBase enemy in CGameController.Instance.enemyManager.enemies)
                    {
                        if (enemy.isAlive)
                        {                            
                            // Left is tested first, and an enemy accepted on the left is never
                            // offered to the right.
                            if (leftIndicator.IsOnThisSide(enemy))
                            {
                                //Je-li vlevo, tak aktualizovat zda je na straně
                                leftIndicator.SetTrackedEnemy(enemy);
                            }
                            else if (rightIndicator.IsOnThisSide(enemy))
                            {
                                //Je-li vpravo, tak aktualizovat zda je na straně
                                rightIndicator.SetTrackedEnemy(enemy);
                            }
                        }

                    }
                }

                // Between passes, each indicator's own Update still drops enemies that leave its
                // side.
                yield return new WaitForSeconds(0.25f);

            }
        }
    }
}
