using System.Collections.Generic;
using SolvoTix;
using SolvoTix.Mobile;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using ZombieKiller.Player;

namespace ZombieKiller.Tests
{
	/// <summary>Play in the game scene: pause and quit, the pools.</summary>
	public class CGameplayTests : CGameTestBase, System.IDisposable
	{
		private readonly List<string> exceptions = new List<string>();

		public CGameplayTests()
		{
			Application.logMessageReceived += this.OnLog;
		}

		void System.IDisposable.Dispose()
		{
			Application.logMessageReceived -= this.OnLog;
			Input.ResetState();
			this.Dispose();
		}

		private void OnLog(string pCondition, string pStackTrace, LogType pType)
		{
			if (pType == LogType.Exception)
			{
				this.exceptions.Add(pCondition + "\n" + pStackTrace);
			}
		}

		private void AssertNoException()
		{
			Assert.True(this.exceptions.Count == 0, string.Join("\n----\n", System.Linq.Enumerable.Distinct(this.exceptions)));
		}

		#region Scene
		private static T Child<T>(GameObject pParent, string pName) where T : Component
		{
			GameObject tmpChild = new GameObject(pName);
			tmpChild.transform.SetParent(pParent.transform, false);
			return tmpChild.GetComponent<T>() ?? tmpChild.AddComponent<T>();
		}

		/// <summary>The game scene as far as pause, quit and the pools use it: the game controller, the player, the HUD's
		/// black screen, the in-game menus with the pause menu.</summary>
		private static void BuildGameScene()
		{
			GameObject tmpCameraObject = new GameObject("FPSCamera");
			tmpCameraObject.tag = "MainCamera";
			Camera tmpCamera = tmpCameraObject.AddComponent<Camera>();

			GameObject tmpRoot = new GameObject("GameController");
			tmpRoot.SetActive(false);
			CGameController tmpController = tmpRoot.AddComponent<CGameController>();
			tmpRoot.AddComponent<CEnemyWaveController>();
			tmpRoot.AddComponent<CInputController>();
			tmpRoot.AddComponent<CUIMainGame>();
			tmpController.fpsCamera = tmpCamera;
			tmpController.enemyManager = Child<CEnemyManager>(tmpRoot, "EnemyManager");
			tmpController.ghostController = Child<CGhostController>(tmpRoot, "Ghosts");

			CFPSTouchController tmpTouch = Child<CFPSTouchController>(tmpRoot, "FPSController");
			tmpTouch.gameObject.AddComponent<CharacterController>();
			tmpTouch.m_MouseLook = new CMouseLook();
			tmpTouch.touchControllerNew = Child<CTouchControllerNew>(tmpRoot, "TouchController");
			tmpController.fpsTouchController = tmpTouch;

			CPlayerController tmpPlayer = Child<CPlayerController>(tmpRoot, "Player");
			tmpPlayer.gameObject.AddComponent<CGAAnalyzeGameplay>();
			tmpPlayer.touchControllerNew = tmpTouch.touchControllerNew;
			tmpPlayer.weaponController = Child<CFPSWeaponController>(tmpPlayer.gameObject, "Weapons");
			tmpPlayer.healthController = Child<CPlayerHealthController>(tmpPlayer.gameObject, "Health");
			tmpPlayer.cameraShaker = tmpCameraObject.AddComponent<CCameraShaker>();
			CHost.SetField(tmpPlayer, "touchController", tmpTouch);
			tmpController.playerController = tmpPlayer;

			CHud tmpHud = Child<CHud>(tmpRoot, "Hud");
			foreach (string tmpName in new[] { "rectReloadButton", "rectShotButton", "rectAmmoBlock", "rectQuickBarHolder", "rectSniperSlider", "rectTutorialReloadText", "rectTutorialShotText", "rectTutorialAimZoneText", "rectTutorialAimZone" })
			{
				CHost.SetField(tmpHud, tmpName, Child<RectTransform>(tmpHud.gameObject, tmpName));
			}
			tmpHud.inGameMessageBackground = Child<Image>(tmpHud.gameObject, "InGameMessageBackground");
			CHost.SetField(tmpHud, "blackScreenAds", Child<Image>(Child<RectTransform>(tmpHud.gameObject, "Ads").gameObject, "BlackScreenAds"));
			tmpController.hud = tmpHud;

			CMainGameMenuManager tmpMenus = Child<CMainGameMenuManager>(tmpRoot, "Menus");
			CMenuBaseZK tmpPause = Child<CMenuBaseZK>(tmpMenus.gameObject, "PauseMenu");
			CHost.SetField(tmpPause, "id", EGameMenuId.InGame_PauseMenu);
			CUIPausaMenu tmpPauseButtons = tmpPause.gameObject.AddComponent<CUIPausaMenu>();
			CHost.SetField(tmpPauseButtons, "quitButton", Child<Button>(tmpPause.gameObject, "Quit"));
			CHost.SetField(tmpPauseButtons, "exitButton", Child<Button>(tmpPause.gameObject, "Exit"));
			CHost.SetField(tmpPauseButtons, "gameControlButton", Child<Button>(tmpPause.gameObject, "GameControl"));
			CHost.SetField(tmpMenus, "menus", new CMenuBase[] { tmpPause });
			tmpController.menuManager = tmpMenus;
			tmpRoot.SetActive(true);
		}

