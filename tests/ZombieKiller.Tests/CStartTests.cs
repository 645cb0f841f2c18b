/*
 * Boots the game twice on the same data folder. The first boot finds no save, writes save.dat with
 * the config's starting values and opens the main menu. After coins are set in memory and the
 * engine quits, the second boot loads 1234, which shows that quitting stores the data.
 */
using System.IO;
using SolvoTix;
using UnityEngine;
using Xunit;
using ZombieKiller.Player;

namespace ZombieKiller.Tests
{
	/// <summary>The start: player/ boots the game as the engine would.</summary>
	public class CStartTests : CGameTestBase
	{
		[Fact]
		public void FirstBootMakesANewGameAndTheSecondLoadsIt()
		{
			CZombieKiller tmpGame = this.Boot();
			CPlayerData tmpData = tmpGame.GetPlayerData();

			Assert.True(File.Exists(Path.Combine(this.dataPath, "save.dat")));
			Assert.Equal(CConfigGame.Instance.GetStartCoins(), (int)tmpData.coins);
			Assert.Equal(CConfigGame.Instance.GetStartGlory(), (int)tmpData.glory);
			Assert.Equal(tmpGame.configPlayerWeapon.Length, tmpData.weapons.Count);
			Assert.Contains(EWeaponId.Pistol, tmpData.weapons.Keys);
			Assert.Equal(CConfigGame.Instance.mainMenuSceneName, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);

			tmpData.coins = 1234;
			EngineHost.Quit();

			tmpGame = this.Boot();
			Assert.Equal(1234, (int)tmpGame.GetPlayerData().coins);
		}
	}
}
