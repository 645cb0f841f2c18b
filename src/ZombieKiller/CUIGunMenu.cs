using SolvoTix;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ZombieKiller
{
    /// <summary>
    /// Adds control methods for gun select ui buttons and for gun dragging.
    /// </summary>
    public class CUIGunMenu : CExtendedMonoBehaviour
    {
        CGunSelectMenuManager gunSelectMenuManager;

        #region unity inspector
        [SerializeField, Tooltip("Za kolik vteřin se odjede/přijede zbraň při kliku na šipku. Vhodné <0.5, 1.5>")]
        float gunChangeDuration;

        [SerializeField, Tooltip("Za kolik vteřin se po kliku na šipku začne pohybovat následující zbraň. Vhodné <0,1>")]
        float nextGunDelay;
        #endregion

        //slouzi k tomu, abychom nemohli zrychlym klikanim na sipky procrackovat zbrane
        float nextButtonClickTime;
        Vector3 leftBorder = new Vector3(-12, 0, 0);

        //Cache 
        IEnumerator cachedTimer;
        CGun3DModel actualGunModel;

        void Awake()
        {
            gunSelectMenuManager = GetComponent<CGunSelectMenuManager>();
            actualGunModel = gunSelectMenuManager.GetActualGun().GetComponent<CGun3DModel>();
        }

        void OnDestroy()
        {
            if (cachedTimer != null)
            {
                StopCoroutine(cachedTimer);
            }
        }

        //aktualni gun bude zbran aktualne navolena podle indexu ve statickem poli zbrani a delegat volany ze zbrane nastavuje Vector2 ze zbrane direction, do te nastavi dragcontroller
        public void OnDrag(PointerEventData eventData)
        {
            actualGunModel.OnDrag(eventData);
        }

        public void button_SetPrevGun()
        {
            if (!IsButtonReady())
            {
                return;
            }
            SwapGun(Vector3.left);
        }

        public void button_SetNextGun()
        {
            if (!IsButtonReady())
            {
                return;
            }
            SwapGun(Vector3.right);
        }

        /// <summary>
        /// When buy button is pressed.
        /// </summary>
        public void button_BuyGun()
        {
            gunSelectMenuManager.BuyGun();
        }

        /// <summary>
        /// Method badges gun in gunPackList as actual gun, left gun or right gun depending on side with pivot on 0. Left gun is visible only if gunPackList has more gun forward.
        /// </summary>
        void SwapGun(Vector3 pSwapDirection)
        {
            if (CSingleton<CZombieKiller>.Instance.settings != null && gunSelectMenuManager != null && gunSelectMenuManager.GunsAreInitialized())
            {
                CSingleton<CZombieKiller>.Instance.soundManager.PlayMenuSound2D(EMenuSound.GunSelectWeaponSlide, 1f);
                int dir = 1;

                if (pSwapDirection == Vector3.left)
                {
                    dir = 1;
                }
                else if (pSwapDirection == Vector3.right)
                {
                    dir = -1;
                }
                else
                {
                    Debug.Log("Wrong direction!");
                }

                gunSelectMenuManager.BeforeSwapGunAction();

                MoveGunTo((dir * leftBorder), gunChangeDuration);
                nextButtonClickTime = Time.fixedTime + nextGunDelay + gunChangeDuration;
                gunSelectMenuManager.panelBelowController.openMap.enabled = false;


                cachedTimer = this.Timer(() => {
                    gunSelectMenuManager.SwapActualGun(dir, gunChangeDuration);
                    gunSelectMenuManager.GetActualGun().transform.localPosition = (-dir * leftBorder);

                    MoveGunTo(new Vector3(0, 0, 0), gunChangeDuration);

                    actualGunModel = gunSelectMenuManager.GetActualGun().GetComponent<CGun3DModel>();
                }, nextGunDelay);
            }
        }

        void MoveGunTo(Vector3 pTarget, float pTime)
        {
            LeanTween.moveLocal(gunSelectMenuManager.GetActualGun(), pTarget, pTime).setOnComplete(gunSelectMenuManager.RefreshPanelInfo);
        }

        bool IsButtonReady()
        {
            return Time.fixedTime > nextButtonClickTime;
        }
    }
}
