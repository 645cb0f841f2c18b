/*
 * Runs one gameplay session from start to end: it sets up the level, pauses and resumes, ends the
 * game with a win or a loss, and quits back to the menu scene. InitGame prepares the managers, and
 * in multiplayer it reserves glory and subscribes to disconnect events. OnLevelCompleted, a
 * network disconnect or a teammate disconnect leads into EndGame, which guards itself with
 * GameEnded and opens the evaluation menu after a delay. QuitGame tears down enemies, pools and
 * the player, and may show an interstitial ad before loading the next scene. The pause snapshot
 * fields and gameTimeScale are shared between SetPauseGame and SetGameTimeScale so that resuming
 * restores the state from before the pause.
 */
using UnityEngine;
using SolvoTix;
using SolvoTix.Mobile;
using ZombieKiller;
using System.Collections;
using System.Collections.Generic;
using ZombieKiller.UI;

namespace ZombieKiller
{
	[CSingleton ("Singletons/CGameController")]
	public class CGameController : CSingleton< CGameController > 
	{
		[SerializeField]
		[Tooltip("Reference na FPS cameru.")]
		public Camera fpsCamera;
		[SerializeField]
		[Tooltip("Reference na Weapon cameru.")]
		public Camera weaponCamera;
		[SerializeField]
		[Tooltip("Reference na hrace.")]
		public CHud hud;
		[SerializeField]
		[Tooltip("Reference na hrace.")]
		CInputController inputController;
		[SerializeField]
		[Tooltip("Reference na canvas.")]
		GameObject canvas;
		[SerializeField]
		[Tooltip("Reference enemy managera.")]
		public CEnemyManager enemyManager;
		/// <summary>
		/// Not serialized; Init fills it from the same GameObject, and EndGame reads it for
		/// multiplayer analytics.
		/// </summary>
		[System.NonSerialized]
		[Tooltip("Manager vln enemáků.")]
		public CEnemyWaveController enemyWaveController;
		[SerializeField]
		[Tooltip("Povinne. Reference na touch controller.")]
		public CFPSTouchController fpsTouchController;
		[SerializeField]
		[Tooltip("Povinne. Reference na hrace.")]
		public CPlayerController playerController;
		[SerializeField]
		[Tooltip("Povinne. Reference na objekt hrace.")]
		public CPlayerObject playerObject;
		/// <summary>
		/// Not serialized; SetMapController assigns it, and CopyPlayerCamera reads it during
		/// cutscene preparation.
		/// </summary>
		[System.NonSerialized]
		public CMapController mapController;
		[SerializeField]
		[Tooltip("Reference to others players ghosts controller during multiplayer mode.")]
		public CGhostController ghostController;
		[SerializeField]
		[Tooltip("Drží odkazy na controllery special roundů.")]
		public CSpecialRoundsManager specialRoundsManager;
		[SerializeField]
		[Tooltip ("Reference na menumanager.")]
		public CMainGameMenuManager menuManager;
		[SerializeField]
		[Tooltip("Reference na mini games manager.")]
		public CMiniGameManager miniGamesManager;
		[SerializeField]
		[Tooltip("Reference to Player Game control tutorial.")]
		public CGameControlTutorial gameControlTutorial;
		[SerializeField]
		[Tooltip("Objekt, pod který se instancují odpadnuté části z enemáků.")]
		public Transform bodyparts;
		[SerializeField]
		[Tooltip("Refference to Game announcer.")]
		public CGameAnnouncer gameAnnouncer;	

		[SerializeField]
		public UnityEngine.UI.Text debugText;	

		/// <summary>
		/// SetPauseGame keeps this in step with the pause state, and OnApplicationAction skips its
		/// handling while it is true.
		/// </summary>
		public bool isGamePaused = false;
		public bool specialRoundVideoVisible = false;
		/// <summary>
		/// Holds the glory that ReservePlayersGlory actually deducted in multiplayer, which is less
		/// than the arena's loseGlory when the player's balance could not cover it.
		/// </summary>
		public int gloryToReturn = 0;   

