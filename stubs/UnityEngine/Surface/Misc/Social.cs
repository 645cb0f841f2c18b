// Stand-in for UnityEngine.Social and UnityEngine.SocialPlatforms: the social platform interfaces and a local default platform (no network).
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	/// <summary>A player's public profile.</summary>
	public interface IUserProfile
	{
		string userName { get; }
	}

	/// <summary>The player of this device.</summary>
	public interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> pCallback);
		bool authenticated { get; }
	}

	/// <summary>An achievements and leaderboards service.</summary>
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string pAchievementID, double pProgress, Action<bool> pCallback);
		void ReportScore(long pScore, string pBoard, Action<bool> pCallback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}

	/// <summary>The platform used when no other is active: reports succeed once the local player has signed in.</summary>
	public class Local : ISocialPlatform
	{
		/// <summary>The player of the local platform; signing in always succeeds.</summary>
		private class CLocalUser : ILocalUser
		{
			public string userName { get { return "Local Player"; } }
			public bool authenticated { get; private set; }

			public void Authenticate(Action<bool> pCallback)
			{
				this.authenticated = true;
				if (pCallback != null)
					pCallback(true);
			}
		}

		private readonly CLocalUser m_User = new CLocalUser();

		public ILocalUser localUser { get { return this.m_User; } }

		public void ReportProgress(string pAchievementID, double pProgress, Action<bool> pCallback)
		{
			bool tmpOk = this.m_User.authenticated && !string.IsNullOrEmpty(pAchievementID);
			if (pCallback != null)
				pCallback(tmpOk);
		}

		public void ReportScore(long pScore, string pBoard, Action<bool> pCallback)
		{
			bool tmpOk = this.m_User.authenticated && !string.IsNullOrEmpty(pBoard);
			if (pCallback != null)
				pCallback(tmpOk);
		}

		public void ShowAchievementsUI() { Debug.Log("ShowAchievementsUI not implemented"); }
		public void ShowLeaderboardUI() { Debug.Log("ShowLeaderboardUI not implemented"); }
	}
}

namespace UnityEngine
{
	/// <summary>The active social platform and shortcuts to it.</summary>
	public static class Social
	{
		private static ISocialPlatform s_Active;

		/// <summary>The platform in use; a local one until another is set.</summary>
		public static ISocialPlatform Active
		{
			get { return s_Active ?? (s_Active = new Local()); }
			set { s_Active = value; }
		}

		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportProgress(string pAchievementID, double pProgress, Action<bool> pCallback) { Active.ReportProgress(pAchievementID, pProgress, pCallback); }
		public static void ReportScore(long pScore, string pBoard, Action<bool> pCallback) { Active.ReportScore(pScore, pBoard, pCallback); }
		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
	}
}
