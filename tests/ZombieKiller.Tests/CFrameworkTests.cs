/*
 * Checks the shared framework pieces the game relies on, each test booting the game first through
 * the base class. The game singleton must keep its instance across a scene load. A config asset
 * must be filled from its JSON. A preference flag written before an engine quit must be read back
 * after a fresh Prepare on the same data path. A frame-driven timer and an encrypt and decrypt
 * round trip complete the set.
 */
using SolvoTix;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using ZombieKiller.Player;

namespace ZombieKiller.Tests
{
	/// <summary>The studio framework as the game uses it.</summary>
	public class CFrameworkTests : CGameTestBase
	{
		[Fact]
		public void SingletonIsCreatedOnceAndKeptAcrossASceneLoad()
		{
			CZombieKiller tmpGame = this.Boot();
			Assert.Same(tmpGame, CSingleton<CZombieKiller>.Instance);

			SceneManager.LoadScene(CConfigGame.Instance.mainGameSceneName);
			EngineHost.Step();

			Assert.Equal(CConfigGame.Instance.mainGameSceneName, SceneManager.GetActiveScene().name);
			Assert.True(tmpGame != null);
			Assert.Same(tmpGame, CSingleton<CZombieKiller>.Instance);
			Assert.Single(Object.FindObjectsOfType<CZombieKiller>());
		}

		[Fact]
		public void ScriptableSingletonIsFilledFromItsJson()
		{
			this.Boot();
			Assert.Equal("MainMenu", CScriptableSingleton<CConfigGame>.Instance.mainMenuSceneName);
			Assert.Equal(SceneManager.GetActiveScene().name, CConfigGame.Instance.mainMenuSceneName);
		}

		[Fact]
		public void PlayerPrefsXValueSurvivesARestart()
		{
			this.Boot();
			CPlayerPrefsX.SetBool("TestFlag", true);
			EngineHost.Quit();

			// A new Prepare on the same data path acts as the restart, so the flag has to come
			// back from storage, while a key never written falls back to the default passed in.
			CHost.Prepare(this.dataPath);
			Assert.True(CPlayerPrefsX.GetBool("TestFlag", false));
			Assert.False(CPlayerPrefsX.GetBool("OtherFlag", false));
		}

		[Fact]
		public void TimerFiresAfterItsTimeOnTheFrameLoop()
		{
			CZombieKiller tmpGame = this.Boot();
			int tmpFired = 0;
			tmpGame.Timer(() => tmpFired++, 1f);

			// The frame counts bound the one-second timer: 50 frames stay short of it and 70 pass
			// it, and the last 120 frames show that it fires only once.
			EngineHost.Run(50);
			Assert.Equal(0, tmpFired);
			EngineHost.Run(20);
			Assert.Equal(1, tmpFired);
			EngineHost.Run(120);
			Assert.Equal(1, tmpFired);
		}

		[Fact]
		public void CryptEncryptsAndDecryptsBack()
		{
			string tmpKey = "0123456789abcdef";
			string tmpIv = "fedcba9876543210";
			string tmpCrypted = CCrypt.GetCrypted("zombie text", tmpKey, tmpIv);

			Assert.NotEqual("zombie text", tmpCrypted);
			Assert.Equal("zombie text", CCrypt.GetDecrypted(tmpCrypted, tmpKey, tmpIv));
		}
	}
}