		private const int END_GAME_DELAY = 4;
		/// <summary>
		/// Holds the time scale chosen through SetGameTimeScale, so that unpausing restores it
		/// instead of 1.
		/// </summary>
		public float gameTimeScale = 1f;
		/// <summary>
		/// Set by OnTeammateDisconnected; after that, focus or pause events in multiplayer pause
		/// locally instead of leaving the room.
		/// </summary>
		public bool playerDisconected = false;
		/// <summary>
		/// Set by QuitGame and cleared in the ad coroutine just before the scene loads, so repeated
		/// quit requests in between do nothing.
		/// </summary>
		public bool quitInProgress = false;
		/// <summary>
		/// Divides the touch sensitivity in ApplySensitivity, so it must not be zero; InitGame
		/// resets it to 1.
		/// </summary>
		float adjustSensitivityToWeapon = 0.5f;
		/// <summary>
		/// These three fields hold the controller state captured when pausing and restored when
		/// unpausing.
		/// </summary>
		bool lastWeaponState = false;
		bool lastTouchControllerState = false;
		bool lastLockCursorState = false;

		public bool GameEnded { get; private set; }

		protected override void Awake ()
		{
			base.Awake ();	

			// Asserts that ghostController was assigned in the inspector.
			CAssert.IsAssigned (ghostController);

			GameEnded = false;

			CSingleton<CZombieKiller>.Instance.ReloadOnlineSettings ();

			// CheckInputType always turns touch input on.
			CheckInputType ();
		}
		void OnApplicationPause(bool pPauseStatus)
		{
			// A pause event passes the pause flag as it is, with pause set to true.
			OnApplicationAction(pPauseStatus, true);
		}
		void OnApplicationFocus(bool pFocusOnApp)
		{
			// Losing focus counts as a pause request, with pause set to false; on non-mobile
			// platforms in an active multiplayer game this returns without doing anything.
			OnApplicationAction(!pFocusOnApp, false);
		}
		void OnApplicationAction(bool pauseStatus, bool pause)
		{
			// The tutorial and None modes ignore application pause and focus changes entirely.
			if ((CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.TutorialGameMode) || (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.None))
			{
				return;
			}

			// The handler reacts only to a pause request while the game is unpaused and no menu or
			// popup is open, so an existing pause menu is never reopened.
			if (!isGamePaused && pauseStatus && !menuManager.IsActive && !menuManager.IsPopupsActive)
			{
				// In multiplayer, unless a teammate has already disconnected, the player leaves
				// the room and disconnects instead of pausing the game.
				if ((CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode) && (!playerDisconected))
				{
					if (!pause)
					{
						if (!CSolvoTix.Platform.IsMobile())
						{
							return;
						}
					}
					CSingleton<CZombieKiller>.Instance.photonController.LeaveGame();
					CSingleton<CZombieKiller>.Instance.photonController.Disconnect();
				}
				else
				{
					// Pauses first so that the controller state is captured before the pause menu
					// opens.
					SetPauseGame(true);
					menuManager.OpenMenu((int)EMenuType.Pause, true, true, false);
				}
			}
		}

