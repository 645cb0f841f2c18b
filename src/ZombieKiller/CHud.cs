/*
 * Drives the in-game HUD: it holds references to the HUD's UI pieces, text fields and black
 * screens, and other code updates them through its public setters. Awake records the original
 * anchored positions and scales of the control buttons. RefreshGameControlOrientation later
 * rebuilds the left- or right-handed layout from those recorded values, so Awake must have run
 * first. SetHudComponentsVisible shows or hides the listed components, with or without a fade, and
 * then calls CheckHudForGameTypeOrMode, whose per-mode and per-level rules override what was just
 * shown. A small list of HUD effects is kept as a set with no duplicates.
 */
using SolvoTix;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

namespace ZombieKiller
{
    public class CHud : CExtendedMonoBehaviour
    {
        /// <summary>
        /// Prefab placed under the HUD in Awake, only when the debug config enables debug buttons.
        /// </summary>
        [SerializeField] private GameObject debugButtons;

        [Header("Controllers")]
        [SerializeField, Tooltip("Povinne.")] public CEvaluationController evaluationController;
        [SerializeField, Tooltip("Povinne.")] public CEvaluationMultiplayerController evaluationMultiplayerController;
        [SerializeField, Tooltip("Povinne.")] public CEvaluationBonusController evaluationBonusController;
        [SerializeField, Tooltip("Reference na HUD-tooltip. Povinne.")] public CTooltipController tooltipController;

        [Header("Loading")]
        [SerializeField,  Tooltip("Reference na loading screen. Povinne.")] private GameObject curtianLoading;
        [SerializeField, Tooltip("Reference na loading text procenta. Povinne.")] private Text loadingTextPercent;

        [Header("Messages")]
        [SerializeField, Tooltip("Povinne.")] public CInGameMessage inGameMessage;
        [Tooltip("Reference to Ingame Message background")] public Image inGameMessageBackground;
        [Tooltip("Reference to Ingame Message text")] public Text inGameMessageText;
        public CInGameMessage sniperHint;

        [Header("Game Level Messages")]
        [Tooltip("Reference na uvitani v levelu. Povinne.")] public CLevelWelcome levelWelcome;
        [Tooltip("Reference na level completed. Povinne.")] public CLevelCompleted levelCompleted;

        [Header("UI Elements")]
        [SerializeField, Tooltip("Povinne.")] public CCrosshairControllerZK crosshair;
        [SerializeField, Tooltip("Povinné. Healthbar hráče.")] private CPlayerHealthBar healthBar;
        [SerializeField, Tooltip("Povinne.")] private Text  ammoText;
        [SerializeField, Tooltip("Povinne.")] private Text  waveText;
        [SerializeField, Tooltip("Povinne.")] private Text  timeText;
        [SerializeField, Tooltip("Refererence to button pause")] private Button pauseButton;
        [Tooltip("Reference na reload pulse ked dojdu naboje. Povinne. ")] public CScaleAnimationComponent reloadPulse;
        [Tooltip("Refference to Game QuickBar script. Povinne. ")] public CGameQuickBar gameQuickBar;
        [Tooltip("Refference to Sniper mode slider controller script. Povinne. ")] public CSniperModeSlider sniperModeSliderController;
        [Tooltip("Refference to enemy indicator. Povinne. ")] public CEnemyIndicatorManager enemyIndicatorManager;

        [Header("Black Screens")]
        [SerializeField, Tooltip("Reference black screen for ads")] private Image blackScreenAds;
        [Space(10), SerializeField, Tooltip("Reference black screen in tutorial custscene")] private GameObject blackScreenCutscene;
        [SerializeField, Tooltip("Reference black screen FadeOut")] private GameObject blackScreenCutsceneFadeOut;
        [SerializeField, Tooltip("Reference to CTranslation of cutscene black screen")] private CTextTranslation blackScreenCutsceneTranslation;

        [Header("Skip Black Screens")]
        [Tooltip("Reference to Skip cutscene button")] public Button blackScreenSkipCutSceneButton;

        [Header("Controls RectTransforms")]
        [SerializeField, Tooltip("Reference to rect transform of reload button")] private RectTransform rectReloadButton;
        [SerializeField, Tooltip("Reference to rect transform of shot button")] private RectTransform rectShotButton;
        [SerializeField, Tooltip("Reference to rect transform of ammo block")] private RectTransform rectAmmoBlock;
        [SerializeField, Tooltip("Reference to rect quick bar holder")] private RectTransform rectQuickBarHolder;
        [SerializeField, Tooltip("Reference to rect sniper slider")] private RectTransform rectSniperSlider;


