/*
 * A clickable web. Each click, routed through button_WebClick, takes one life and restarts the
 * scaler pulse. At zero lives the web destroys itself and turns back on touch control, weapons,
 * cursor lock, camera rotation and the crosshair, and removes the spider-web HUD effect.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public class CSpiderWeb : MonoBehaviour
    {
        [SerializeField] [Tooltip("Pulse sítě po kliknutí.")] CScaleAnimationComponent scaler;
        [SerializeField] [Tooltip("Nápověda klikání.")] GameObject hintHand;
        [SerializeField] [Tooltip("Počet kliků potřebných pro zničení sítě.")] int lives = 1;

        private void Awake()
        {
            CAssert.IsAssigned(scaler);
            CAssert.IsAssigned(hintHand);
            hintHand.SetActive(true);
        }

        public void button_WebClick() {
            OnWebClick();
        }

        private void OnWebClick()
        {
            lives--;
            scaler.counter = 1;
            scaler.StartPulse();
            // With lives set to 3, the third click destroys the web; a value of 0 or less destroys
            // it on the first click.
            if (lives <= 0) {
                DestroyWeb();
            }
        }

        private void DestroyWeb()
        {
            // Destroy takes effect at the end of the frame, so the calls after it still run.
            Destroy(gameObject);
            CSingleton<CGameController>.Instance.playerController.EnableTouchController(true);
            CSingleton<CGameController>.Instance.playerController.weaponController.EnableController(true);
            CSingleton<CGameController>.Instance.fpsTouchController.m_MouseLook.SetCursorLock(true);
            CSingleton<CGameController>.Instance.fpsTouchController.m_MouseLook.RotationEnabled = true;
            CSingleton<CGameController>.Instance.hud.RemoveHudEffect(EHudEffect.SpiderWeb);
            CSingleton<CGameController>.Instance.hud.crosshair.SetVisibility(true);
        }
    }
}
