/*
 * Checks the level table of a booted game. Every single-player level must name a wave config with
 * at least one wave and a map whose scene name is not empty. Each of the three arenas must hand
 * out a random multiplayer wave config id whose config has waves.
 */
using System.Collections.Generic;
using Xunit;

namespace ZombieKiller.Tests
{
	/// <summary>The level table: every level has a wave config that yields waves and a map that exists.</summary>
	public class CLevelControllerTests : CGameTestBase
	{
		[Fact]
		public void EverySinglePlayerLevelHasWavesAndAMapScene()
		{
			CZombieKiller tmpGame = this.Boot();
			CLevelController tmpLevels = tmpGame.levelController;

			// Guards the loop below, which would pass on an empty table.
			Assert.True(tmpLevels.GetLevelsCount() > 0);
			for (int i = 0; i < tmpLevels.GetLevelsCount(); i++)
			{
				CSingleLevelInfo tmpInfo = tmpLevels.GetLevelInfo(i);
				Assert.NotNull(tmpInfo.configLevel);
				Assert.NotEmpty(tmpInfo.configLevel.GetEnemyWaves());
				Assert.False(string.IsNullOrEmpty(tmpGame.mapNames.GetSceneName(tmpInfo.mapName)));
			}
		}

		[Fact]
		public void ArenaWaveConfigsAreReachableForMultiplayer()
		{
			CZombieKiller tmpGame = this.Boot();
			CLevelController tmpLevels = tmpGame.levelController;

			foreach (EMap tmpArena in new[] { EMap.ArenaChurch, EMap.ArenaHospital, EMap.ArenaStreet })
			{
				int tmpId = tmpLevels.GetRandomMultiplayerArenaWaveConfigID(tmpArena);
				Assert.NotEmpty(tmpLevels.GetMultiplayerArenaWaveConfig(tmpArena, tmpId).GetEnemyWaves());
			}
		}
	}
}
