/*
 * Runs the cut scene shown before a non-multiplayer day and then loads the main game scene.
 * PlayIntroAndCutScene must run first, because it sets the seen-flag key, the skip button and the
 * language subscription used later. A PlayerPrefs flag per scene name and day records whether the
 * cut scene was seen, and skipping by click or button is offered only when it is set. The cut
 * scene ends either through EndCutscene, which fades out and loads after a timer, or through
 * SkipCutScene, which loads at once. Both paths go through LoadGameAfterCutScene, which calls
 * OnQuitGame to stop the cached timers and tweens.
 */
using System.Collections;
using SolvoTix;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace ZombieKiller
{
    public class CCutScenesManager : CExtendedMonoBehaviour
    {
        /// <summary>
        /// Assigned from the HUD in PlayIntroAndCutScene and null until then, so SkipCutScene and
        /// the EndCutscene timer depend on that call.
        /// </summary>
        [Tooltip("Pod objektem Canvas. Na zachycení kliku hráče na obrazovku pro přeskočení intra.")]
        private Button blackScreen;

        private IEnumerator cachedEndOfCutSceneFadeOutCoroutine;
        private IEnumerator cachedSkipFadeOutCoroutine;
        
        /// <summary>
        /// Built in PlayIntroAndCutScene by appending the map day to the cut-scene scene name; for
        /// example, scene name Farm on day 4 gives Farm4. sawCutScene reads and writes under this
        /// key.
        /// </summary>
        private string sawCutSceneKey = string.Empty;
        /// <summary>
        /// Cleared when the game scene loads and set again only by Refresh, so CanPlayCutScene
        /// refuses a second cut scene until Refresh runs.
        /// </summary>
        public bool canSeeNextCutScene = true;
        /// <summary>
        /// Set true only in PlayIntroAndCutScene when the cut scene was seen before. It is cleared
        /// by EndCutscene and SkipCutScene.
        /// </summary>
        private bool canSkipCutscene;
        
        /// <summary>
        /// Makes the OnLanguageChanged unsubscribe happen at most once per subscription, whichever
        /// of the exit methods reaches it first.
        /// </summary>
        private bool canDisconnectOnLanguageChanged;

        #region Properties
        /// <summary>
        /// Each set calls Save immediately, so the flag is stored before the scene load that
        /// follows in OnEndCutScene.
        /// </summary>
        public bool sawCutScene
        {
            get { return CPlayerPrefsX.GetBool(sawCutSceneKey); }
            set { CPlayerPrefsX.SetBool(sawCutSceneKey, value); CPlayerPrefsX.Save(); }
        }
        #endregion

        /// <summary>
        /// A left mouse press skips only while skipping is enabled, the game is active and it is
        /// not paused. This works alongside the black screen button's own click listener.
        /// </summary>
        private void Update()
        {
            if (canSkipCutscene && Input.GetMouseButtonDown(0) && CSingleton<CZombieKiller>.Instance.isInGame && !CSingleton<CGameController>.Instance.isGamePaused)
            {
                SkipCutScene();
                
            }
        }

        #region CutScene Functions
        /// <summary>
        /// Requires three things: the current map day has a cut scene, no cut scene has run since
        /// the last Refresh, and the mode is not multiplayer.
        /// </summary>
        public bool CanPlayCutScene()
        {
            if (CSingleton<CZombieKiller>.Instance.cutScenes.IsDayWithCutScene() && canSeeNextCutScene &&
                CSingleton<CZombieKiller>.Instance.gameModeType != EGameModeType.MultiplayerGameMode)
                return true;
            return false;
        }        
        public void PlayIntroAndCutScene()
        {
            RefreshMessage();
            blackScreen = CSingleton<CGameController>.Instance.hud.blackScreenSkipCutSceneButton;
            // Removed in LoadGameAfterCutScene or OnQuitGame. The flag set on the next line lets
            // only the first of them do it.
            CSingleton<CTranslation>.Instance.OnLanguageChanged += OnLanguageChanged;
            canDisconnectOnLanguageChanged = true;
            sawCutSceneKey = CSingleton<CZombieKiller>.Instance.cutScenes.GetCurrentDayCutSceneMapName()+CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapDay();
            CSingleton<CGameController>.Instance.hud.ChangeCutsceneTranslationKey(CSingleton<CZombieKiller>.Instance.cutScenes.GetCurrentDayCutSceneIntroLocalizationKey());
            CSingleton<CGameController>.Instance.hud.EnableCutsceneBlackScreen(true);

            // On a first viewing no skip message is shown and the black screen button stays
            // inactive. Skipping is offered only on replays.
            if (sawCutScene)
            {
                CSingleton<CGameController>.Instance.hud.inGameMessage.SetActive(true);

                blackScreen.interactable = true;
                blackScreen.GetComponent<Image>().raycastTarget = true;
                blackScreen.onClick.AddListener(SkipCutScene);
                canSkipCutscene = true;
            }

            // The Timer is given 5 seconds, and its body fades the message background alpha from 1
            // to 0 over 3 seconds. The coroutine is cached so OnQuitGame can stop it.
            cachedSkipFadeOutCoroutine = this.Timer(() =>
            {
                LeanTween.value(CSingleton<CGameController>.Instance.hud.inGameMessageBackground.gameObject, x => CSingleton<CGameController>.Instance.hud.SetInGameMessageAlpha(x), 1f, 0f, 3f);
            }, 5f, true);
            
            CSingleton<CZombieKiller>.Instance.soundManager.PlayCutsceneSounds();
 
        }
        
        /// <summary>
        /// Starts the black-screen and music fade-outs, stops further skipping, and hands over to
        /// OnEndCutScene through a Timer given 4 seconds. If the cut scene was seen before, it also
        /// hides the skip message and stops the black screen from catching clicks.
        /// </summary>
        public void EndCutscene()
        {
            CSingleton<CGameController>.Instance.hud.EnableCutsceneFadeOutBlackScreen(true);
            CSingleton<CZombieKiller>.Instance.soundManager.FadeOutCutSceneMusic();
            canSkipCutscene = false;
            cachedEndOfCutSceneFadeOutCoroutine = this.Timer(() =>
            {
                if(sawCutScene)
                {
                    CSingleton<CGameController>.Instance.hud.inGameMessage.SetActive(false);
                    blackScreen.GetComponent<Image>().raycastTarget = false;
                }

                OnEndCutScene();
            }, 4, true);
        }

        public void Refresh()
        {
            canSeeNextCutScene = true;
        }

        /// <summary>
        /// Can run more than once: the unsubscribe is guarded, and stopping timers and cancelling
        /// tweens on the message background do nothing when there is nothing left to stop.
        /// </summary>
        public void OnQuitGame(){
            if ( !CSingleton<CTranslation>.IsNull && canDisconnectOnLanguageChanged )
            {
                canDisconnectOnLanguageChanged = false;
                CSingleton<CTranslation>.Instance.OnLanguageChanged -= OnLanguageChanged;
            }
            
            CSingleton<CZombieKiller>.Instance.soundManager.ResetMusicVolume();
            StopCutsceneCoroutine(ref cachedEndOfCutSceneFadeOutCoroutine);
            StopCutsceneCoroutine(ref cachedSkipFadeOutCoroutine);
            LeanTween.cancel(CSingleton<CGameController>.Instance.hud.inGameMessageBackground.gameObject);
        }

        private void StopCutsceneCoroutine(ref IEnumerator pCutsceneCoroutine)
        {
            // The field is null when its timer never started, for example when quitting before
            // EndCutscene.
            if (pCutsceneCoroutine != null)
            {
                StopCoroutine(pCutsceneCoroutine);
            }
        }
        
        private void OnEndCutScene()
        {
            CSingleton<CZombieKiller>.Instance.soundManager.StopMapMusic();

            // If the game controller is already gone, the map music still stops, but the seen flag
            // is not written and no scene loads.
            if (!CSingleton<CGameController>.IsNull)
            {
                sawCutScene = true;
                LoadGameAfterCutScene();
            }
        }

        private void LoadGameAfterCutScene()
        {
            CSingleton<CZombieKiller>.Instance.soundManager.ResetMusicVolume();
            // Once this block clears the flag, the same check inside OnQuitGame is skipped.
            if ( !CSingleton<CTranslation>.IsNull && canDisconnectOnLanguageChanged )
            {
                canDisconnectOnLanguageChanged = false;
                CSingleton<CTranslation>.Instance.OnLanguageChanged -= OnLanguageChanged;
            }
            OnQuitGame();
            canSeeNextCutScene = false;
            CSingleton<CZombieKiller>.Instance.loadStopwatch.Restart();
            
            // Sends the first-pass start event only in single player and only while map day minus
            // one is below the level count. For example, with 30 levels, map day 30 gives 29 < 30
            // and sends, while day 31 does not. The event reports GetDay, not the map day.
            if (CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapDay() - 1 <   CSingleton<CZombieKiller>.Instance.levelController.GetLevelsCount() && CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.SinglePlayerGameMode)
                CSingleton<CGoogleAnalyticsZK>.Instance.firstPassPrefs.SendStartDayFirstPass(CSingleton<CZombieKiller>.Instance.GetPlayerData().GetDay());
            
            CSingleton<CZombieKiller>.Instance.soundManager.PlayGameSounds();
            CSingleton<CZombieKiller>.Instance.hasPlayed = true;
            // Loads the main game scene by the name stored in the game config, replacing the
            // current scene.
            SceneManager.LoadScene(CScriptableSingleton<CConfigGame>.Instance.mainGameSceneName);
        }

        /// <summary>
        /// Called from Update or from the black screen button, and it loads at once, bypassing
        /// EndCutscene's fades. It does not write the seen flag, because skipping is only enabled
        /// when that flag is already set.
        /// </summary>
        public void SkipCutScene()
        {
            CSingleton<CZombieKiller>.Instance.soundManager.StopMapMusic();
            RefreshMessage();
            CSingleton<CGameController>.Instance.hud.inGameMessage.SetActive(false);
            blackScreen.GetComponent<Image>().raycastTarget = false;
            LoadGameAfterCutScene();
            canSkipCutscene = false;
        }
        
        private void OnLanguageChanged(CTranslation pTranslationText)
        {
            // The message lives on the game controller's HUD, so language changes are ignored once
            // the controller is gone.
            if (!CSingleton<CGameController>.IsNull)
            {
                RefreshMessage();
            }
        }

        /// <summary>
        /// Fills the skip message from its translation key. It runs when the cut scene starts, on
        /// skip and on each language change.
        /// </summary>
        private void RefreshMessage()
        {
            CSingleton<CGameController>.Instance.hud.inGameMessage.SetText(CSingleton<CTranslation>.Instance.GetText("MainMenu.BonusRound.SkipIntro"));
        }

        #endregion
    }
    
    
}
