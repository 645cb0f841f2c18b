/*
 * Plays whole single-player days through the scene test base: each test boots the game, sets the
 * reached level where it matters, enters a level and then kills, loses or skips through it while
 * EngineHost steps the frame loop. Rewards are checked as the change in the bank around Continue,
 * recomputed from the wave config and GetRewardForLevel with the same integer arithmetic. Wave
 * timing compares when enemies really appear, as RunWaves records it, with the times the config
 * predicts, as EnemyTimes builds them, within the tolerance of AssertTimes.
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
	/// <summary>Playing a level: choosing it, its waves, its end, its rewards and a cut-scene day.</summary>
	public class CLevelPlayTests : CSceneTestBase
	{
		/// <summary>The map level of day 21's bonus round (day 11's follows a cut scene).</summary>
		private const int BonusLevel = 20;

		/// <summary>Keeps the exceptions, and the pool's error for an object destroyed while it was listed.</summary>
		protected override void OnLog(string pCondition, string pStackTrace, LogType pType)
		{
			base.OnLog(pCondition, pStackTrace, pType);
			// Matched as a prefix, so any text after it in the message still counts. The message
			// is kept next to the exceptions the base method collects.
			if (pCondition.StartsWith("V poolu je null"))
			{
				this.exceptions.Add(pCondition);
			}
		}

		#region Choosing a level
		[Fact]
		public void LevelsUpToTheReachedOneAreUnlockedOnTheMap()
		{
			CZombieKiller tmpGame = this.Boot();
			// Set before BuildLevelSelect so the map is built from it: with 3 reached, level 3 is
			// open and the last open one, 4 is locked and 2 counts as finished.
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
			// Level index 10 is day 11, the day with The Lover's cut scene, and its map is
			// registered so that the cut scene's scene can load.
			tmpGame.GetPlayerData().level = 10;
			string tmpCutSceneMap = tmpGame.mapNames.GetSceneName(EMap.CutsceneTheLover);
			RegisterMap(tmpCutSceneMap);

			CGameController tmpController = EnterLevel(tmpGame, 10);
			Assert.True(tmpGame.cutScenesManager.CanPlayCutScene());
			Assert.Equal(tmpCutSceneMap, tmpGame.cutScenes.GetCurrentDayCutSceneMapName());
			Assert.True(SceneManager.GetSceneByName(tmpCutSceneMap).isLoaded);
			// A cut scene not yet seen can't be skipped from the black screen.
			Assert.False(tmpController.hud.blackScreenSkipCutSceneButton.interactable);

			// the cut scene's timeline, an engine asset, ends it
			tmpGame.cutScenesManager.EndCutscene();
			// 300 steps give the game scene and the day's own map time to load after the cut
			// scene.
			EngineHost.Run(60 * 5);
			Assert.False(tmpGame.cutScenesManager.CanPlayCutScene());
			Assert.Equal(CConfigGame.Instance.mainGameSceneName, SceneManager.GetActiveScene().name);
			Assert.True(SceneManager.GetSceneByName(tmpGame.mapNames.GetSceneName(EMap.DirtyRound)).isLoaded);
			// Seeing the cut scene once stores this flag; on the next entry the skip button is
			// enabled.
			Assert.True(CPlayerPrefsX.GetBool("TheLover11"));

			tmpController = EnterLevel(tmpGame, 10);
			Assert.True(tmpController.hud.blackScreenSkipCutSceneButton.interactable);
			// Clicks with no event data. One step is enough for the skip to reload the game, so
			// the controller singleton is a new instance afterwards.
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
			// Continue goes back to the main menu, so that scene is registered with the level
			// select it builds.
			EngineHost.RegisterScene(CConfigGame.Instance.mainMenuSceneName, () => BuildLevelSelect());
			int tmpBank = Bank();
			CGameController tmpController = EnterLevel(tmpGame, 0);
			CConfigEnemyWave tmpConfig = tmpController.enemyWaveController.GetEnemyConfigForActualLevel();
			Assert.Same(tmpGame.levelController.GetLevelInfo(0).configLevel, tmpConfig);
			Assert.True(SceneManager.GetSceneByName(tmpGame.mapNames.GetSceneName(EMap.Church)).isLoaded);

			// KillEveryEnemy returns the number it killed, which must match the config's unit
			// count.
			Assert.Equal(tmpConfig.GetUnitsCount(), KillEveryEnemy(tmpGame, tmpController));

			Assert.True(tmpGame.LastGameResult);
			Assert.Equal(tmpConfig.GetUnitsCount(), tmpController.enemyManager.totalEnemyCount);
			Assert.True(tmpController.menuManager.IsMenuActive((int)EMenuType.EvaluationWin));
			// Worked example of the expected pay: if GetRewardForLevel(0) were 200, the day part
			// is 100 and the health part is 10 * (100 / 10) / 2 = 50. The total is then units
			// times the first wave's per-zombie reward, plus 150. Every step uses integer
			// division.
			int tmpDay = tmpGame.GetRewardForLevel(0) / 2;
			int tmpHealth = (100 / 10) * (tmpDay / 10) / 2;
			int tmpExpected = tmpConfig.GetUnitsCount() * tmpConfig.GetEnemyWaves()[0].rewardOneZombie + tmpHealth + tmpDay;

			Continue(tmpController);

			Assert.Equal(tmpExpected, Bank() - tmpBank);
			// Winning day 0 moves both the reached level and the map level to 1.
			Assert.Equal(1, tmpGame.GetPlayerData().GetLevel());
			Assert.Equal(1, tmpGame.GetPlayerData().GetMapLevel());
			Assert.Equal(CConfigGame.Instance.mainMenuSceneName, SceneManager.GetActiveScene().name);
			this.AssertNoException();

			tmpBank = Bank();
			tmpController = EnterLevel(tmpGame, 1);
			Assert.Equal(1, PlayerPrefs.GetInt("PlayerMapLevel"));
			Assert.True(tmpGame.hasPlayed);
			Assert.Same(tmpGame.levelController.GetLevelInfo(1), tmpGame.levelController.GetCurrentLevelInfo());
			tmpConfig = tmpController.enemyWaveController.GetEnemyConfigForActualLevel();
			Kill(tmpGame, Enemies(tmpController, 1)[0]);
			LoseDay(tmpController);

			Assert.True(tmpController.GameEnded);
			Assert.False(tmpGame.LastGameResult);
			Assert.False(tmpController.playerController.weaponController.EnabledController);
			// A lost day opens the same EvaluationWin menu as a won one.
			Assert.True(tmpController.menuManager.IsMenuActive((int)EMenuType.EvaluationWin));
			Continue(tmpController);

			// A loss pays the one kill and nothing for the day or health, and both levels stay at
			// 1.
			Assert.Equal(tmpConfig.GetEnemyWaves()[0].rewardOneZombie, Bank() - tmpBank);
			Assert.Equal(1, tmpGame.GetPlayerData().GetLevel());
			Assert.Equal(1, tmpGame.GetPlayerData().GetMapLevel());
			this.AssertNoException();
		}

		[Fact]
		public void RepeatedLevelPaysAFifthAndDoesNotMoveThePlayer()
		{
			CZombieKiller tmpGame = this.Boot();
			// Reaching level 3 while playing level 1 makes this a repeat.
			tmpGame.GetPlayerData().level = 3;
			int tmpBank = Bank();
			CGameController tmpController = EnterLevel(tmpGame, 1);
			CConfigEnemyWave tmpConfig = tmpController.enemyWaveController.GetEnemyConfigForActualLevel();

			int tmpZombie = KillEveryEnemy(tmpGame, tmpController) * tmpConfig.GetEnemyWaves()[0].rewardOneZombie;
			Continue(tmpController);

			// The day reward here is taken from the reached level 3, not from level 1, which was
			// played.
			int tmpDay = tmpGame.GetRewardForLevel(3) / 2;
			int tmpHealth = (100 / 10) * (tmpDay / 10) / 2;
			// Each part is cut to a fifth and truncated on its own before summing: 37 zombie coins
			// give (int)7.4 = 7, so the total can fall below a fifth of the whole sum.
			Assert.Equal((int)(tmpZombie * 0.2f) + (int)(tmpHealth * 0.2f) + (int)(tmpDay * 0.2f), Bank() - tmpBank);
			// A repeat leaves the reached level at 3 and the map level at 1.
			Assert.Equal(3, tmpGame.GetPlayerData().GetLevel());
			Assert.Equal(1, tmpGame.GetPlayerData().GetMapLevel());
			this.AssertNoException();
		}

		[Fact]
		public void BonusRoundPaysEachKillAndMovesToTheNextLevel()
		{
			CZombieKiller tmpGame = this.Boot();
			tmpGame.GetPlayerData().level = BonusLevel;
			int tmpBank = Bank();
			CGameController tmpController = EnterLevel(tmpGame, BonusLevel);

			int tmpKills = KillEveryEnemy(tmpGame, tmpController);

			Assert.True(tmpGame.LastGameResult);
			Assert.True(tmpController.menuManager.IsMenuActive((int)EMenuType.EvaluationBonus));
			tmpController.hud.evaluationBonusController.button_Continue();
			EngineHost.Run(5);

			// Each kill pays a sixth of the level's reward, truncated: with a reward of 600 and 12
			// kills, the bank grows by 12 * 100 = 1200.
			Assert.Equal(tmpKills * (tmpGame.GetRewardForLevel(BonusLevel) / 6), Bank() - tmpBank);
			Assert.Equal(BonusLevel + 1, tmpGame.GetPlayerData().GetLevel());
			Assert.Equal(BonusLevel + 1, tmpGame.GetPlayerData().GetMapLevel());
			this.AssertNoException();
		}

		[Fact]
		public void BonusRoundCountsAsWonWhenThePlayerDies()
		{
			CZombieKiller tmpGame = this.Boot();
			tmpGame.GetPlayerData().level = BonusLevel;
			CGameController tmpController = EnterLevel(tmpGame, BonusLevel);

			LoseDay(tmpController);

			Assert.True(tmpGame.LastGameResult);
			Assert.True(tmpController.menuManager.IsMenuActive((int)EMenuType.EvaluationBonus));
			this.AssertNoException();
		}
		#endregion

		#region Waves
		/// <summary>Each enemy's time from the level's config: its wave's start plus its unit's time, after the config's start delay.</summary>
		private static List<float> EnemyTimes(CConfigEnemyWave pConfig, float pDelay)
		{
			List<float> tmpTimes = new List<float>();
			foreach (CWaveData tmpWave in pConfig.GetEnemyWaves())
			{
				foreach (CUnitData tmpUnit in tmpWave.units)
				{
					for (int i = 0; i < tmpUnit.count; i++)
					{
						// One entry per unit in its count, so a unit with count 3 adds three equal
						// times.
						tmpTimes.Add(pDelay + tmpWave.startTime + tmpUnit.timeToSpawn);
					}
				}
			}
			// Sorted so the list can be compared index by index with the arrival times, which
			// RunWaves records in increasing order.
			tmpTimes.Sort();
			return tmpTimes;
		}

		/// <summary>Runs the frame loop for pSeconds from the waves' start, killing each enemy as it comes: notes when each came and
		/// when the wave controller moved to each wave.</summary>
		private static List<float> RunWaves(CZombieKiller pGame, CGameController pController, float pSeconds, List<float> pEnemyTimes)
		{
			List<float> tmpWaveStarts = new List<float>();
			// Times are measured from this call, which the tests make right after entering the
			// level.
			float tmpStart = Time.time;
			while (Time.time - tmpStart < pSeconds)
			{
				EngineHost.Step();
				// Iterates over a copy, so the loop does not depend on whether Kill changes the
				// manager's list. Each enemy is killed in the step it is first seen, so it is
				// counted once.
				foreach (CEnemyBase tmpEnemy in pController.enemyManager.enemies.ToArray())
				{
					pEnemyTimes.Add(Time.time - tmpStart);
					Kill(pGame, tmpEnemy);
				}
				// Adds one start time per wave index reached; if the index jumps two waves in one
				// step, both waves get the same time.
				while (tmpWaveStarts.Count <= pController.enemyWaveController.currentWaveIndex)
				{
					tmpWaveStarts.Add(Time.time - tmpStart);
				}
			}
			return tmpWaveStarts;
		}

		/// <summary>
		/// Counts must match exactly, and each actual time may be at most 1 ms early and 50 ms
		/// late, which leaves room for the step at which the loop notices a spawn.
		/// </summary>
		private void AssertTimes(List<float> pExpected, List<float> pActual)
		{
			Assert.Equal(pExpected.Count, pActual.Count);
			for (int i = 0; i < pExpected.Count; i++)
			{
				Assert.InRange(pActual[i] - pExpected[i], -0.001f, 0.05f);
			}
		}

		[Fact]
		public void NormalLevelBringsEachEnemyOfItsWavesAtItsTime()
		{
			CZombieKiller tmpGame = this.Boot();
			CGameController tmpController = EnterLevel(tmpGame, 3);
			CConfigEnemyWave tmpConfig = tmpGame.levelController.GetLevelInfo(3).configLevel;
			Assert.Same(tmpConfig, tmpController.enemyWaveController.GetEnemyConfigForActualLevel());

			List<float> tmpEnemyTimes = new List<float>();
			List<float> tmpWaveStarts = RunWaves(tmpGame, tmpController, 40f, tmpEnemyTimes);

			// Level 3 has three waves; the 40-second run covers all of them and every enemy.
			Assert.Equal(3, tmpController.enemyWaveController.waveCount);
			Assert.Equal(tmpConfig.GetUnitsCount(), tmpController.enemyManager.totalEnemyCount);
			this.AssertTimes(EnemyTimes(tmpConfig, 0f), tmpEnemyTimes);
			this.AssertTimes(new List<float> { 0f, 6f, 12f }, tmpWaveStarts);
			this.AssertNoException();
		}

		[Fact]
		public void BonusRoundBringsGrowingWavesAfterItsStartDelay()
		{
			CZombieKiller tmpGame = this.Boot();
			tmpGame.GetPlayerData().level = BonusLevel;
			CGameController tmpController = EnterLevel(tmpGame, BonusLevel);
			CEnemyWaveController tmpWaves = tmpController.enemyWaveController;
			CConfigEnemyWave tmpConfig = tmpWaves.GetEnemyConfigForActualLevel();

			List<float> tmpEnemyTimes = new List<float>();
			List<float> tmpWaveStarts = RunWaves(tmpGame, tmpController, 70f, tmpEnemyTimes);

			// Units per wave of the bonus round: eleven waves that grow from 1 to 11 units.
			int[] tmpCounts = { 1, 2, 3, 4, 4, 5, 5, 7, 8, 9, 11 };
			Assert.Equal(tmpCounts.Length, tmpWaves.waveCount);
			for (int i = 0; i < tmpCounts.Length; i++)
			{
				Assert.Equal(tmpCounts[i], tmpWaves.waves[i].units.Count);
			}
			// The config's start delay equals the Doctor enemy config's bonusRoundStartDelay, and
			// every enemy time and wave time is shifted by it.
			float tmpDelay = (float)tmpConfig.startGenerateDelay;
			Assert.Equal(tmpGame.GetEnemyConfig(EEnemyType.Doctor).bonusRoundStartDelay, tmpDelay);
			this.AssertTimes(EnemyTimes(tmpConfig, tmpDelay), tmpEnemyTimes);
			List<float> tmpExpectedStarts = new List<float>();
			for (int i = 0; i < tmpCounts.Length; i++)
			{
				// Waves come 5 seconds apart after the delay: with a delay of 3, they start at 3,
				// 8, 13 and so on up to 53.
				tmpExpectedStarts.Add(tmpDelay + i * 5f);
			}
			this.AssertTimes(tmpExpectedStarts, tmpWaveStarts);
			this.AssertNoException();
		}
		#endregion
	}
}
