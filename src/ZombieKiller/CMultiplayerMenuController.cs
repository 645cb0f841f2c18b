/*
 * Drives the multiplayer section of the main menu: it shows the player's glory and online status,
 * lets the player page through the multiplayer arenas, and starts random or friend matchmaking.
 * Init pulls glory and connection state through Refresh, subscribes to the photon controller's
 * events, and builds two pooled arena views from the last played arena. The left and right buttons
 * slide those two views past each other and swap their pool indices when the slide ends.
 * Connection events feed back into Refresh, and failure events open an info dialog. After a
 * multiplayer game or a failed match, a delayed disconnect can be queued, and starting matchmaking
 * cancels it.
 */
using SolvoTix;
using System;
using UnityEngine;
using UnityEngine.UI;
namespace ZombieKiller
{
    public class CMultiplayerMenuController : MonoBehaviour
    {
        /// <summary>
        /// Set true while matchmaking is running and cleared again in OnDisconnect.
        /// </summary>
        public bool LobbyLockedMenu { get; set; }
        public bool OpenedFromMap { get; set; }
        /// <summary>
        /// Glory cached as an int by Refresh and passed to both arena views whenever they are
        /// initialized or refreshed.
        /// </summary>
        int playerGlory;
        [Header("General")]
        float slideSpeed = 0.3f;
        /// <summary>
        /// Set by the first Init. Until then the slide buttons do nothing, and it keeps the
        /// language-change handler from being added more than once.
        /// </summary>
        bool initialized;
        /// <summary>
        /// Mirrors photonController.IsOnline as of the last Refresh. It switches the online and
        /// offline indicators and the connection block.
        /// </summary>
        bool haveMultiplayerInfo;
        float nonInteractableAlpha = 0.5f;

        /// <summary>
        /// Filled in asynchronously by OnGetOnlinePlayersCount, so it can hold the previous count
        /// until the callback arrives.
        /// </summary>
        public int actualNumberOfPlayers;

        [Header("Multiplayer Menu")]
        [SerializeField] private GameObject connectionBlock;
        [SerializeField] private Button buttonLeft;
        [SerializeField] private Button buttonRight;
        [SerializeField] private Text buttonLeftText;
        [SerializeField] private Text buttonRightText;
        [SerializeField] private Text ribbonGloryText;

        [Header("Multiplayer Menu Indicator")]
        [SerializeField] private GameObject playersIndicator;
        [SerializeField] private Text playersIndicatorText;
        [SerializeField] private Text playersMenuOfflineText;
        [SerializeField] private GameObject playersMenuOnline;

        [Header("Multiplayer Map Indicator")]
        [SerializeField] private GameObject playersInMapIndicator;
        [SerializeField] private Text playersInMapIndicatorText;
        [SerializeField] private Text playersInMapOfflineText;
        [SerializeField] private GameObject playersInMapOnline;

        float localTime = 0;
        [Header("Multiplayer Background map")]
        [SerializeField] RectTransform[] multiplayerMenuViewRects;
        [SerializeField] CMultiplayerMenuView[] multiplayerMenuViews;
        /// <summary>
        /// Slide positions in local x. A view enters from one side position and leaves toward the
        /// other, and middleMapPosition (0) is the visible slot.
        /// </summary>
        float leftMapPosition = -1680f;
        float middleMapPosition;
        float rightMapPosition = 1680;
        /// <summary>
        /// Cleared when a slide starts and set again by SwitchAndEnableWithDelay, so only one slide
        /// animation runs at a time.
        /// </summary>
        bool canSlide = true;
        /// <summary>
        /// The two views form a pool. actualMenuPoolIndex is the view on screen and
        /// nextMenuPoolIndex is the hidden one, and the two are swapped after each slide.
        /// </summary>
        int actualMenuPoolIndex;
        int nextMenuPoolIndex = 1;
        int numberOfMultiplayerLevels;
        /// <summary>
        /// Arena index that is currently shown, from 0 to numberOfMultiplayerLevels - 1.
        /// CheckButtons keeps it in range by disabling the button at either end.
        /// </summary>
        int currentMultiplayerMenuIndex;
        [Header("Multiplayer Day Lock")]
        [SerializeField] private GameObject multiplayerDayLockBlock;
        [SerializeField] private Text multiplayerDayLockText;

