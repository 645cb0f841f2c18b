using System;
using System.IO;
using Xunit;
using ZombieKiller.Player;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZombieKiller.Tests
{
	/// <summary>Each test gets its own persistentDataPath and boots the game as player/ does.</summary>
	public abstract class CGameTestBase : IDisposable
	{
		protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "zk-tests", Guid.NewGuid().ToString("N"));

		protected CZombieKiller Boot()
		{
			return CHost.Boot(this.dataPath);
		}

		public void Dispose()
		{
			if (Directory.Exists(this.dataPath))
			{
				Directory.Delete(this.dataPath, true);
			}
		}
	}
}
