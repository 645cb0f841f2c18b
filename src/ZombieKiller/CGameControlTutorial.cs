/*
 * Shows three on-screen control hints (shoot, reload and aim) on the first tutorial run and hides
 * each one when the matching player action is reported. Init decides once whether the hints are
 * used. Until it succeeds, the three Player methods do nothing, so callers may report every action
 * in any game mode.
 */
namespace ZombieKiller
{
    using SolvoTix;
    using UnityEngine;

    /// <summary>
    /// Initialize and show the game control tutorial.
    /// </summary>
    public class CGameControlTutorial : MonoBehaviour
    {
        [SerializeField]
        RectTransform tutorialShot;

        [SerializeField]
        RectTransform tutorialReload;

        [SerializeField]
        RectTransform tutorialAim;

        /// <summary>
        /// Set only by Init; it gates the hide calls so the hints are left alone when the tutorial
        /// isn't running.
        /// </summary>
        bool tutorialInitialized;

        void Awake()
        {
        }

        public void Init()
        {
            if( !CSingleton<CZombieKiller>.Instance.playedInitialTutorial && !CScriptableSingleton<CConfigDebug>.Instance.dontShowTutorial && CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.TutorialGameMode )
            {
                this.tutorialInitialized = true;

                this.EnableTutorialComponents();
            }
        }

        public void PlayerShot()
        {
            if( this.tutorialInitialized )
            {
                this.tutorialShot.gameObject.SetActive( false );
            }
        }

        public void PlayerReloadedGun()
        {
            if( this.tutorialInitialized )
            {
                this.tutorialReload.gameObject.SetActive( false );
            }
        }

        public void PlayerMovedInAimZone()
        {
            if( this.tutorialInitialized )
            {
                this.tutorialAim.gameObject.SetActive( false );
            }
        }

        /// <summary>
        /// Each hint is shown on non-standalone platforms and hidden on standalone ones; the later
        /// hide calls still run there but have no visible effect.
        /// </summary>
        void EnableTutorialComponents()
        {
            this.tutorialShot.gameObject.SetActive( !CSolvoTix.Platform.IsStandalone() );
            this.tutorialReload.gameObject.SetActive( !CSolvoTix.Platform.IsStandalone() );
            this.tutorialAim.gameObject.SetActive( !CSolvoTix.Platform.IsStandalone() );
        }
    }
}