        [Header("Matchmaking blackscreen")]
        [SerializeField] private GameObject matchMakingBlackScreen;
        [SerializeField] private Text playersReadyText;
        [SerializeField] private Text regionText;
        [SerializeField] private Text timerText;

        /// <summary>
        /// Handle of the delayed glory animation, kept so OnDestroy can stop it.
        /// </summary>
        System.Collections.IEnumerator LastGloryTextAnimator;
        /// <summary>
        /// Handle of the pending delayed disconnect. It is non-null while one is queued and is
        /// reset only by CancelDisconnectTimer.
        /// </summary>
        System.Collections.IEnumerator DisconnectTimer;
        [SerializeField] private Image gloryBadge;
        /// <summary>
        /// Persisted so the menu reopens on the arena the player last started. Each set writes the
        /// value and saves the prefs at once.
        /// </summary>
        public int lastPlayedMultiplayerArena
        {
            get { return CPlayerPrefsX.GetInt(CPlayerPrefsInfo.C_LAST_PLAYED_MULTIPLAYER_ARENA_CACHE, 0); }
            set
            {
                CPlayerPrefsX.SetInt(CPlayerPrefsInfo.C_LAST_PLAYED_MULTIPLAYER_ARENA_CACHE, value);
                CPlayerPrefsX.Save();
            }
        }

        /// <summary>
        /// Glory recorded when Play is pressed. RefreshGloryRibbon compares it with current glory
        /// after a match to animate the change.
        /// </summary>
        public int lastGloryBeforeMultiplayerMatch
        {
            get { return CPlayerPrefsX.GetInt(CPlayerPrefsInfo.C_BEFORE_MULTIPLAYER_MATCH_GLORY, 0); }
            set
            {
                CPlayerPrefsX.SetInt(CPlayerPrefsInfo.C_BEFORE_MULTIPLAYER_MATCH_GLORY, value);
                CPlayerPrefsX.Save();
            }
        }

        public void Awake()
        {
            CAssert.IsAssigned(gloryBadge);
            CAssert.IsAssigned(connectionBlock);
            CAssert.IsAssigned(playersIndicator);
            CAssert.IsAssigned(playersIndicatorText);
            CAssert.IsAssigned(playersInMapIndicator);
            CAssert.IsAssigned(playersInMapIndicatorText);
            CAssert.IsAssigned(buttonLeft);
            CAssert.IsAssigned(buttonRight);
            CAssert.IsAssigned(playersMenuOfflineText);
            CAssert.IsAssigned(playersInMapOfflineText);
            CAssert.IsAssigned(playersInMapOnline);
            CAssert.IsAssigned(playersMenuOnline);
            CAssert.IsAssigned(ribbonGloryText);
            CAssert.IsAssigned(buttonLeftText);
            CAssert.IsAssigned(buttonRightText);
            CAssert.IsAssigned(multiplayerDayLockBlock);
            CAssert.IsAssigned(multiplayerDayLockText);
            CAssert.IsAssigned(matchMakingBlackScreen);
            CAssert.IsAssigned(playersReadyText);
            CAssert.IsAssigned(timerText);
            CAssert.IsAssigned(regionText);
        }