		/// <summary>The player starts map level 0: the game scene loads and its menus start, as the game's start does.</summary>
		private static CGameController EnterGame()
		{
			EngineHost.RegisterScene(CConfigGame.Instance.mainGameSceneName, BuildGameScene);
			SceneManager.LoadScene(CConfigGame.Instance.mainGameSceneName);
			EngineHost.Step();
			CGameController tmpController = CSingleton<CGameController>.Instance;
			tmpController.menuManager.Init();
			return tmpController;
		}

		private static CUIPausaMenu PauseMenu(CGameController pController)
		{
			return pController.menuManager.GetComponentInChildren<CUIPausaMenu>(true);
		}
		#endregion

		#region Pause and quit
		[Fact]
		public void PauseButtonStopsTimeAndOpensThePauseMenuAndResumeRestartsIt()
		{
			this.Boot();
			CGameController tmpController = EnterGame();

			tmpController.GetComponent<CUIMainGame>().button_Pausa();
			EngineHost.Run(3);

			Assert.True(tmpController.isGamePaused);
			Assert.Equal(0f, Time.timeScale);
			Assert.True(tmpController.menuManager.IsMenuActive((int)EMenuType.Pause));
			Assert.False(tmpController.fpsTouchController.enabled);

			PauseMenu(tmpController).button_ResumeGame();
			EngineHost.Run(3);

			Assert.False(tmpController.isGamePaused);
			Assert.Equal(1f, Time.timeScale);
			Assert.False(tmpController.menuManager.IsMenuActive((int)EMenuType.Pause));
			Assert.True(tmpController.fpsTouchController.enabled);
			this.AssertNoException();
		}

		[Fact]
		public void EscapePausesTheGameAndEscapeAgainResumesIt()
		{
			this.Boot();
			CGameController tmpController = EnterGame();

			Input.SetKey(KeyCode.Escape, true);
			EngineHost.Step();
			Input.SetKey(KeyCode.Escape, false);
			EngineHost.Run(3);
			Assert.True(tmpController.isGamePaused);
			Assert.True(tmpController.menuManager.IsMenuActive((int)EMenuType.Pause));

			Input.SetKey(KeyCode.Escape, true);
			EngineHost.Step();
			Input.SetKey(KeyCode.Escape, false);
			EngineHost.Run(3);
			Assert.False(tmpController.isGamePaused);
			Assert.Equal(1f, Time.timeScale);
			Assert.False(tmpController.menuManager.IsMenuActive((int)EMenuType.Pause));
			this.AssertNoException();
		}

		[Fact]
		public void QuitFromThePauseMenuLeadsToTheMainMenu()
		{
			CZombieKiller tmpGame = this.Boot();
			CGameController tmpController = EnterGame();
			tmpController.GetComponent<CUIMainGame>().button_Pausa();
			EngineHost.Run(3);

			PauseMenu(tmpController).button_QuitMission();
			EngineHost.Run(10);

			Assert.Equal(CConfigGame.Instance.mainMenuSceneName, SceneManager.GetActiveScene().name);
			Assert.True(tmpGame.IsComingFromGame());
			Assert.Null(tmpGame.LastGameResult);
			this.AssertNoException();
		}
		#endregion
	