		public void InitGame()
		{
			menuManager.Init ();
			hud.SetHudComponentsVisible (true, 0);

			CSingleton< CZombieKiller>.Instance.levelController.Refresh ();

			// Pool
			CSingleton< CZombieKiller>.Instance.poolManager.Init ();

			playerController.weaponController.InitWeaponController ();

			// Resets the weapon divisor to 1, so the starting look sensitivity equals the raw
			// setting.
			adjustSensitivityToWeapon = 1f;
			ApplySensitivity ();

			playerController.ApplyQualitySettings ();
			hud.RefreshGameControlOrientation ();

			// Turns off collisions between objects that are both on the Camera layer.
			Physics.IgnoreLayerCollision ((int)CLayers.Camera, (int)CLayers.Camera);

			gameAnnouncer.Init ();

			if (CSingleton<CZombieKiller>.Instance.gameModeType != EGameModeType.TutorialGameMode)
			{
				CSingleton<CZombieKiller>.Instance.soundManager.SoundHandleEnterGame ();
			}

			CSingleton<CZombieKiller>.Instance.OnOpenGameFromGunSelect();

			CSingleton<CZombieKiller>.Instance.isInGame = true;

			playerController.gameplayAnalyzer.StartTracking();

			this.gameControlTutorial.Init ();
			// Deducts the multiplayer entry glory at the start of the match; see
			// ReservePlayersGlory.
			ReservePlayersGlory ();

			if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
			{
				CSingleton<CZombieKiller>.Instance.photonController.OnPhotonDisconnected.AddListener (OnPhotonDisconnected);
				CSingleton<CZombieKiller>.Instance.photonController.OnTeammateDisconnected.AddListener (OnTeammateDisconnected);
			}

			if ( CSingleton<CZombieKiller>.Instance.cutScenesManager.CanPlayCutScene())
			{
				CSingleton<CZombieKiller>.Instance.cutScenesManager.PlayIntroAndCutScene();
			}

			// Replaces the serialized reference with the CInputController on this GameObject
			// before Init is called on it.
			inputController = gameObject.GetComponent<CInputController>();
			hud.gameQuickBar.Init ();
			inputController.Init ();
		}
		public void QuitGame()
		{
			// Re-entry guard: a second quit while one is in progress returns at once.
			if (quitInProgress)
			{
				return;
			}
			quitInProgress = true;

			// Single player passes (true, false), tutorial (false, false) and multiplayer (true,
			// true) as the coming-from-game flags. A mode that matches no case skips teardown, and
			// quitInProgress then stays true.
			switch (CSingleton<CZombieKiller>.Instance.gameModeType)
			{
				case EGameModeType.SinglePlayerGameMode:
				{
					QuitTypeOfGame(true, false);
					break;
				}
				case EGameModeType.TutorialGameMode:
				{
					QuitTypeOfGame(false, false);
					break;
				}
				case EGameModeType.MultiplayerGameMode:
				{
					QuitTypeOfGame(true, true);
					break;
				}
			}

			CPhotonIdManager.Reset();
			CRPCIdManager.Reset();
		}
		void QuitTypeOfGame(bool pSetComingFromGame, bool pSetComingFromMultiplayerGame)
		{
			CSingleton<CZombieKiller>.Instance.soundManager.SoundHandleLeaveGame();

			CSingleton<CZombieKiller>.Instance.SetComingFromGame(pSetComingFromGame);
			CSingleton<CZombieKiller>.Instance.SetComingFromMultiplayerGame(pSetComingFromMultiplayerGame);

			enemyManager.DeactivateAllEnemies();

			CSingleton<CZombieKiller>.Instance.cutScenesManager.OnQuitGame();

			CSingleton<CZombieKiller>.Instance.poolManager.ReturnAllPooledComponents();

			playerController.DeactivatePlayer();
			hud.EnableAdsBlackScreen(true);

			// The mode is checked before it is overwritten below, so a multiplayer game still
			// leaves the room.
			if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
			{
				CSingleton<CZombieKiller>.Instance.photonController.LeaveGame();
			}

			CSingleton<CZombieKiller>.Instance.gameModeType = EGameModeType.SinglePlayerGameMode;

			// The scene change happens in the coroutine, after any ad has finished.
			StartCoroutine(ShowInterestitialAdCoroutine());
		}
		IEnumerator ShowInterestitialAdCoroutine()
		{
			// On mobile with an interstitial loaded, it shows the ad, waits one frame, then waits
			// until waitForInterestialToShow clears. Otherwise it continues after a single frame.
			if (CSolvoTix.Platform.IsMobile() && CSingleton<CZombieKiller>.Instance.adController.IsInterestitialLoaded())
			{
				CSingleton<CZombieKiller>.Instance.adController.ShowInterestitialAd();
				yield return null;
				while (CSingleton<CZombieKiller>.Instance.waitForInterestialToShow)
				{
					yield return null;
				}
			}
			yield return null;

			// It loads the main menu when the installed version meets MinimalGameVersion and the
			// loading scene otherwise. quitInProgress is cleared in both cases before loading.
			if (CSingleton<CZombieKiller>.Instance.gameVersion.IsVersionActual(CSingleton<CZombieKiller>.Instance.settings.MinimalGameVersion))
			{
				quitInProgress = false;
				UnityEngine.SceneManagement.SceneManager.LoadScene(CScriptableSingleton<CConfigGame>.Instance.mainMenuSceneName);
			}
			else
			{
				quitInProgress = false;
				UnityEngine.SceneManagement.SceneManager.LoadScene(CScriptableSingleton<CConfigGame>.Instance.loadingSceneName);
			}
		}
		// STATES
		public void SetGameTimeScale(float pTimeScale)
		{
			// Stores the value so that SetPauseGame can restore it after a pause.
			gameTimeScale = pTimeScale;
			Time.timeScale = pTimeScale;
		}
		void SetLastControllersState()
		{
			// Snapshots the weapon, touch controller and cursor lock state so that unpausing
			// restores them exactly.
			lastWeaponState = playerController.weaponController.EnabledController;
			lastTouchControllerState = CSingleton<CGameController>.Instance.fpsTouchController.enabled;
			lastLockCursorState = CSingleton<CGameController>.Instance.fpsTouchController.m_MouseLook.IsCursorLocked;
		}
		public void SetPauseGame(bool pState)
		{
			// Repeated calls with the same state do nothing, which stops a second pause from
			// overwriting the snapshot with the already disabled controls.
			if (isGamePaused == pState)
			{
				return;
			}
			isGamePaused = pState;

			CSingleton<CZombieKiller>.Instance.soundManager.PauseAllSounds(pState);
			
			if (pState)
			{
				SetLastControllersState();
				playerController.weaponController.EnableController(false, false, false, false, false);
				CSingleton<CGameController>.Instance.fpsTouchController.m_MouseLook.SetCursorLock(false);
				CSingleton<CGameController>.Instance.fpsTouchController.enabled = false;
			}
			else 
			{				
				playerController.weaponController.EnableController(lastWeaponState, false, false, false, false);
				CSingleton<CGameController>.Instance.fpsTouchController.m_MouseLook.SetCursorLock(lastLockCursorState);
				CSingleton<CGameController>.Instance.fpsTouchController.enabled = lastTouchControllerState;
			}
			// Look rotation is turned off while paused and back on when resuming, whatever its
			// state was before the pause.
			CSingleton<CGameController>.Instance.fpsTouchController.m_MouseLook.RotationEnabled = !pState;			

			// In multiplayer the time scale stays at gameTimeScale even while paused, so the
			// session keeps running. In other modes a pause freezes time at 0.
			if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
			{
				Time.timeScale = gameTimeScale;
			}
			else
			{
				Time.timeScale = pState ? 0f : gameTimeScale;
			}
		}
		public void OnSpecialRoundVideoStart( bool start )
		{
			if (start)
			{
				//disable shooting (acc, decc)
				playerController.weaponController.EnableController( false, true, false, false, true );				
				specialRoundVideoVisible = true;
			}
			else
			{
				specialRoundVideoVisible = false;
				playerController.weaponController.EnableController( true, true, false, false, true );
			}
		}
		/// <summary>
		/// Movement, cursor lock and rotation all follow pValue. The fourth weapon flag is pWin,
		/// inverted for bonus games: a bonus level forced to a win in EndGame passes false.
		/// </summary>
		public void SetPlayerActive(bool pValue, bool pWin, bool comingFromBonusGame)
		{
			fpsTouchController.enabledMove = pValue;
			fpsTouchController.m_MouseLook.SetCursorLock(pValue);
			fpsTouchController.m_MouseLook.RotationEnabled = pValue;

			if (comingFromBonusGame)
			{
				playerController.weaponController.EnableController(pValue, false, true, !pWin, false);
			}
			else
			{
				playerController.weaponController.EnableController(pValue, false, true, pWin, false);
			}
		}
		public void OnLevelCompleted()
		{
			// Stops a second completion, or a completion after a disconnect has already ended the
			// game.
			if (GameEnded)
			{
				Debug.Log("Game already ended");
				return;
			}

			if (CScriptableSingleton<CConfigDebug>.Instance.dontEndGame)
			{
				Debug.Log("Dont end game config is on!");
				return;
			}

			// Only the multiplayer master reports victory to the network controller.
			if ((CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode) && (CSingleton<CZombieKiller>.Instance.photonController.IsMaster))
			{
				CSingleton<CZombieKiller>.Instance.photonController.SetVictory();
			}

			hud.levelCompleted.ShowLevelCompletedGroup();
			hud.SetHudComponentsVisible (false, 1);

			// Returns an attacking weapon to Idle before the level-completed animation plays.
			if (playerController.weaponController.State == EWeaponState.Attacking)
			{
				playerController.weaponController.SetState(EWeaponState.Idle, true);
			}

			hud.levelCompleted.SetAnim(true);

			if (!CScriptableSingleton<CConfigDebug>.Instance.dontEndGame)
			{
				// EndGame(true) runs after END_GAME_DELAY (4). If another path ends the game
				// first, the GameEnded guard turns this call into a log only.
				this.Timer( () => {EndGame(true);},END_GAME_DELAY);
			}
		}
		public void EndGame(bool pWin, float pDelay = 0f, bool pGameCanceled = false)
		{			
			if (GameEnded)
			{
				Debug.Log("Game already ended");
				return;
			}
			
			PlayerPlayedTutorial();
			hud.SetHudComponentsVisible (false, 1);
			CSingleton<CZombieKiller>.Instance.soundManager.SoundHandlePlayerSurvived(pWin);

			ELevelType levelType;
			if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
			{
				levelType = CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetLevelType();
			}
			else
			{
				levelType = CSingleton<CZombieKiller>.Instance.levelController.GetCurrentLevelInfo().levelType;
			}

			// Bonus levels always count as a win, whatever result the caller passed.
			if (levelType == ELevelType.Bonus)
			{
				pWin = true;
			}

			CSingleton<CZombieKiller>.Instance.soundManager.SoundHandlePlayerWon(pWin);							
			string gbDataString = "lose";
			if (pWin)
			{
				gbDataString = "win";
			}

			// Single-player analytics tells a first play of the map day apart from a repeat.
			if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.SinglePlayerGameMode)
			{
				if (CSingleton<CZombieKiller>.Instance.GetPlayerData().IsPlayingNewLevel())
				{
					CSingleton<CGoogleAnalyticsZK>.Instance.LogGBLoseWin(gbDataString, CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapDay());
				}
				else
				{
					CSingleton<CGoogleAnalyticsZK>.Instance.LogGBLoseWinRepeat(gbDataString, CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapDay());
				}
			}