        public void Init()
        {
            // Refresh runs first so playerGlory and haveMultiplayerInfo are ready before the arena
            // views are initialized below.
            Refresh(true);
            InitializeMultiplayerEvents();

            // Coming back from a match with the connection still open queues a disconnect, unless
            // the player starts matchmaking again first.
            if (CSingleton<CZombieKiller>.Instance.IsComingFromMultiplayerGame() && CSingleton<CZombieKiller>.Instance.photonController.IsConnected)
            {
                DisconnectAfterDelay();
            }

            numberOfMultiplayerLevels = CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetNumberOfMultiplayerArenas();
            currentMultiplayerMenuIndex = lastPlayedMultiplayerArena;

            InitializeMultiplayerMenus(lastPlayedMultiplayerArena);

            CheckButtons();

            CheckDayLockText();

            if (!initialized)
            {
                CSingleton<CTranslation>.Instance.OnLanguageChanged += RefreshTranslations;
            }
            initialized = true;

            CheckMultiplayerDayLock();

            // Sets the ready count text with the fixed arguments 1 and 2.
            playersReadyText.text = CSingleton<CTranslation>.Instance.GetText("Multiplayer.Menu.PlayersReady", 1, 2);
        }

        private void InitializeMultiplayerEvents()
        {
            CSingleton<CZombieKiller>.Instance.photonController.OnConnected.AddListener(OnConnect);
            CSingleton<CZombieKiller>.Instance.photonController.OnPhotonConnected.AddListener(OnPhotonConnect);
            CSingleton<CZombieKiller>.Instance.photonController.OnDisconnected.AddListener(OnDisconnect);
            CSingleton<CZombieKiller>.Instance.photonController.OnTeammateDisconnected.AddListener(OnTeammateDisconnected);
            // Shows a countdown as 50 minus the reported value, matching the 50 set in
            // PlayMultiplayerArena. For example, a value of 12 shows "38".
            CSingleton<CZombieKiller>.Instance.photonController.OnMatchingTimeChanged.AddListener((x) => { timerText.text = (50 - x).ToString(); });
            CSingleton<CZombieKiller>.Instance.photonController.OnNotMatched.AddListener(OnNotMatched);
            CSingleton<CZombieKiller>.Instance.photonController.OnWrongRoomId.AddListener(OnWrongRoomId);
            CSingleton<CZombieKiller>.Instance.photonController.OnFriendsMapLocked.AddListener(OnFriendsMapLocked);
        }

        /// <summary>
        /// Unsubscribes from the translation singleton only if it still exists, and stops a glory
        /// animation that is still pending.
        /// </summary>
        void OnDestroy()
        {
            if (!CSingleton<CTranslation>.IsNull)
            {
                CSingleton<CTranslation>.Instance.OnLanguageChanged -= RefreshTranslations;
            }
            if (LastGloryTextAnimator != null)
            {
                StopCoroutine(LastGloryTextAnimator);
            }
        }

        void RefreshTranslations(CTranslation pTranslationText)
        {
            CheckDayLockText();
            SetRegionText();
            playersReadyText.text = CSingleton<CTranslation>.Instance.GetText("Multiplayer.Menu.PlayersReady", 1, 2);
        }

        public void button_Left()
        {
            // The index is moved before CheckButtons so the buttons reflect the arena being slid
            // in.
            if (!canSlide || !initialized) { return; }
            canSlide = false;
            currentMultiplayerMenuIndex--;

            CheckButtons();
            // The hidden view is re-initialized with the new arena before it slides in, so it does
            // not matter which arena it held before.
            ReInitNextMenuWithCurrentIndex();

            // The visible view leaves to the right while the hidden one comes in from the left.
            // Only the second tween's completion swaps the pool and re-enables sliding.
            MoveBackground(actualMenuPoolIndex, middleMapPosition, rightMapPosition, null);
            MoveBackground(nextMenuPoolIndex, leftMapPosition, middleMapPosition, () => { SwitchAndEnableWithDelay(0.1f); });
        }

        public void button_Right()
        {
            if (!canSlide || !initialized) { return; }
            canSlide = false;
            currentMultiplayerMenuIndex++;

            CheckButtons();
            ReInitNextMenuWithCurrentIndex();

            // Mirror of button_Left: the visible view leaves to the left while the hidden one
            // comes in from the right.
            MoveBackground(actualMenuPoolIndex, middleMapPosition, leftMapPosition, null);
            MoveBackground(nextMenuPoolIndex, rightMapPosition, middleMapPosition, () => { SwitchAndEnableWithDelay(0.1f); });
        }

