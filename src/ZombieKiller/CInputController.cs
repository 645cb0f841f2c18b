/*
 * Routes player input to gameplay. Each frame, Update checks for the back or escape input and
 * hands it to the menu manager. UI button handlers set attacking, idle or reloading states on the
 * player's weapon controller. Quick-bar helpers map numbered item keys to quick-bar actions.
 * Starting to shoot also notifies the tutorial and sends a first-shot analytics event chosen by
 * game mode.
 */
using UnityEngine;
using UnityEngine.UI;


using SolvoTix;

namespace ZombieKiller
{
	/// <summary>
	/// Prvotní vyhodnocení vstupů uživatele.
	/// </summary>
	public class CInputController : MonoBehaviour  
    {
        public Button buttonShoot;

        //------------------------------------------------------------------------
        public void Init()
        {
        }


        //------------------------------------------------------------------------
        private void Update () 
		{
            // On mobile devices outside the editor, the hardware back key arrives as
            // KeyCode.Escape; the editor and other platforms use the cross-platform "Cancel"
            // button.
            if (CSolvoTix.Platform.IsMobile() && !CSolvoTix.Platform.IsEditor())
            {
                if (Input.GetKeyDown(KeyCode.Escape))
                {

                    CGameController.Instance.menuManager.OnSetKeyEscape();

                }
            }
            else
            {
                if (SolvoTix.Mobile.CrossPlatformInputManager.GetButtonDown("Cancel"))
                {
                    CGameController.Instance.menuManager.OnSetKeyEscape();
                }
            }
        }
        

        //------------------------------------------------------------------------
        public void button_Reload()
        {
            // The button_ methods are thin entry points that UI buttons can call; the logic is in
            // the private methods.
            Reload();
        }


        //------------------------------------------------------------------------
        public void button_SetStateFiringStart()
        {
            ShootingStart();
        }


        //------------------------------------------------------------------------
        public void button_SetStateFiringStop()
        {
            ShootingStop();
        }

        //------------------------------------------------------------------------
        private void DynamicStandaloneQuickBarCheck()
        {
            int numberOfGamePlayButtons = CGameController.Instance.hud.gameQuickBar.GetNumberOfButtons();
            // At most five quick-bar buttons get keys, even when the bar has more.
            if (numberOfGamePlayButtons > 5)
            {
                numberOfGamePlayButtons = 5;
            }

            for (int ii = 0; ii < numberOfGamePlayButtons; ii++)
            {
                // Button indices 0–4 map to input names Item1 to Item5.
                string buttonName = "Item" + (ii + 1);
                if (SolvoTix.Mobile.CrossPlatformInputManager.GetButtonDown(buttonName))
                {
                    // A key press invokes the same action the quick-bar button with that index
                    // would.
                    CGameController.Instance.hud.gameQuickBar.GetActionForButtonId(ii).Invoke();
                }
            }
        }


        //------------------------------------------------------------------------
        private void SetStandaloneInputKeyTexts()
        {
            int numberOfGamePlayButtons = CGameController.Instance.hud.gameQuickBar.GetNumberOfButtons();
            if (numberOfGamePlayButtons > 5)
            {
                numberOfGamePlayButtons = 5;
            }

            for (int ii = 0; ii < numberOfGamePlayButtons; ii++)
            {
                // Labels only the first five buttons, matching the keys the quick-bar check
                // listens to.
                CGameController.Instance.hud.gameQuickBar.SetStandaloneInputKeyText(ii);
            }
        }


        //------------------------------------------------------------------------
        private void ShootingStart()
        {
            //Aktivace střelby
            if (CGameController.Instance.playerController.weaponController.EnabledController)
            {
                // The tutorial and analytics calls run only when the weapon controller is enabled,
                // so a disabled weapon counts as no shot.
                CSingleton<CGameController>.Instance.gameControlTutorial.PlayerShot();
                // No matching enabled check exists on stop or reload, so those states are set even
                // when the controller is disabled.
                CGameController.Instance.playerController.weaponController.SetState(EWeaponState.Attacking, false);

                // The event is picked by game mode; other modes send none.
                if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.SinglePlayerGameMode)
                {
                    CSingleton<CGoogleAnalyticsZK>.Instance.firstPassPrefs.SendFirstClickToShootButtonFirstPass();
                }
                else if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.TutorialGameMode)
                {
                    CSingleton<CGoogleAnalyticsZK>.Instance.firstPassPrefs.SendTutorialFirstClickToShootFirstPass();
                }
            }
        }


        //------------------------------------------------------------------------
        private void ShootingStop()
        {
            CGameController.Instance.playerController.weaponController.SetState(EWeaponState.Idle, false);
        }


        //------------------------------------------------------------------------
        private void Reload()
        {
            CGameController.Instance.playerController.weaponController.SetState(EWeaponState.Reloading, false);
        }
    }
}
