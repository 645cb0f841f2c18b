/*
 * Pause menu whose buttons resume the game, open options or controls, quit the mission or exit the
 * app. Each time the menu is enabled, OnEnable picks the visible buttons by game mode and
 * platform. It also moves the quit and exit buttons to a Y of -260 on standalone or -130
 * elsewhere.
 */
namespace ZombieKiller
{
    using SolvoTix;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Class of pause menu.
    /// </summary>
    public class CUIPausaMenu : CExtendedMonoBehaviour
    {
        [SerializeField, Tooltip("Refererence to button pause")]
        private Button quitButton;

        [SerializeField, Tooltip("Refererence to button exit")]
        private Button exitButton;

        [SerializeField, Tooltip("Refererence to button game control")]
        private Button gameControlButton;

        private void Awake()
        {
        }

        private void OnEnable()
        {
            // The tutorial hides quit and offers exit only on standalone; other modes show quit
            // and never exit. The game control button appears only on standalone in both cases.
            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.TutorialGameMode)
            {
                this.quitButton.gameObject.SetActive(false);
                this.exitButton.gameObject.SetActive(CSolvoTix.Platform.IsStandalone());
                this.gameControlButton.gameObject.SetActive(CSolvoTix.Platform.IsStandalone());
            }
            else
            {
                this.quitButton.gameObject.SetActive(true);
                this.exitButton.gameObject.SetActive(false);
                this.gameControlButton.gameObject.SetActive(CSolvoTix.Platform.IsStandalone());
            }

            if (CSolvoTix.Platform.IsStandalone())
            {
                // Only Y is replaced; X and Z are kept from the current local position.
                this.quitButton.gameObject.transform.localPosition = new Vector3(this.quitButton.gameObject.transform.localPosition.x, -260f, this.quitButton.gameObject.transform.localPosition.z);
                this.exitButton.gameObject.transform.localPosition = new Vector3(this.exitButton.gameObject.transform.localPosition.x, -260f, this.exitButton.gameObject.transform.localPosition.z);
            }
            else
            {
                this.quitButton.gameObject.transform.localPosition = new Vector3(this.quitButton.gameObject.transform.localPosition.x, -130f, this.quitButton.gameObject.transform.localPosition.z);
                this.exitButton.gameObject.transform.localPosition = new Vector3(this.exitButton.gameObject.transform.localPosition.x, -130f, this.exitButton.gameObject.transform.localPosition.z);
            }
        }

        public void button_ResumeGame()
        {
            // Unpauses before closing the menu, the reverse of the order in
            // CUIMainGame.button_Close.
            CSingleton<CGameController>.Instance.SetPauseGame(false);
            CSingleton<CGameController>.Instance.menuManager.CloseCurrentMenu();
        }

        public void button_Options()
        {
            CMenuBase optionsMenu = CSingleton<CGameController>.Instance.menuManager.OpenMenu((int)EMenuZombieKiller.Options, false, true, false);
            // OpenMenu can return null, and a non-null result is cast to CUIOptions, so the
            // Options menu must be that type.
            if (optionsMenu != null)
            {
                ((CUIOptions)optionsMenu).SetOptionsMenuTypeMainGame(true);
            }
        }

        public void button_QuitMission()
        {
            // Clears LastGameResult before quitting, so the quit runs with no stored game result.
            CSingleton<CZombieKiller>.Instance.LastGameResult = null;
            CSingleton<CGameController>.Instance.QuitGame();
        }

        public void button_ControlGame()
        {
            CSingleton<CGameController>.Instance.menuManager.OpenMenu((int)EMenuZombieKiller.ControlGame, false, true, false);
        }

        public void button_ExitGame()
        {
            CSolvoTix.ExitApp();
        }
    }
}
