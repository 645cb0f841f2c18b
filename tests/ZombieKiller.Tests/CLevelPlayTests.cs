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
	/// <summary>Playing a level: choosing it, its waves, its end, its rewards and a cut-scene day.</summary>
	public class CLevelPlayTests : CSceneTestBase
	{
		/// <summary>Times at which the enemy manager was asked for a unit: the spawn stops at the map's spawn points, which only a map scene holds.</summary>
		private readonly List<float> unitsAsked = new List<float>();

		protected override void OnLog(string pCondition, string pStackTrace, LogType pType)
		{
			if (pType == LogType.Exception && pStackTrace.Contains("CEnemyManager.SpawnEnemy"))
			{
				this.unitsAsked.Add(Time.time);
			}
			else if (pCondition.StartsWith("V poolu je null"))
			{
				this.exceptions.Add(pCondition);
			}
			else
			{
				base.OnLog(pCondition, pStackTrace, pType);
			}
		}

		#region Choosing a level
		[Fact]
		public void PlayLoadsTheGameSceneOnTheChosenLevel()
		{
			CZombieKiller tmpGame = this.Boot();
			tmpGame.GetPlayerData().level = 3;
			CUILevelSelectMapMenu tmpMenu = BuildLevelSelect();

			tmpGame.GetPlayerData().SetMapLevel(1);
			tmpMenu.button_PlayGame();
			EngineHost.Step();

			Assert.Equal(CConfigGame.Instance.mainGameSceneName, SceneManager.GetActiveScene().name);
			Assert.Equal(1, PlayerPrefs.GetInt("PlayerMapLevel"));
			Assert.True(tmpGame.hasPlayed);
			Assert.Same(tmpGame.levelController.GetLevelInfo(1), tmpGame.levelController.GetCurrentLevelInfo());
			this.AssertNoException();
		}

		[Fact]
		public void LevelsUpToTheReachedOneAreUnlockedOnTheMap()
		{
			CZombieKiller tmpGame = this.Boot();
			tmpGame.GetPlayerData().level = 3;
			BuildLevelSelect();

			Assert.True(new CLevel(3).IsUnlocked);
			Assert.True(new CLevel(3).IsLastUnlocked);
			Assert.False(new CLevel(4).IsUnlocked);
			Assert.True(new CLevel(2).LevelFinished);
		}
		#endregion

		#region Cut scenes
		[Fact]
		public void CutSceneDayLoadsItsMapAndCanBeSkippedOnceSeen()
		{
			CZombieKiller tmpGame = this.Boot();
			tmpGame.GetPlayerData().level = 10;
			CUILevelSelectMapMenu tmpMenu = BuildLevelSelect();
			EngineHost.RegisterScene(CConfigGame.Instance.mainGameSceneName, () => BuildGameRoot().SetActive(true));
			tmpGame.GetPlayerData().SetMapLevel(10);

			tmpMenu.button_PlayGame();
			EngineHost.Step();
			CGameController tmpController = CSingleton<CGameController>.Instance;
			Assert.True(tmpGame.cutScenesManager.CanPlayCutScene());
			Assert.Equal(tmpGame.mapNames.GetSceneName(EMap.CutsceneTheLover), tmpGame.cutScenes.GetCurrentDayCutSceneMapName());
			tmpGame.cutScenesManager.PlayIntroAndCutScene();
			Assert.False(tmpController.hud.blackScreenSkipCutSceneButton.interactable);

			tmpGame.cutScenesManager.EndCutscene();
			EngineHost.Run(60 * 5);
			Assert.False(tmpGame.cutScenesManager.CanPlayCutScene());
			Assert.Equal(CConfigGame.Instance.mainGameSceneName, SceneManager.GetActiveScene().name);
			Assert.True(CPlayerPrefsX.GetBool("TheLover11"));

			tmpGame.cutScenesManager.Refresh();
			tmpController = CSingleton<CGameController>.Instance;
			tmpGame.cutScenesManager.PlayIntroAndCutScene();
			Assert.True(tmpController.hud.blackScreenSkipCutSceneButton.interactable);
			tmpController.hud.blackScreenSkipCutSceneButton.OnPointerClick(null);
			EngineHost.Step();
			Assert.False(tmpGame.cutScenesManager.CanPlayCutScene());
			Assert.NotSame(tmpController, CSingleton<CGameController>.Instance);
			this.AssertNoException();
		}
		#endregion

		#region End and rewards
		[Fact]
		public void ADayWonPaysItsRewardAndADayLostInTheSameRunPaysOnlyTheKills()
		{
			CZombieKiller tmpGame = this.Boot();
			EngineHost.RegisterScene(CConfigGame.Instance.mainMenuSceneName, () => BuildLevelSelect());
			int tmpBank = Bank();
			CGameController tmpController = EnterLevel(tmpGame, 0);
			CConfigEnemyWave tmpConfig = tmpController.enemyWaveController.GetEnemyConfigForActualLevel();
			Assert.Same(tmpGame.levelController.GetLevelInfo(0).configLevel, tmpConfig);

			Assert.Equal(tmpConfig.GetUnitsCount(), KillEveryEnemy(tmpGame, tmpController));
			this.AssertNoException();

			Assert.True(tmpGame.LastGameResult);
			Assert.Equal(tmpConfig.GetUnitsCount(), tmpController.enemyManager.totalEnemyCount);
			Assert.True(tmpController.menuManager.IsMenuActive((int)EMenuType.EvaluationWin));
			int tmpDay = tmpGame.GetRewardForLevel(0) / 2;
			int tmpHealth = (100 / 10) * (tmpDay / 10) / 2;
			int tmpExpected = tmpConfig.GetUnitsCount() * tmpConfig.GetEnemyWaves()[0].rewardOneZombie + tmpHealth + tmpDay;

			tmpController.hud.evaluationController.GetComponent<CUIEvalution>().button_Continue();
			EngineHost.Run(5);

			Assert.Equal(tmpExpected, Bank() - tmpBank);
			Assert.Equal(1, tmpGame.GetPlayerData().GetLevel());
			Assert.Equal(1, tmpGame.GetPlayerData().GetMapLevel());
			Assert.Equal(CConfigGame.Instance.mainMenuSceneName, SceneManager.GetActiveScene().name);

			tmpBank = Bank();
			tmpController = EnterLevel(tmpGame, 1);
			tmpConfig = tmpController.enemyWaveController.GetEnemyConfigForActualLevel();
			List<CEnemyBase> tmpEnemies = Enemies(tmpController, 2);
			Kill(tmpGame, tmpEnemies[0]);
			while (tmpController.playerController.healthController.IsAlive())
			{
				tmpEnemies[1].HitAttackTarget(true);
			}
			EngineHost.Run(60 * 3);

			Assert.False(tmpGame.LastGameResult);
			Assert.True(tmpController.menuManager.IsMenuActive((int)EMenuType.EvaluationWin));
			tmpController.hud.evaluationController.GetComponent<CUIEvalution>().button_Continue();
			EngineHost.Run(5);

			Assert.Equal(tmpConfig.GetEnemyWaves()[0].rewardOneZombie, Bank() - tmpBank);
			Assert.Equal(1, tmpGame.GetPlayerData().GetLevel());
			Assert.Equal(1, tmpGame.GetPlayerData().GetMapLevel());
			this.AssertNoException();
		}

		[Fact]
		public void RepeatedLevelPaysAFifthAndDoesNotMoveThePlayer()
		{
			CZombieKiller tmpGame = this.Boot();
			tmpGame.GetPlayerData().level = 3;
			int tmpBank = Bank();
			CGameController tmpController = EnterLevelDirect(tmpGame, 1);
			CConfigEnemyWave tmpConfig = StartLevel(tmpController);

			tmpController.enemyManager.OnEnemyKilled(SpawnedEnemy(tmpController, 0));
			EngineHost.Run(60 * 5);
			tmpController.hud.evaluationController.GetComponent<CUIEvalution>().button_Continue();
			EngineHost.Run(5);

			int tmpDay = tmpGame.GetRewardForLevel(3) / 2;
			int tmpHealth = (100 / 10) * (tmpDay / 10) / 2;
			int tmpZombie = tmpConfig.GetEnemyWaves()[0].rewardOneZombie;
			Assert.Equal((int)(tmpZombie * 0.2f) + (int)(tmpHealth * 0.2f) + (int)(tmpDay * 0.2f), Bank() - tmpBank);
			Assert.Equal(3, tmpGame.GetPlayerData().GetLevel());
			Assert.Equal(1, tmpGame.GetPlayerData().GetMapLevel());
			this.AssertNoException();
		}

		[Fact]
		public void BonusRoundPaysEachKillAndMovesToTheNextLevel()
		{
			CZombieKiller tmpGame = this.Boot();
			tmpGame.GetPlayerData().level = 10;
			int tmpBank = Bank();
			CGameController tmpController = EnterLevelDirect(tmpGame, 10);
			StartLevel(tmpController);
			CEnemyBase tmpFirst = SpawnedEnemy(tmpController, 0);
			CEnemyBase tmpSecond = SpawnedEnemy(tmpController, 1);

			tmpController.enemyManager.OnEnemyKilled(tmpFirst);
			tmpController.enemyManager.OnEnemyKilled(tmpSecond);
			EngineHost.Run(60 * 5);

			Assert.True(tmpGame.LastGameResult);
			Assert.True(tmpController.menuManager.IsMenuActive((int)EMenuType.EvaluationBonus));
			tmpController.hud.evaluationBonusController.button_Continue();
			EngineHost.Run(5);

			Assert.Equal(2 * (tmpGame.GetRewardForLevel(10) / 6), Bank() - tmpBank);
			Assert.Equal(11, tmpGame.GetPlayerData().GetLevel());
			Assert.Equal(11, tmpGame.GetPlayerData().GetMapLevel());
			this.AssertNoException();
		}

		[Fact]
		public void BonusRoundCountsAsWonWhenThePlayerDies()
		{
			CZombieKiller tmpGame = this.Boot();
			tmpGame.GetPlayerData().level = 10;
			CGameController tmpController = EnterLevelDirect(tmpGame, 10);
			StartLevel(tmpController);

			tmpController.EndGame(false, 2f, false);
			EngineHost.Run(60 * 3);

			Assert.True(tmpGame.LastGameResult);
			Assert.True(tmpController.menuManager.IsMenuActive((int)EMenuType.EvaluationBonus));
			this.AssertNoException();
		}
		#endregion

		#region Waves
		/// <summary>Each unit's time from the level's config: its wave's start plus its own time, after the config's start delay.</summary>
		private static List<float> UnitTimes(CConfigEnemyWave pConfig, float pDelay)
		{
			List<float> tmpTimes = new List<float>();
			foreach (CWaveData tmpWave in pConfig.GetEnemyWaves())
			{
				foreach (CUnitData tmpUnit in tmpWave.units)
				{
					tmpTimes.Add(pDelay + tmpWave.startTime + tmpUnit.timeToSpawn);
				}
			}
			tmpTimes.Sort();
			return tmpTimes;
		}

		/// <summary>Runs the frame loop for pSeconds, noting when the wave controller moves to each wave.</summary>
		private static List<float> RunWaves(CEnemyWaveController pWaves, float pSeconds)
		{
			List<float> tmpWaveStarts = new List<float>();
			float tmpStart = Time.time;
			while (Time.time - tmpStart < pSeconds)
			{
				EngineHost.Step();
				while (tmpWaveStarts.Count <= pWaves.currentWaveIndex)
				{
					tmpWaveStarts.Add(Time.time - tmpStart);
				}
			}
			return tmpWaveStarts;
		}

		private void AssertTimes(List<float> pExpected, List<float> pActual)
		{
			Assert.Equal(pExpected.Count, pActual.Count);
			for (int i = 0; i < pExpected.Count; i++)
			{
				Assert.InRange(pActual[i] - pExpected[i], -0.001f, 0.05f);
			}
		}

		[Fact]
		public void NormalLevelAsksForEachUnitOfItsWavesAtItsTime()
		{
			CZombieKiller tmpGame = this.Boot();
			CGameController tmpController = EnterLevelDirect(tmpGame, 3);
			CEnemyWaveController tmpWaves = tmpController.enemyWaveController;
			tmpWaves.Init();
			CConfigEnemyWave tmpConfig = tmpGame.levelController.GetLevelInfo(3).configLevel;
			Assert.Same(tmpConfig, tmpWaves.GetEnemyConfigForActualLevel());

			float tmpStart = Time.time;
			tmpWaves.OnStartGame();
			List<float> tmpWaveStarts = RunWaves(tmpWaves, 40f);

			Assert.Equal(3, tmpWaves.waveCount);
			Assert.Equal(tmpConfig.GetUnitsCount(), tmpController.enemyManager.totalEnemyCount);
			this.AssertTimes(UnitTimes(tmpConfig, 0f), this.unitsAsked.ConvertAll(t => t - tmpStart));
			this.AssertTimes(new List<float> { 0f, 6f, 12f }, tmpWaveStarts);
			this.AssertNoException();
		}

		[Fact]
		public void BonusRoundAsksForGrowingWavesAfterItsStartDelay()
		{
			CZombieKiller tmpGame = this.Boot();
			tmpGame.GetPlayerData().level = 10;
			CGameController tmpController = EnterLevelDirect(tmpGame, 10);
			CEnemyWaveController tmpWaves = tmpController.enemyWaveController;
			tmpWaves.Init();
			CConfigEnemyWave tmpConfig = tmpWaves.GetEnemyConfigForActualLevel();

			float tmpStart = Time.time;
			tmpWaves.startGameDelayed = true;
			tmpWaves.OnStartGame();
			List<float> tmpWaveStarts = RunWaves(tmpWaves, 70f);

			int[] tmpCounts = { 1, 2, 3, 4, 4, 5, 5, 7, 8, 9, 11 };
			Assert.Equal(tmpCounts.Length, tmpWaves.waveCount);
			for (int i = 0; i < tmpCounts.Length; i++)
			{
				Assert.Equal(tmpCounts[i], tmpWaves.waves[i].units.Count);
			}
			float tmpDelay = (float)tmpConfig.startGenerateDelay;
			Assert.Equal(tmpGame.GetEnemyConfig(EEnemyType.PrisonerBaby).bonusRoundStartDelay, tmpDelay);
			this.AssertTimes(UnitTimes(tmpConfig, tmpDelay), this.unitsAsked.ConvertAll(t => t - tmpStart));
			List<float> tmpExpectedStarts = new List<float>();
			for (int i = 0; i < tmpCounts.Length; i++)
			{
				tmpExpectedStarts.Add(tmpDelay + i * 5f);
			}
			this.AssertTimes(tmpExpectedStarts, tmpWaveStarts);
			this.AssertNoException();
		}
		#endregion
	}
}