        /// <summary>
        /// Positions recorded once in CacheGameControlHud. Each orientation change is rebuilt from
        /// these values, so mirroring never compounds: applying Right twice still gives -x, not x.
        /// </summary>
        private Vector2 cachedReloadPosition;
        private Vector2 cachedShotPosition;
        private Vector2 cachedAmmoBlockPosition;
        private Vector2 cachedQuickBarHolderPosition;
        private Vector2 cachedSniperSliderPosition;
        /// <summary>
        /// Scales recorded in CacheGameControlHud. The Right layout negates their x, so a scale of
        /// (1,1) becomes (-1,1) and flips the graphic horizontally.
        /// </summary>
        private Vector2 cachedAimLocalScale;
        private Vector2 cachedShotButtonScale;
        private Vector2 cachedReloadButtonScale;
        private Vector2 cachedQuickBarHolderScale;

        [Header("Tutorial Controls RectTransforms")]
        [Space(10), SerializeField, Tooltip("Reference to rect transform of tutorial reload text")] private RectTransform rectTutorialReloadText;
        [SerializeField, Tooltip("Reference to rect transform of tutorial shot text")] private RectTransform rectTutorialShotText;
        [SerializeField, Tooltip("Reference to rect transform of tutorial aim zone text")] private RectTransform rectTutorialAimZoneText;
        [SerializeField, Tooltip("Reference to rect transform of aim zone")] private RectTransform rectTutorialAimZone;

        private Vector2 cachedShotTutorialTextScale;
        private Vector2 cachedReloadTutorialTextScale;
        private Vector2 cacheAimZoneTutorialTextScale;

        /// <summary>
        /// Shown and hidden as one group by SetHudComponentsVisible, which also sets the alpha of
        /// each entry's Image.
        /// </summary>
        [SerializeField, Tooltip("Viditelné komponenty HUD. Tlacítka, health bar, crosshaitr,...POZOR! nbesmí tam být Sniper slider.")]
        private System.Collections.Generic.List<GameObject> hudComponents = new System.Collections.Generic.List<GameObject>();
        /// <summary>
        /// Acts as a set. AttachToHud adds an effect only if it is missing, and it never adds None.
        /// </summary>
        private System.Collections.Generic.List<EHudEffect> hudEffects = new System.Collections.Generic.List<EHudEffect>();

        /// <summary>
        /// Order matters here. On standalone the ammo block is moved to y = -300 before caching, so
        /// the cached position, and every later orientation refresh, keeps that offset.
        /// </summary>
        private void Awake() {
            if(CSolvoTix.Platform.IsStandalone()) {
                rectAmmoBlock.localPosition = new Vector3(rectAmmoBlock.localPosition.x, -300f, rectAmmoBlock.localPosition.z);
            }

            CacheGameControlHud();

            if(CScriptableSingleton<CConfigDebug>.Instance.debugButtons) {
                Instantiate(debugButtons, transform);
            }
        }

        /// <summary>
        /// Showing the screen first moves its parent to the last sibling slot, so it draws above
        /// its sibling UI. Hiding it leaves that sibling order unchanged.
        /// </summary>
        public void EnableAdsBlackScreen(bool pEnabled){
            if(pEnabled) {
                blackScreenAds.transform.parent.SetAsLastSibling();
            }

            blackScreenAds.gameObject.SetActive(pEnabled);

        }

        public void EnableCutsceneBlackScreen(bool pEnabled) {
            blackScreenCutscene.SetActive(pEnabled);
        }

        public void EnableCutsceneFadeOutBlackScreen(bool pEnabled) {
            blackScreenCutsceneFadeOut.SetActive(pEnabled);
        }

        /// <summary>
        /// Only the key field is changed. Whether the visible text updates at once depends on
        /// CTextTranslation.
        /// </summary>
        public void ChangeCutsceneTranslationKey(string pKey){
            blackScreenCutsceneTranslation.key = pKey;
        }

