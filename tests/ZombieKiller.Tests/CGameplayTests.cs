/*
 * Exercises pause, resume, quit and the object pools in the game scene. Each test boots the game
 * through Boot, then EnterGame registers a scene builder under the main game scene's name and
 * loads it. Frames are driven with EngineHost.Step and Run. EnterGame needs Boot first, because it
 * reads CConfigGame and the CGameController singleton that the built scene provides. StartPools
 * needs EnterGame first, because it reads that controller's enemy wave controller. Most tests end
 * with AssertNoException, which checks the exceptions the base class collected from the engine
 * log.
 */
using System.Collections.Generic;
using SolvoTix;
using SolvoTix.Mobile;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using ZombieKiller.Player;
using static ZombieKiller.Tests.CTestScenes;

namespace ZombieKiller.Tests
{
	/// <summary>Play in the game scene: pause and quit, the pools.</summary>
	public class CGameplayTests : CSceneTestBase
	{
		#region Scene
		/// <summary>The shared game scene with what pause, quit and the pools use besides: the game's UI controller and
		/// the pause menu among the in-game menus.</summary>
		private static void BuildGameScene()
		{
			// The pause menu's id and button fields are all written before the root is activated
			// at the end of this method.
			GameObject tmpRoot = BuildGameRoot();
			CGameController tmpController = tmpRoot.GetComponent<CGameController>();
			tmpRoot.AddComponent<CUIMainGame>();

			CMainGameMenuManager tmpMenus = tmpController.menuManager;
			CMenuBaseZK tmpPause = Child<CMenuBaseZK>(tmpMenus.gameObject, "PauseMenu");
			// CHost.SetField writes the named field. This id is what lets the menu manager treat
			// this child as the pause menu once AddMenu registers it.
			CHost.SetField(tmpPause, "id", EGameMenuId.InGame_PauseMenu);
			CUIPausaMenu tmpPauseButtons = tmpPause.gameObject.AddComponent<CUIPausaMenu>();
			CHost.SetField(tmpPauseButtons, "quitButton", Child<Button>(tmpPause.gameObject, "Quit"));
			CHost.SetField(tmpPauseButtons, "exitButton", Child<Button>(tmpPause.gameObject, "Exit"));
			CHost.SetField(tmpPauseButtons, "gameControlButton", Child<Button>(tmpPause.gameObject, "GameControl"));
			AddMenu(tmpMenus, tmpPause);
			tmpRoot.SetActive(true);
		}

		/// <summary>The player starts map level 0: the game scene loads and its menus start, as the game's start does.</summary>
		private static CGameController EnterGame()
		{
			// LoadScene only builds a scene that has a registered builder. The single Step that
			// follows lets the load happen, so the CGameController singleton exists before it is
			// read.
			EngineHost.RegisterScene(CConfigGame.Instance.mainGameSceneName, BuildGameScene);
			SceneManager.LoadScene(CConfigGame.Instance.mainGameSceneName);
			EngineHost.Step();
			CGameController tmpController = CSingleton<CGameController>.Instance;
			// The menu manager is initialised by hand here. Pausing opens its pause menu, so this
			// must run before any test presses pause.
			tmpController.menuManager.Init();
			return tmpController;
		}

		private static CUIPausaMenu PauseMenu(CGameController pController)
		{
			// Passing true includes inactive children, so the pause menu's buttons are found even
			// while that menu is hidden.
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
			// The pause is checked only after a few frames have run. Pausing sets Time.timeScale
			// to 0 and disables the touch controller until the player resumes.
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

			// The key is held for a single Step and released before the frames that follow, so
			// each toggle is seen as one press.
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
			// Leaving for the main menu needs several frames. Quitting sets IsComingFromGame but
			// records no game result, so LastGameResult stays null.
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
			// A prefab builder is registered for each enemy type in the current level's waves,
			// under that type's prefabPath, so that poolManager.Init can load the enemies. tmpType
			// is declared inside the loop, so each builder stamps its own type as the poolId.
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
			// The prefab is kept inactive, so the copies the pool makes from it stay inactive
			// until Get hands one out and activates it.
			tmpPrefab.SetActive(false);
			CProjectilePoolId tmpId = tmpPrefab.AddComponent<CProjectilePoolId>();
			// Pool id 1 is the id every Get in these tests asks for.
			CHost.SetField(tmpId, "poolId", (EProjectile)1);
			CHost.SetField(tmpId, "poolSize", pPoolSize);
			// With this component, deactivating a taken tracer sends it back to its pool, and that
			// pool's IsActive turns false.
			tmpPrefab.AddComponent<CReturnToPoolOnDisable>();
			// The prefab list is replaced before Init, because Init builds the pools from whatever
			// list it finds.
			CHost.SetField(pGame.poolManager.Projectile, "prefabs", new CPoolIdBase[] { tmpId });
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
			// With a pool size of 1, taking the object, returning it and taking it again reuses
			// the same object, so the pool never grows and its holder still has one child.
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
			// With a pool size of 2, the first two Gets empty the pool. The third Get makes it
			// grow by 2, giving 2 + 2 = 4 children.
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
			// With a 0.5 second delay, the tracer is still out after 15 frames and is back by the
			// time 75 frames have run.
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

			// No frames are run after QuitGame, so every object taken from the pools is returned
			// within that call.
			tmpController.QuitGame();

			Assert.False(tmpTracer.gameObject.activeSelf);
			Assert.False(tmpTracer.IsActive);
			this.AssertNoException();
		}
		#endregion
	}
}