        /// <summary>
        /// Records glory and the chosen map before the photon controller starts a friend game.
        /// Unlike PlayMultiplayerArena, it shows no matchmaking screen and does not cancel a
        /// pending disconnect.
        /// </summary>
        public void PlayWithFriend(CConfigMultiplayerArena pConfig)
        {
            OnPressPlayAction();
            CSingleton<CZombieKiller>.Instance.gameModeType = EGameModeType.MultiplayerGameMode;
            CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer = pConfig.multiplayerMapID;
            lastPlayedMultiplayerArena = currentMultiplayerMenuIndex;
            CSingleton<CZombieKiller>.Instance.photonController.PlayWithFriend();
        }

        /// <summary>
        /// Starts random matchmaking. It shows the black screen with the region and a timer reset
        /// to 50, locks the lobby, and cancels a queued disconnect so it cannot drop the connection
        /// during the search.
        /// </summary>
        public void PlayMultiplayerArena(CConfigMultiplayerArena pConfig)
        {
            OnPressPlayAction();
            matchMakingBlackScreen.SetActive(true);
            SetRegionText();
            timerText.text = 50.ToString();
            CSingleton<CZombieKiller>.Instance.gameModeType = EGameModeType.MultiplayerGameMode;
            CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer = pConfig.multiplayerMapID;
            CSingleton<CZombieKiller>.Instance.photonController.FindMatch();
            LobbyLockedMenu = true;
            lastPlayedMultiplayerArena = currentMultiplayerMenuIndex;
            CancelDisconnectTimer();
        }

        private void OnPressPlayAction()
        {
            lastGloryBeforeMultiplayerMatch = (int)CSingleton<CZombieKiller>.Instance.GetGlory();
        }

        private void CheckMultiplayerDayLock()
        {
            // Multiplayer stays blocked until the player's day reaches the configured minimum day.
            // For example, with a minimum of 5, day 4 shows the block and day 5 hides it.
            if (CSingleton<CZombieKiller>.Instance.GetPlayerData().GetDay() < CScriptableSingleton<CConfigGame>.Instance.GetMultiplayerMinDay())
            {
                multiplayerDayLockBlock.SetActive(true);
            }
            else
            {
                multiplayerDayLockBlock.SetActive(false);
            }

            CheckDayLockText();
        }

        private void CheckDayLockText()
        {
            multiplayerDayLockText.text = CSingleton<CTranslation>.Instance.GetText("Multiplayer.Menu.UnlockedOnDay",
                CScriptableSingleton<CConfigGame>.Instance.GetMultiplayerMinDay());
        }

        /// <summary>
        /// Each button is touched only when its interactable state must change. At index 0 the left
        /// button is disabled, and at the last index the right button is disabled. With 3 arenas,
        /// index 2 disables the right button only.
        /// </summary>
        private void CheckButtons()
        {
            if (currentMultiplayerMenuIndex == 0)
            {
                if (buttonLeft.interactable)
                {
                    CheckButton(false, ref buttonLeft, ref buttonLeftText);
                }
            }
            else
            {
                if (!buttonLeft.interactable)
                {
                    CheckButton(true, ref buttonLeft, ref buttonLeftText);
                }
            }

            if (currentMultiplayerMenuIndex == numberOfMultiplayerLevels - 1)
            {
                if (buttonRight.interactable)
                {
                    CheckButton(false, ref buttonRight, ref buttonRightText);
                }
            }
            else
            {
                if (!buttonRight.interactable)
                {
                    CheckButton(true, ref buttonRight, ref buttonRightText);
                }
            }
        }

        /// <summary>
        /// Text alpha follows the button's state: 1 when interactable and nonInteractableAlpha
        /// (0.5) when not. The RGB channels are kept.
        /// </summary>
        public void CheckButton(bool pIsInteractable, ref Button pButton, ref Text pButtonText)
        {
            pButton.interactable = pIsInteractable;

            if (pButton.interactable)
            {
                pButtonText.color = new Color(pButtonText.color.r, pButtonText.color.g, pButtonText.color.b, 1.0f);
            }
            else
            {
                pButtonText.color = new Color(pButtonText.color.r, pButtonText.color.g, pButtonText.color.b, nonInteractableAlpha);
            }
        }