		#region Pools
		/// <summary>The game's pools as the game's start makes them: the tracer prefab in the projectile pool (with its
		/// return on disable), the enemies of the level's waves loaded from their prefabs.</summary>
		private static CProjectilePoolId StartPools(CZombieKiller pGame, int pPoolSize)
		{
			foreach (int tmpEnemy in CSingleton<CGameController>.Instance.enemyWaveController.GetEnemyConfigForActualLevel().GetEnemyWaveTypes())
			{
				EEnemyType tmpType = (EEnemyType)tmpEnemy;
				EngineHost.RegisterPrefab(pGame.GetEnemyConfig(tmpType).prefabPath, () =>
				{
					GameObject tmpEnemyPrefab = new GameObject(tmpType.ToString());
					CHost.SetField(tmpEnemyPrefab.AddComponent<CEnemiesPoolId>(), "poolId", tmpType);
					return tmpEnemyPrefab;
				});
			}
			GameObject tmpPrefab = new GameObject("Tracer");
			tmpPrefab.SetActive(false);
			CProjectilePoolId tmpId = tmpPrefab.AddComponent<CProjectilePoolId>();
			CHost.SetField(tmpId, "poolId", (EProjectile)1);
			CHost.SetField(tmpId, "poolSize", pPoolSize);
			tmpPrefab.AddComponent<CReturnToPoolOnDisable>();
			CHost.SetField(pGame.poolManager.Projectile, "prefabs", new CPoolIdBase[] { tmpId });
			CHost.SetField(pGame.poolManager.Projectile, "poolHolder", Child<Transform>(pGame.poolManager.gameObject, "Projectiles"));
			pGame.poolManager.Init();
			return tmpId;
		}

		[Fact]
		public void APooledObjectGoesBackOnDisableAndIsTakenAgain()
		{
			CZombieKiller tmpGame = this.Boot();
			EnterGame();
			StartPools(tmpGame, 1);

			CProjectilePoolId tmpFirst = tmpGame.poolManager.Projectile.Get<CProjectilePoolId>(1);
			Assert.True(tmpFirst.gameObject.activeSelf);
			Assert.True(tmpFirst.IsActive);

			tmpFirst.gameObject.SetActive(false);
			Assert.False(tmpFirst.IsActive);

			CProjectilePoolId tmpAgain = tmpGame.poolManager.Projectile.Get<CProjectilePoolId>(1);
			Assert.Same(tmpFirst, tmpAgain);
			Assert.True(tmpAgain.gameObject.activeSelf);
			Assert.Equal(1, tmpGame.poolManager.Projectile.GetPoolHolder().GetChild(0).childCount);
			this.AssertNoException();
		}

		[Fact]
		public void AnEmptyPoolGrowsByItsSize()
		{
			CZombieKiller tmpGame = this.Boot();
			EnterGame();
			StartPools(tmpGame, 2);

			CProjectilePoolId tmpFirst = tmpGame.poolManager.Projectile.Get<CProjectilePoolId>(1);
			CProjectilePoolId tmpSecond = tmpGame.poolManager.Projectile.Get<CProjectilePoolId>(1);
			CProjectilePoolId tmpThird = tmpGame.poolManager.Projectile.Get<CProjectilePoolId>(1);

			Assert.NotSame(tmpFirst, tmpSecond);
			Assert.NotSame(tmpSecond, tmpThird);
			Assert.Equal(4, tmpGame.poolManager.Projectile.GetPoolHolder().GetChild(0).childCount);
		}

		[Fact]
		public void AnObjectSentBackInTimeReturnsOnTheFrameLoop()
		{
			CZombieKiller tmpGame = this.Boot();
			EnterGame();
			StartPools(tmpGame, 1);
			CProjectilePoolId tmpTracer = tmpGame.poolManager.Projectile.Get<CProjectilePoolId>(1);

			tmpGame.poolManager.ReturnToPoolInTime(tmpGame.poolManager.Projectile, tmpTracer.gameObject, 0.5f);
			EngineHost.Run(15);
			Assert.True(tmpTracer.gameObject.activeSelf);
			EngineHost.Run(60);

			Assert.False(tmpTracer.gameObject.activeSelf);
			Assert.Same(tmpTracer, tmpGame.poolManager.Projectile.Get<CProjectilePoolId>(1));
			this.AssertNoException();
		}

		[Fact]
		public void QuitReturnsEveryPooledObject()
		{
			CZombieKiller tmpGame = this.Boot();
			CGameController tmpController = EnterGame();
			StartPools(tmpGame, 1);
			CProjectilePoolId tmpTracer = tmpGame.poolManager.Projectile.Get<CProjectilePoolId>(1);

			tmpController.QuitGame();

			Assert.False(tmpTracer.gameObject.activeSelf);
			Assert.False(tmpTracer.IsActive);
			this.AssertNoException();
		}
		#endregion
	}
}
