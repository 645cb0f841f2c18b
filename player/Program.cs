using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace ZombieKiller.Player
{
	/// <summary>
	/// Starts the game as the engine would: player [--data FOLDER] [--frames N] [--url FROM=TO]... [--promo URL]
	/// The data folder (Application.persistentDataPath) may also come from ZK_PERSISTENT_DATA_PATH.
	/// Each --url points an outside address (and every address that starts with it) at a file:// path or a loopback address.
	/// --promo is the address of the cross-promotion feed (none: no feed, the online settings keep their defaults).
	/// </summary>
	public static class Program
	{
		public static int Main(string[] pArgs)
		{
			string tmpData = Environment.GetEnvironmentVariable("ZK_PERSISTENT_DATA_PATH");
			if (string.IsNullOrEmpty(tmpData))
			{
				tmpData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "ZombieKiller");
			}
			int tmpFrames = 600;
			Dictionary<string, string> tmpUrls = new Dictionary<string, string>();
			string tmpPromoUrl = null;
			for (int i = 0; i + 1 < pArgs.Length; i += 2)
			{
				if (pArgs[i] == "--data")
				{
					tmpData = pArgs[i + 1];
				}
				else if (pArgs[i] == "--frames")
				{
					tmpFrames = int.Parse(pArgs[i + 1]);
				}
				else if (pArgs[i] == "--url")
				{
					string[] tmpUrl = pArgs[i + 1].Split(new[] { '=' }, 2);
					tmpUrls[tmpUrl[0]] = tmpUrl.Length > 1 ? tmpUrl[1] : string.Empty;
				}
				else if (pArgs[i] == "--promo")
				{
					tmpPromoUrl = pArgs[i + 1];
				}
			}

			CHost.Boot(tmpData, tmpUrls, tmpPromoUrl);
			int tmpRun = EngineHost.Run(tmpFrames);
			EngineHost.Quit();
			Debug.Log("Player: " + tmpRun + " frames, data in " + Application.persistentDataPath);
			return 0;
		}
	}
}