        void InitializeMultiplayerMenus(int pIndex)
        {
            int actualIndex;
            int nextIndex;

            //if last multiplayer level, start with prev map
            //so it is possible to swipe left after swipe right
            if (pIndex == numberOfMultiplayerLevels - 1)
            {
                actualIndex = pIndex;
                nextIndex = pIndex - 1;
            }
            else
            {
                actualIndex = pIndex;
                nextIndex = pIndex + 1;
            }

            multiplayerMenuViews[actualMenuPoolIndex].Init(CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetMultiplayerArenaConfig(actualIndex), playerGlory, haveMultiplayerInfo);
            multiplayerMenuViews[nextMenuPoolIndex].Init(CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetMultiplayerArenaConfig(nextIndex), playerGlory, haveMultiplayerInfo);

        }

        /// <summary>
        /// Reloads the visible view from currentMultiplayerMenuIndex with the cached glory and
        /// online flag.
        /// </summary>
        public void ReInitActualMenuWithCurrentIndex()
        {
            multiplayerMenuViews[actualMenuPoolIndex].Init(CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetMultiplayerArenaConfig(currentMultiplayerMenuIndex), playerGlory, haveMultiplayerInfo);
        }

        private void ReInitNextMenuWithCurrentIndex()
        {
            multiplayerMenuViews[nextMenuPoolIndex].Init(CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetMultiplayerArenaConfig(currentMultiplayerMenuIndex), playerGlory, haveMultiplayerInfo);
        }

        private void OnConnect()
        {
            Refresh(false);
        }

        void OnPhotonConnect()
        {
            SetRegionText();
        }

        /// <summary>
        /// Used for a real disconnect and by OnNotMatched. It refreshes the indicators, hides
        /// matchmaking, switches the game back to single player mode and unlocks the lobby.
        /// </summary>
        private void OnDisconnect()
        {
            Refresh(false);

            matchMakingBlackScreen.SetActive(false);

            CSingleton<CZombieKiller>.Instance.gameModeType = EGameModeType.SinglePlayerGameMode;

            LobbyLockedMenu = false;
        }

        /// <summary>
        /// Leaves the game, then handles it like a failed match: the menu is reset, a dialog is
        /// shown and a disconnect is queued.
        /// </summary>
        void OnTeammateDisconnected()
        {
            CSingleton<CZombieKiller>.Instance.photonController.LeaveGame();
            OnNotMatched();
        }

        void OnNotMatched()
        {
            // The menu is reset first, so the black screen is gone and the mode is single player
            // before the info dialog opens.
            OnDisconnect();
            //Not matched, show info dialog
            CMenuBase confirmDialog = CSingleton<CMainMenuController>.Instance.menuManager.OpenMenu(MENU_ID.CONFIRM_DIALOG, false, true);
            if (confirmDialog != null)
            {
                var dialog = (CMenuConfirmDialogZK)confirmDialog;
                dialog.InitAsInfo();
                dialog.InitAsInfo(CSingleton<CTranslation>.Instance.GetText("Multiplayer.Menu.NotMatched"));
            }
            // Keeps the connection for a while after the failure, then disconnects, unless a new
            // PlayMultiplayerArena cancels it.
            DisconnectAfterDelay();
        }

        void OnWrongRoomId()
        {
            //Wrong room id of friend event, show info dialog
            CMenuBase confirmDialog = CSingleton<CMainMenuController>.Instance.menuManager.OpenMenu(MENU_ID.CONFIRM_DIALOG, false, true);
            if (confirmDialog != null)
            {
                var dialog = (CMenuConfirmDialogZK)confirmDialog;
                dialog.InitAsInfo();
                // The message is formatted with the major version from the version asset.
                dialog.InitAsInfo(CSingleton<CTranslation>.Instance.GetText("Multiplayer.Friends.WrongRoomId", CScriptableSingleton<CVersionAssetZK>.Instance.MajorVersion));
            }
        }