			if (pWin)
			{
				//FIRST PASS:
				if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.SinglePlayerGameMode)
				{
					CSingleton<CGoogleAnalyticsZK>.Instance.firstPassPrefs.SendWinDayFirstPass(CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapDay());
				}				
				else if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.TutorialGameMode)
				{
					CSingleton<CGoogleAnalyticsZK>.Instance.firstPassPrefs.SendTutorialWinChurchFirstPass();
				}
				if (levelType == ELevelType.Bonus)
				{
					playerController.gameplayAnalyzer.StopTracking(true);
				}
			}
			else
			{
				playerController.gameplayAnalyzer.StopTracking(true);
			}

			CSingleton<CZombieKiller>.Instance.LastGameResult = pWin;			
			if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
			{
				hud.evaluationMultiplayerController.SetWin(pWin);
			}
			else
			{
				hud.evaluationController.SetWin(pWin);
			}

			if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
			{
				hud.evaluationMultiplayerController.SetGameCanceled(pGameCanceled);

				if (pGameCanceled)
				{
					CSingleton<CGoogleAnalyticsZK>.Instance.LogGBMultiplayerLoseWin(CGoogleAnalyticsZK.ELoseWin.Cancel, CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer, enemyWaveController.GetEnemyConfigForActualLevel().GetId());
				}
				else if (pWin)
				{
					CSingleton<CGoogleAnalyticsZK>.Instance.LogGBMultiplayerLoseWin(CGoogleAnalyticsZK.ELoseWin.Win, CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer, enemyWaveController.GetEnemyConfigForActualLevel().GetId());
				}
				else
				{
					CSingleton<CGoogleAnalyticsZK>.Instance.LogGBMultiplayerLoseWin(CGoogleAnalyticsZK.ELoseWin.Lose, CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer, enemyWaveController.GetEnemyConfigForActualLevel().GetId());
				}
			}

			// Set before the player is disabled and the menu timer is scheduled, so that calls
			// arriving during the delay are rejected.
			GameEnded = true;			

			SetPlayerActive(false, pWin, levelType == ELevelType.Bonus);

			// The menu is chosen in this order: bonus levels get EvaluationBonus, multiplayer gets
			// MultiplayerEvaluation, and everything else gets EvaluationWin, for losses as well.
			// For example, a lost multiplayer match on a bonus level still opens EvaluationBonus.
			int evaluationMenu = (int)EMenuType.EvaluationWin;
			if (levelType == ELevelType.Bonus)
			{
				evaluationMenu = (int)EMenuType.EvaluationBonus;
			}
			else if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
			{
				evaluationMenu = (int)EMenuType.MultiplayerEvaluation;
			}

			// After pDelay, it flags the chosen evaluation controller to calculate rewards and
			// then opens that menu.
			this.Timer( () => {
				if (evaluationMenu == (int)EMenuType.EvaluationWin)
				{
					hud.evaluationController.calculateRewards = true;
				}
				else if (evaluationMenu == (int)EMenuType.EvaluationBonus)
				{
					hud.evaluationBonusController.calculateRewards = true;
				}
				else if (evaluationMenu == (int)EMenuType.MultiplayerEvaluation)
				{
					hud.evaluationMultiplayerController.calculateRewards = true;
				}

				menuManager.OpenMenu(evaluationMenu, false, true, true);
			},pDelay);  
		}
		public void SetWeaponSensitivityValue(float pValue)
		{
			adjustSensitivityToWeapon = pValue;
			ApplySensitivity();
		}
		/// <summary>
		/// Both axes use the same touch sensitivity, multiplied by 40 on mobile devices outside the
		/// editor and then divided by the weapon factor. For example, 0.5 becomes 20 on a device;
		/// with a factor of 0.5 the result is 40.
		/// </summary>
		public void ApplySensitivity(){
			CMouseLook mouseLook = fpsTouchController.m_MouseLook;

			float xSensitivity = CSingleton<CZombieKiller>.Instance.settings.TouchSensitivity;
			float ySensitivity = CSingleton<CZombieKiller>.Instance.settings.TouchSensitivity;

			if (CSolvoTix.Platform.IsMobile() && !CSolvoTix.Platform.IsEditor())
			{
				xSensitivity *= 40f;
				ySensitivity *= 40f;
			}

			mouseLook.RotationSensitivity.x = xSensitivity / adjustSensitivityToWeapon;
			mouseLook.RotationSensitivity.y = ySensitivity / adjustSensitivityToWeapon;
		}
		public void OnFinishLoadingGame()
		{
			// Places the player object by the network room index.
			playerObject.SetPlayerObjectPosition(CSingleton<CZombieKiller>.Instance.photonController.PlayerRoomIndex);
		}
		public void OnLoadingGameStart()
		{
		}
		/// <summary>
		/// Applies the map's camera correction and instantiates a copy of each of its canvas
		/// objects under the shared canvas. Calling this again adds further copies.
		/// </summary>
		public void SetMapController(CMapController pMapController)
		{
			mapController = pMapController;
			
			playerController.SetCameraPositionCorection(mapController.GetCameraPlayerPositionCorrection());	

			List<GameObject> canvasList = mapController.GetAllCanvasGameObjects();
			foreach(GameObject canvas in canvasList)
			{
				// The loop variable hides the field, so this.canvas is needed to reach the parent.
				Instantiate<GameObject>(canvas,this.canvas.transform);
			}
		}

		void ReservePlayersGlory()
		{
			// Applies only in multiplayer when the debug glory override is -1.
			if (CSingleton< CZombieKiller >.Instance.gameModeType == EGameModeType.MultiplayerGameMode && CScriptableSingleton<CConfigDebug>.Instance.glory == -1)
			{
				// The full loseGlory is subtracted in every case, while gloryToReturn records only
				// what the balance covered. For example, with 30 glory and loseGlory 50, the
				// available amount is -20, so gloryToReturn is 30; with 80 glory it is the full
				// 50.
				int gloryAvaiable = (int)CSingleton< CZombieKiller >.Instance.GetGlory() - CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetMultiplayerArenaConfig(CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer).loseGlory;
				if (gloryAvaiable < 0)
				{
					gloryToReturn = CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetMultiplayerArenaConfig(CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer).loseGlory + gloryAvaiable;
				}
				else
				{
					gloryToReturn = CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetMultiplayerArenaConfig(CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer).loseGlory;
				}
				CSingleton< CZombieKiller >.Instance.AddGlory(-CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetMultiplayerArenaConfig(CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer).loseGlory);				
			}
		}

		void PlayerPlayedTutorial()
		{
			if (CSingleton< CZombieKiller >.Instance.gameModeType == EGameModeType.TutorialGameMode)
			{
				CSingleton<CZombieKiller>.Instance.playedInitialTutorial = true;
			}
		}

		void OnPhotonDisconnected()
		{
			// A lost network connection ends the game as a loss with no delay.
			EndGame (false);
		}
		
		void OnTeammateDisconnected()
		{		
			if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
			{
				playerDisconected = true;
				hud.tooltipController.AddTooltip(CSingleton<CTranslation>.Instance.GetText("Multiplayer.TeammateDisconnected"), 4f);

				// A teammate disconnect ends an ongoing game as a canceled loss after 2 seconds.
				if (!GameEnded)
				{
					EndGame (false, 2f, true);
				}
			}
		}

		public void PrepareForCutscene()
		{
			hud.SetCurtainActive(false);
			hud.SetHudComponentsVisible(false, 0);
			OnSpecialRoundVideoStart(true);
			// Weapon input is disabled and the player object is hidden before the map camera is
			// set up.
			playerController.gameObject.SetActive(false);

			// to prevent next jump after cutscene
			CopyPlayerCamera();
		}

		private void CopyPlayerCamera()
		{
			// Does nothing when the map has no camera of its own.
			if (mapController.mapCamera)
			{
				// needs copying because of unknown shake which rotates camera!
				Camera cameraReplacement = Instantiate(fpsCamera);
				// Destroy is deferred to the end of the frame in Unity, so childCount stays stable
				// while the loop runs.
				for (int i = 0; i <cameraReplacement.transform.childCount; i++)
				{
					GameObject child = cameraReplacement.transform.GetChild(i).gameObject;
					Destroy(child);
				}
				Destroy(cameraReplacement.GetComponent<CPainHUD>());
				Destroy(cameraReplacement.GetComponent<CCameraShaker>());

				mapController.mapCamera.enabled = false;
				// The stripped copy takes over the map camera's pose at zero local offset, and the
				// map camera itself is disabled.
				cameraReplacement.transform.parent = mapController.mapCamera.transform;
				cameraReplacement.transform.localPosition = Vector3.zero;
				cameraReplacement.transform.localRotation = Quaternion.identity;
			}
		}

		protected override void Init ()
		{
			// Takes the wave controller from the same GameObject; EndGame needs it for multiplayer
			// analytics.
			enemyWaveController=this.GetComponent< CEnemyWaveController > ();
		}

		void CheckInputType()
		{
			EnableTouch(true);
		}
		void EnableTouch(bool pEnable)
		{
			fpsTouchController.touchControllerNew.Enabled = pEnable;
			fpsTouchController.m_MouseLook.UseTouch = pEnable;
		}
		

	}
}
