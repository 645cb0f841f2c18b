using SolvoTix;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace ZombieKiller
{
    /// <summary>
    /// Loader of the loading scene: starts the game, then goes on to the tutorial or to the main menu.
    /// </summary>
    public class CGameLoader : MonoBehaviour
    {
        private void Start()
        {
            CZombieKiller tmpGame = CSingleton<CZombieKiller>.Instance;

            if (!tmpGame.playedInitialTutorial && !CScriptableSingleton<CConfigDebug>.Instance.dontShowTutorial)
            {
                tmpGame.gameModeType = EGameModeType.TutorialGameMode;
                SceneManager.LoadScene(CScriptableSingleton<CConfigGame>.Instance.mainGameSceneName);
            }
            else
            {
                SceneManager.LoadScene(CScriptableSingleton<CConfigGame>.Instance.mainMenuSceneName);
            }
        }
    }
}