        void OnFriendsMapLocked()
        {
            //Friends map is locked event, show info dialog
            CMenuBase confirmDialog = CSingleton<CMainMenuController>.Instance.menuManager.OpenMenu(MENU_ID.CONFIRM_DIALOG, false, true);
            if (confirmDialog != null)
            {
                var dialog = (CMenuConfirmDialogZK)confirmDialog;
                dialog.InitAsInfo();
                dialog.InitAsInfo(CSingleton<CTranslation>.Instance.GetText("Multiplayer.Friends.FriendsMapLocked"));
            }
        }

        /// <summary>
        /// Re-reads glory and online state, asks for the player count, and updates the indicators,
        /// the connection block, both arena views and the day lock. Only the call from Init
        /// animates the glory ribbon.
        /// </summary>
        private void Refresh(bool pCalledFromInit)
        {
            playerGlory = (int)CSingleton<CZombieKiller>.Instance.GetGlory();

            if (pCalledFromInit)
            {
                RefreshGloryRibbon();
            }

            haveMultiplayerInfo = CSingleton<CZombieKiller>.Instance.photonController.IsOnline;
            // The count comes back through OnGetOnlinePlayersCount. Until then, the
            // RefreshIndicators call just below shows the previous count.
            CSingleton<CZombieKiller>.Instance.photonController.GetOnlinePlayersCount(OnGetOnlinePlayersCount);
            RefreshIndicators(haveMultiplayerInfo);
            RefreshLoadingMessage(haveMultiplayerInfo);
            RefreshMultiplayerMenus();
            CheckMultiplayerDayLock();
        }

        void OnGetOnlinePlayersCount(int count)
        {
            actualNumberOfPlayers = count;
            RefreshIndicators(haveMultiplayerInfo);
        }

        private void RefreshMultiplayerMenus()
        {
            RefreshCurrentMenu();
            RefreshNextMenu();
        }

        private void RefreshCurrentMenu()
        {
            multiplayerMenuViews[actualMenuPoolIndex].Refresh(playerGlory, haveMultiplayerInfo);
        }

        private void RefreshNextMenu()
        {
            multiplayerMenuViews[nextMenuPoolIndex].Refresh(playerGlory, haveMultiplayerInfo);
        }

        private void RefreshGloryRibbon()
        {
            // The animation runs only after a multiplayer game that changed glory. It starts from
            // the stored value and counts to the new one.
            if (playerGlory != lastGloryBeforeMultiplayerMatch && CSingleton<CZombieKiller>.Instance.IsComingFromMultiplayerGame())
            {
                bool tmpPlayerWon = playerGlory > lastGloryBeforeMultiplayerMatch;
                ribbonGloryText.text = lastGloryBeforeMultiplayerMatch.ToString();
                // After a delay of 0.7, it plays the badge effect if the object is active, counts
                // the text up or down over 0.6, and stores the new glory as the baseline so the
                // change does not replay. For example, 120 becomes 135 and counts as a win.
                LastGloryTextAnimator = this.Timer(() =>
                {
                    if (gameObject.activeSelf)
                    {
                        PlayGloryEffect(tmpPlayerWon);
                    }
                    CMenuEffect.AnimateNumber(ribbonGloryText, lastGloryBeforeMultiplayerMatch, playerGlory, 0.6f);
                    lastGloryBeforeMultiplayerMatch = playerGlory;
                }, 0.7f);
            }
            else
            {
                ribbonGloryText.text = playerGlory.ToString();
            }
        }

        private void PlayGloryEffect(bool pPlayerWon)
        {
            // A win shakes harder and faster (±10 degrees, 0.1 per swing, 7 repeats) and adds the
            // glory win effect. A loss shakes ±7 degrees at 0.14 per swing with 4 repeats.
            if (pPlayerWon)
            {
                ShakeImage(-10, 10, gloryBadge, 0.1f, 7);
                CSingleton<CMainMenuController>.Instance.effectsManager.GloryWinEffect();
            }
            else
            {
                ShakeImage(-7, 7, gloryBadge, 0.14f, 4);
            }
        }

