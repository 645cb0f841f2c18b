/*
 * Handles the level-select map screen. Opening it saves the game and shows hint 8. The back button
 * returns to gun select. Play starts the main game scene, either through a cutscene or directly,
 * and only once the gun select and level controllers exist.
 */
using SolvoTix;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace ZombieKiller
{
    public class CUILevelSelectMapMenu : CMenuBaseZK
    {
        private void Awake()
        {
            
        }

        protected override void OnOpen(bool pRunCompleteCallback)
        {
            // Saves before the base open runs, so progress is stored as soon as the map is shown.
            CSingleton<CZombieKiller>.Instance.SaveGame();
            base.OnOpen(pRunCompleteCallback);
            CSingleton<CMainMenuController>.Instance.hintManager.SetActiveHint(8);
        }

        public override bool OnBeforeActivate()
        {
            return base.OnBeforeActivate();
        }

        public void button_BackToGunSelect()
        {
            CSingleton<CMainMenuController>.Instance.menuManager.CloseMenu((int)EMenusZK.LevelSelectMapMenu, true, true);
            CSingleton<CMainMenuController>.Instance.menuManager.OpenMenu((int)EMenusZK.GunSelectMenu, false, true, true);
        }
        public void button_PlayGame()
        {
            // When either controller is missing, the play press is ignored.
            if (CSingleton<CMainMenuController>.Instance.gunSelectController != null
                && CSingleton<CZombieKiller>.Instance.levelController != null)
            {
                // Cutscene state is refreshed before CanPlayCutScene is asked.
                CSingleton<CZombieKiller>.Instance.cutScenesManager.Refresh();
                if (CSingleton<CZombieKiller>.Instance.cutScenesManager.CanPlayCutScene())
                {
                    PlayDayWithCutscene();
                }
                else
                {
                    PlaySingleplayerGame();
                }
            }
        }
        private void PlaySingleplayerGame()
        {
            CSingleton<CZombieKiller>.Instance.loadStopwatch.Restart();
            int playersCurrentDay = CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapDay();
            int levelControllerLevelsCount = CSingleton<CZombieKiller>.Instance.levelController.GetLevelsCount();
            // The first-pass analytics event is sent only in single player while the map day is
            // within the level list, e.g. day 10 with 10 levels gives 9 < 10 and sends, while day
            // 11 does not.
            if (playersCurrentDay - 1 < levelControllerLevelsCount
            && CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.SinglePlayerGameMode)
            {
                CSingleton<CGoogleAnalyticsZK>.Instance.firstPassPrefs.SendStartDayFirstPass(CSingleton<CZombieKiller>.Instance.GetPlayerData().GetDay());
            }
            CSingleton<CZombieKiller>.Instance.hasPlayed = true;

            // Notifies the game of the move from gun select to play before the scene is replaced.
            CSingleton<CZombieKiller>.Instance.OnCloseGunSelectToGame();

            SceneManager.LoadScene(CScriptableSingleton<CConfigGame>.Instance.mainGameSceneName);
        }

        private void PlayDayWithCutscene()
        {
            // The cutscene path skips the load stopwatch, the analytics event and the hasPlayed
            // flag, and uses its own notification.
            CSingleton<CZombieKiller>.Instance.OnCloseGunSelectToGameWithCutscene();

            SceneManager.LoadScene(CScriptableSingleton<CConfigGame>.Instance.mainGameSceneName);
        }
    }
}
