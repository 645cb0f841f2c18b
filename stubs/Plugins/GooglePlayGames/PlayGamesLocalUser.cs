// Stand-in for Google Play Games (GooglePlayGames): the signed-in player; the name is this machine's user, the ID is derived from it.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	/// <summary>
	/// The local player of <see cref="PlayGamesPlatform"/>.
	/// </summary>
	public class PlayGamesLocalUser : ILocalUser
	{
		private readonly PlayGamesPlatform platform;

		#region Properties

		public bool authenticated { get; private set; }

		public string userName { get; private set; }

		public string id { get; private set; }

		#endregion

		internal PlayGamesLocalUser(PlayGamesPlatform pPlatform)
		{
			this.platform = pPlatform;
			this.userName = string.Empty;
			this.id = string.Empty;
		}

		public void Authenticate(Action<bool> pCallback)
		{
			this.platform.Authenticate(this, pCallback);
		}

		/// <summary>
		/// Loads the player's statistics; the player is playing now, so the last play was today.
		/// </summary>
		public void GetStats(Action<CommonStatusCodes, PlayerStats> pCallback)
		{
			if (this.authenticated == false)
			{
				pCallback(CommonStatusCodes.SignInRequired, new PlayerStats());
				return;
			}
			pCallback(CommonStatusCodes.Success, new PlayerStats(0));
		}

		/// <summary>
		/// Signs in the user of this machine; the ID is a stable hash of the name.
		/// </summary>
		internal void SignIn()
		{
			string tmpName = Environment.UserName;
			if (string.IsNullOrEmpty(tmpName))
			{
				tmpName = "Player";
			}
			uint tmpHash = 2166136261;
			foreach (char tmpChar in tmpName)
			{
				tmpHash = (tmpHash ^ tmpChar) * 16777619;
			}
			this.userName = tmpName;
			this.id = "g" + tmpHash.ToString("D10");
			this.authenticated = true;
		}
	}
}