        /// <summary>
        /// Chains three tweens. The image rotates to the minimum angle, ping-pongs to the maximum
        /// for pRepeatNumber loops, and then returns to 0 degrees.
        /// </summary>
        private void ShakeImage(float pMinRotation, float pMaxRotation, Image pImage, float pShakeSpeed, int pRepeatNumber)
        {
            LeanTween.rotateLocal(pImage.gameObject, new Vector3(0, 0, pMinRotation), pShakeSpeed).setOnComplete(() =>
            {
                LeanTween.rotateLocal(pImage.gameObject, new Vector3(0, 0, pMaxRotation), pShakeSpeed).setLoopPingPong(pRepeatNumber).setOnComplete(() =>
                {
                    LeanTween.rotateLocal(pImage.gameObject, new Vector3(0, 0, 0), pShakeSpeed);
                });
            });
        }

        /// <summary>
        /// The offline text and the online group are always opposite, both in the menu and on the
        /// map. The count text is written only when online.
        /// </summary>
        private void RefreshIndicators(bool pOnline)
        {
            playersMenuOfflineText.gameObject.SetActive(!pOnline);
            playersInMapOfflineText.gameObject.SetActive(!pOnline);
            playersMenuOnline.SetActive(pOnline);
            playersInMapOnline.SetActive(pOnline);

            if (pOnline)
            {
                playersIndicatorText.text = "" + actualNumberOfPlayers;
                playersInMapIndicatorText.text = "" + actualNumberOfPlayers;
            }
        }

        private void RefreshLoadingMessage(bool pOnline)
        {
            connectionBlock.SetActive(!pOnline);
        }

        /// <summary>
        /// Tweens the x position of one pooled view from pFrom to pTo over slideSpeed, then runs
        /// pAction, which may be null.
        /// </summary>
        private void MoveBackground(int pIndex, float pFrom, float pTo, Action pAction)
        {
            LeanTween.value(multiplayerMenuViewRects[pIndex].gameObject, (x) =>
            {
                MoveBackgroundByValue(multiplayerMenuViewRects[pIndex], x);
            }, pFrom, pTo, slideSpeed).setOnComplete(pAction);
        }

        private void MoveBackgroundByValue(RectTransform pRect, float pDelta)
        {
            pRect.localPosition = new Vector3(pDelta, 0, 0);
        }

        /// <summary>
        /// After the delay, the visible and hidden pool indices are swapped and sliding is allowed
        /// again. Until then, the slide buttons are ignored.
        /// </summary>
        private void SwitchAndEnableWithDelay(float pDelay)
        {
            this.Timer(() =>
            {
                int tmp = actualMenuPoolIndex;
                actualMenuPoolIndex = nextMenuPoolIndex;
                nextMenuPoolIndex = tmp;
                canSlide = true;
            }, pDelay);
        }

        void SetRegionText()
        {
            // Shows the translated label followed by the current photon region.
            regionText.text = CSingleton<CTranslation>.Instance.GetText("Multiplayer.Menu.Region") + ": " + CSingleton<CZombieKiller>.Instance.photonController.Region;
        }

        /// <summary>
        /// Queues photonController.Disconnect with a delay of 60. Only one delayed disconnect is
        /// kept: while DisconnectTimer is set, later calls start nothing.
        /// </summary>
        public void DisconnectAfterDelay()
        {
            if (DisconnectTimer == null)
            {
                DisconnectTimer = this.Timer(CSingleton<CZombieKiller>.Instance.photonController.Disconnect, 60);
            }
        }

        /// <summary>
        /// Stops the queued disconnect and clears the handle, so a later DisconnectAfterDelay can
        /// queue a new one.
        /// </summary>
        public void CancelDisconnectTimer()
        {
            if (DisconnectTimer == null) { return; }
            StopCoroutine(DisconnectTimer);
            DisconnectTimer = null;
        }
    }
}
