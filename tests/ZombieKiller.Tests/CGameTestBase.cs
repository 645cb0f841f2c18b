using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SolvoTix;
using UnityEngine;
using Xunit;
using ZombieKiller.Player;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZombieKiller.Tests
{
	/// <summary>Each test gets its own persistentDataPath and boots the game as player/ does.</summary>
	public abstract class CGameTestBase : IDisposable
	{
		protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "zk-tests", Guid.NewGuid().ToString("N"));

		/// <summary>Boots as a player who has played the tutorial (the prefs of the data folder say so before the boot),
		/// unless pPlayedTutorial is false or the prefs already hold the key.</summary>
		protected CZombieKiller Boot(bool pPlayedTutorial = true)
		{
			CHost.Prepare(this.dataPath);
			if (pPlayedTutorial && !PlayerPrefs.HasKey(CPlayerPrefsInfo.C_PLAYED_INITIAL_TUTORIAL))
			{
				CPlayerPrefsX.SetBool(CPlayerPrefsInfo.C_PLAYED_INITIAL_TUTORIAL, true);
				PlayerPrefs.Save();
			}
			return CHost.LoadFirstScene();
		}

		/// <summary>The names of the scenes loaded from now on, in order.</summary>
		protected static List<string> ScenesLoaded()
		{
			List<string> tmpScenes = new List<string>();
			UnityEngine.SceneManagement.SceneManager.sceneLoaded += (pScene, pMode) => tmpScenes.Add(pScene.name);
			return tmpScenes;
		}

		public void Dispose()
		{
			if (Directory.Exists(this.dataPath))
			{
				Directory.Delete(this.dataPath, true);
			}
		}
	}

	/// <summary>A game test that collects the exceptions the engine logs, to assert that none was thrown; the input is reset after each test.</summary>
	public abstract class CSceneTestBase : CGameTestBase, IDisposable
	{
		protected readonly List<string> exceptions = new List<string>();

		protected CSceneTestBase()
		{
			Application.logMessageReceived += this.OnLog;
		}

		void IDisposable.Dispose()
		{
			Application.logMessageReceived -= this.OnLog;
			this.CleanUp();
			Input.ResetState();
			this.Dispose();
		}

		/// <summary>Puts back what a test class changes for the whole process, before the input is reset; nothing by default.</summary>
		protected virtual void CleanUp()
		{
		}

		/// <summary>Keeps the exceptions, but not those of the main-menu controller's start-up: the tests build the main menu only as
		/// far as their job uses it. A test class overrides it to drop the ones its partial scene throws, or to keep other logs.</summary>
		protected virtual void OnLog(string pCondition, string pStackTrace, LogType pType)
		{
			if (pType == LogType.Exception && !pStackTrace.Contains("CMainMenuController.Init()") && !pStackTrace.Contains("CMainMenuController.Start()"))
			{
				this.exceptions.Add(pCondition + "\n" + pStackTrace);
			}
		}

		protected void AssertNoException()
		{
			Assert.True(this.exceptions.Count == 0, string.Join("\n----\n", this.exceptions.Distinct()));
		}
	}
}