        /// <summary>
        /// Set visibility of every gameobject in this array.
        /// </summary>
        /// <param name="pValue"> Visible/invisible.</param>
        /// <param name="pFadeTime"> Time of fading (0 = no fading).</param>
        public void SetHudComponentsVisible(bool pValue, float pFadeTime =0.0f)
        {
            foreach(var hc in hudComponents) {
                if(System.Math.Abs(pFadeTime) < 0.1f) {
                    
                    var image = hc.GetComponent<Image>();

                    if(image != null) {
                        var color = image.color;
                        image.color = new Color(color.r, color.g, color.b, pValue ? 1 : 0);                        
                    }

                    hc.SetActive(pValue);

                } else {                    

                    if(pValue) {
                        hc.SetActive(true);
                    }

                    LeanTween.alpha(hc.GetComponent<RectTransform>(), pValue ? 1 : 0, pFadeTime).setOnComplete(()=>{
                        hc.SetActive(pValue);
                    });
                }
            }

            // Both calls run on every call, whether showing or hiding, and after the group loop.
            enemyIndicatorManager.Init(pValue);

            healthBar.Init();

            // The extra 0.02 s makes the mode-specific fades last slightly longer, for example 0.5
            // becomes 0.52 and an instant call becomes 0.02. Because this runs after the loop, its
            // rules win over the group, for example by hiding the health bar in the tutorial.
            CheckHudForGameTypeOrMode(pValue,pFadeTime + 0.02f);

            // These three checks run last, so on standalone the pause, shot and reload buttons
            // stay hidden even if the list above just activated them.
            if(CSolvoTix.Platform.IsStandalone()) {
                pauseButton.gameObject.SetActive(false);
            }

            if(CSolvoTix.Platform.IsStandalone()) {
                rectShotButton.gameObject.SetActive(false);
            }

            if(CSolvoTix.Platform.IsStandalone()) {
                rectReloadButton.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Values outside 0 to 100 are pinned, so 130 shows as 100 and -5 as 0.
        /// </summary>
        public void SetHealthByPercent(int pPercent)
        {
            pPercent = Mathf.Clamp(pPercent, 0, 100);
            healthBar.UpdateHealthbar(pPercent);
        }

        /// <summary>
        /// Shows the raw count with no clamping, unlike SetAmmoWithMax.
        /// </summary>
        public void SetAmmo(int pActual)
        {
            ammoText.text = pActual.ToString();
        }

        /// <summary>
        /// The current value is clamped to the capacity, so (35, 30) displays "30 / 30". This
        /// format has spaces around the slash, while the wave text does not.
        /// </summary>
        public void SetAmmoWithMax(int pActual, int pMaxCapacity)
        {
            pActual = Mathf.Clamp(pActual, 0, pMaxCapacity);
            ammoText.text = pActual + " / " + pMaxCapacity;
        }

        /// <summary>
        /// Clamped like the ammo text, so (12, 10) displays "10/10".
        /// </summary>
        public void SetWave(int pActual, int pMaxWave)
        {
            pActual = Mathf.Clamp(pActual, 0, pMaxWave);
            waveText.text = pActual + "/" + pMaxWave;
        }

        public void SetTime(string pTimeText)
        {
            timeText.text = pTimeText;
        }

        public void SetCurtainActive(bool pValue)
        {
            curtianLoading.SetActive(pValue);
        }

        public void SetLoadingText(string pLoadingText)
        {
            loadingTextPercent.text = pLoadingText;
        }

        /// <summary>
        /// A pulse starts only when ammo is zero and the pulse counter is zero. The counter is set
        /// to 2 before starting, so repeated zero-ammo calls while it is nonzero do not restart the
        /// pulse.
        /// </summary>
        public void PulseReload(int pActual)
        {
            if (pActual == 0 && reloadPulse.counter == 0)
            {
                reloadPulse.counter = 2;
                reloadPulse.StartPulse();
            }
        }

        /// <summary>
        /// Left reapplies the cached positions and scales unchanged: shot, reload and ammo are
        /// anchored to the bottom-left corner, and the quick bar and sniper slider to the
        /// bottom-right. Right swaps those corners and negates x. A cached x of 120 becomes -120
        /// measured from the opposite corner, which mirrors the layout. Any other orientation value
        /// changes nothing here, and only the quick bar check below runs.
        /// </summary>
        public void RefreshGameControlOrientation() { 
            switch (CSingleton<CZombieKiller>.Instance.settings.ControlOrientation) {
                case CGameSettings.EControlOrientation.Left:
                    SetAnchors(rectShotButton, cachedShotPosition, new Vector2(0, 0), new Vector2(0, 0));
                    SetAnchors(rectReloadButton, cachedReloadPosition, new Vector2(0, 0), new Vector2(0, 0));
                    SetAnchors(rectAmmoBlock, cachedAmmoBlockPosition, new Vector2(0, 0), new Vector2(0, 0));
                    SetAnchors(rectQuickBarHolder, cachedQuickBarHolderPosition, new Vector2(1, 0), new Vector2(1, 0));
                    SetAnchors(rectSniperSlider, cachedSniperSliderPosition, new Vector2(1, 0), new Vector2(1, 0));

                    SetScale(rectTutorialAimZone, cachedAimLocalScale);
                    SetScale(rectQuickBarHolder, cachedQuickBarHolderScale);
                    SetScale(rectReloadButton, cachedReloadButtonScale);
                    SetScale(rectShotButton, cachedShotButtonScale);
                    SetScale(rectTutorialReloadText, cachedReloadTutorialTextScale);
                    SetScale(rectTutorialShotText, cachedShotTutorialTextScale);
                    SetScale(rectTutorialAimZoneText, cacheAimZoneTutorialTextScale);

                    break;

                case CGameSettings.EControlOrientation.Right:
                    SetAnchors(rectShotButton, cachedShotPosition, new Vector2(1, 0), new Vector2(1, 0), true);
                    SetAnchors(rectReloadButton, cachedReloadPosition, new Vector2(1, 0), new Vector2(1, 0), true);
                    SetAnchors(rectAmmoBlock, cachedAmmoBlockPosition, new Vector2(1, 0), new Vector2(1, 0), true);
                    SetAnchors(rectQuickBarHolder, cachedQuickBarHolderPosition, new Vector2(0, 0), new Vector2(0, 0), true);
                    SetAnchors(rectSniperSlider, cachedSniperSliderPosition, new Vector2(0, 0), new Vector2(0, 0), true);

                    SetScale(rectTutorialAimZone, cachedAimLocalScale, true);
                    SetScale(rectQuickBarHolder, cachedQuickBarHolderScale, true);
                    SetScale(rectReloadButton, cachedReloadButtonScale, true);
                    SetScale(rectShotButton, cachedShotButtonScale, true);
                    SetScale(rectTutorialReloadText, cachedReloadTutorialTextScale, true);
                    SetScale(rectTutorialShotText, cachedShotTutorialTextScale, true);
                    SetScale(rectTutorialAimZoneText, cacheAimZoneTutorialTextScale, true);

                    break;
            }

            // Runs for every orientation so the quick bar can re-check its own buttons after the
            // holder may have been flipped.
            gameQuickBar.CheckButtonsOrientation();
        }

        /// <summary>
        /// With useAnchors set, the anchors are replaced first and the position is then written as
        /// anchoredPosition relative to them. Otherwise the anchors are left alone and
        /// localPosition is set, with z = 0. Each revert flag negates one axis, so (150, 80) with
        /// revertPositionX becomes (-150, 80).
        /// </summary>
        public void SetAnchors(RectTransform rect, Vector2 cachedPosition, Vector2 anchorMin, Vector2 anchorMax, bool revertPositionX = false, bool revertPositionY = false, bool useAnchors = true) {
            if(useAnchors) {
                rect.anchorMin = anchorMin;
                rect.anchorMax = anchorMax;
            }

            int valueForRevertX = 1;
            int valueForRevertY = 1;

            if(revertPositionX) {
                valueForRevertX = -1;
            }

            if(revertPositionY) {
                valueForRevertY = -1;
            }

            if(useAnchors) {
                rect.anchoredPosition = new Vector2(cachedPosition.x * valueForRevertX, cachedPosition.y * valueForRevertY);
            } else {
                rect.localPosition = new Vector3(cachedPosition.x * valueForRevertX, cachedPosition.y * valueForRevertY);
            }
            
        }

        /// <summary>
        /// Scale is always rebuilt from the cached value, not the current one, so (1,1) with
        /// revertScaleX gives (-1,1) however many times it is applied.
        /// </summary>
        public void SetScale(RectTransform rect, Vector2 cachedScale, bool revertScaleX = false, bool revertScaleY = false) {
            int valueForRevertX = 1;
            int valueForRevertY = 1;

            if(revertScaleX) {
                valueForRevertX = -1;
            }

            if(revertScaleY) {
                valueForRevertY = -1;
            }

            rect.localScale = new Vector2(cachedScale.x * valueForRevertX, cachedScale.y * valueForRevertY);

        }

        /// <summary>
        /// Reparents the object under the HUD transform. The effect is recorded only if it is not
        /// None and not already present, so attaching twice with the same effect keeps a single
        /// entry.
        /// </summary>
        public void AttachToHud(GameObject pGO, EHudEffect pHudEffect = EHudEffect.None)
        {
            pGO.transform.SetParent(transform);
            if (pHudEffect != EHudEffect.None && !hudEffects.Contains(pHudEffect))
            {
                hudEffects.Add(pHudEffect);
            }
        }

        public bool IsHudAffectedBy(EHudEffect pHudEffect)
        {
            return hudEffects.Contains(pHudEffect);
        }

        /// <summary>
        /// Because the list never holds duplicates, one Remove clears the effect. Removing an
        /// effect that is not present only logs an error.
        /// </summary>
        public void RemoveHudEffect(EHudEffect pHudEffect)
        {
            if(hudEffects.Contains(pHudEffect))
            {
                hudEffects.Remove(pHudEffect);
            }
            else
            {
                Debug.LogError("hudEffects neobsahuje " + pHudEffect);
            }
        }

        /// <summary>
        /// Only Shooter weapons can have an interactable reload button, and only when they are not
        /// a shop item. A Shooter in a Sniper level hides the ammo block and enables the sniper
        /// slider. Melee, Tools, Throwable and Usable all disable reload and hide ammo. Any other
        /// weapon type changes nothing. pLevelType is read only in the Shooter branch.
        /// </summary>
        public void AdjustHudForWeaponType(EWeaponType pWeaponType, bool pIsShopItem = false, ELevelType pLevelType = ELevelType.None)
        {            
            if(pWeaponType == EWeaponType.Shooter) {
                if(pIsShopItem) { 
                    rectReloadButton.gameObject.GetComponent<Button>().interactable = false;
                } else {
                    rectReloadButton.gameObject.GetComponent<Button>().interactable = true;

                }
                if(pLevelType == ELevelType.Sniper) {
                    rectAmmoBlock.gameObject.SetActive(false);
                    sniperModeSliderController.EnableSlider(true, true);
                } else {
                    rectAmmoBlock.gameObject.SetActive(true);
                }
                
            } else if(pWeaponType == EWeaponType.Melee) {  
                rectReloadButton.gameObject.GetComponent<Button>().interactable = false;
                rectAmmoBlock.gameObject.SetActive(false);   

            } else if(pWeaponType == EWeaponType.Tools) {
                rectReloadButton.gameObject.GetComponent<Button>().interactable = false;
                rectAmmoBlock.gameObject.SetActive(false);

            } else if(pWeaponType == EWeaponType.Throwable) {
                rectReloadButton.gameObject.GetComponent<Button>().interactable = false;
                rectAmmoBlock.gameObject.SetActive(false);

            } else if(pWeaponType == EWeaponType.Usable) {
                rectReloadButton.gameObject.GetComponent<Button>().interactable = false;
                rectAmmoBlock.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Keeps each colour's RGB and replaces only alpha, for the background and the text alike.
        /// </summary>
        public void SetInGameMessageAlpha(float pValue) {
            inGameMessageBackground.color = new Color(inGameMessageBackground.color.r, inGameMessageBackground.color.g, inGameMessageBackground.color.b, pValue);
            inGameMessageText.color = new Color(inGameMessageText.color.r, inGameMessageText.color.g, inGameMessageText.color.b, pValue);
        }

        /// <summary>
        /// The health bar is hidden in tutorial mode only when showing. After that, exactly one
        /// branch applies, chosen by game mode. In tutorial mode, once the initial tutorial has
        /// been played or the debug flag suppresses it, no branch matches, so the aim zone, quick
        /// bar and slider keep their current state.
        /// </summary>
        private void CheckHudForGameTypeOrMode(bool pValue, float pFadeTime) {
            
            if(pValue && CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.TutorialGameMode) {
                healthBar.gameObject.SetActive(false);
            }

            if( (!CSingleton<CZombieKiller>.Instance.playedInitialTutorial && (!CScriptableSingleton<CConfigDebug>.Instance.dontShowTutorial) && CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.TutorialGameMode)) {
                
                // The aim zone is shown only while showing the HUD and only on non-standalone
                // platforms.
                rectTutorialAimZone.gameObject.SetActive(pValue && !(CSolvoTix.Platform.IsStandalone()));

                gameQuickBar.gameObject.SetActive(false);

                sniperModeSliderController.gameObject.SetActive(false);

                sniperModeSliderController.ShowSniperModeSlider(false, pFadeTime);

            } else if(CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode) {
                
                // In multiplayer the level type comes from the arenas, not the level controller.
                // Bonus levels hide ammo, the quick bar and the slider, and return early.
                if(CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetLevelType() == ELevelType.Bonus) {
                    rectAmmoBlock.gameObject.SetActive(false);
                    gameQuickBar.gameObject.SetActive(false);
                    sniperModeSliderController.gameObject.SetActive(false);
                    sniperModeSliderController.ShowSniperModeSlider(false, pFadeTime);
                    return;

                } else if(CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetLevelType() == ELevelType.Sniper) {
                    rectAmmoBlock.gameObject.SetActive(false);
                    gameQuickBar.gameObject.SetActive(false);
                    return;
                }

                // Regular multiplayer levels deactivate the slider object before calling
                // ShowSniperModeSlider with pValue, and show or hide the quick bar with the same
                // fade.
                sniperModeSliderController.gameObject.SetActive(false);
                sniperModeSliderController.ShowSniperModeSlider(pValue, pFadeTime);
                gameQuickBar.ShowQuickBar(pValue, pFadeTime);

            } else if(CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.SinglePlayerGameMode) {
                
                // The level type is looked up from the player's current map level. Bonus levels
                // hide the same three elements as in multiplayer.
                if(CSingleton<CZombieKiller>.Instance.levelController.GetLevelInfo(CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapLevel()).levelType == ELevelType.Bonus) {
                    rectAmmoBlock.gameObject.SetActive(false);
                    gameQuickBar.gameObject.SetActive(false);
                    sniperModeSliderController.gameObject.SetActive(false);
                    sniperModeSliderController.ShowSniperModeSlider(false, pFadeTime);
                    return;

                } else if(CSingleton<CZombieKiller>.Instance.levelController.GetLevelInfo(CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapLevel()).levelType == ELevelType.Sniper) {
                    rectAmmoBlock.gameObject.SetActive(false);
                    gameQuickBar.gameObject.SetActive(false);
                    sniperModeSliderController.gameObject.SetActive(pValue);
                    sniperModeSliderController.ShowSniperModeSlider(pValue, pFadeTime);
                    return;
                }

                // Regular single-player levels follow the same steps as regular multiplayer
                // levels.
                sniperModeSliderController.gameObject.SetActive(false);
                sniperModeSliderController.ShowSniperModeSlider(pValue, pFadeTime);
                gameQuickBar.ShowQuickBar(pValue, pFadeTime);
            }
        }
        
        /// <summary>
        /// Called only from Awake. If it had not run, every cached vector would be (0,0), and an
        /// orientation refresh would pile the controls onto their anchors with zero scale. Layout
        /// changes made to these elements after Awake are not captured.
        /// </summary>
        private void CacheGameControlHud() {
            cachedShotPosition = rectShotButton.anchoredPosition;
            cachedReloadPosition = rectReloadButton.anchoredPosition;
            cachedAmmoBlockPosition = rectAmmoBlock.anchoredPosition;
            
            cachedQuickBarHolderPosition = rectQuickBarHolder.anchoredPosition;
            cachedSniperSliderPosition = rectSniperSlider.anchoredPosition;
            cachedAimLocalScale = rectTutorialAimZone.localScale;
            cachedReloadButtonScale = rectReloadButton.localScale;
            cachedShotButtonScale = rectShotButton.localScale;
            cachedQuickBarHolderScale = rectQuickBarHolder.localScale;
            cachedReloadTutorialTextScale = rectTutorialReloadText.localScale;
            cachedShotTutorialTextScale = rectTutorialShotText.localScale;
            cacheAimZoneTutorialTextScale = rectTutorialAimZoneText.localScale;
        }
    }
}
