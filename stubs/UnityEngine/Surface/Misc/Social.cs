// Stand-in for UnityEngine.Social and UnityEngine.SocialPlatforms: the social platform interfaces and a local default platform (no network).
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	/// <summary>A player's public profile.</summary>
	public interface IUserProfile
	{
		string userName { get; }
		string id { get; }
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
		void Authenticate(ILocalUser pUser, Action<bool> pCallback);
		void ReportProgress(string pAchievementID, double pProgress, Action<bool> pCallback);
		void ReportScore(long pScore, string pBoard, Action<bool> pCallback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}

	/// <summary>The platform used when no other is active: it keeps everything on this machine.</summary>
	public class Local : ISocialPlatform
	{
		/// <summary>The player of the local platform; signing in always succeeds.</summary>
		private class CLocalUser : ILocalUser
		{
			public string userName { get { return "Local Player"; } }
			public string id { get { return "0"; } }
			public bool authenticated { get; private set; }

			public void Authenticate(Action<bool> pCallback)
			{
				this.authenticated = true;
				if (pCallback != null)
					pCallback(true);
			}
		}

		private readonly CLocalUser m_User = new CLocalUser();
		private readonly Dictionary<string, double> m_Progress = new Dictionary<string, double>();
		private readonly List<KeyValuePair<string, long>> m_Scores = new List<KeyValuePair<string, long>>();

		public ILocalUser localUser { get { return this.m_User; } }

		/// <summary>Reported progress by achievement id (percent).</summary>
		public IDictionary<string, double> ReportedProgress { get { return new Dictionary<string, double>(this.m_Progress); } }

		/// <summary>Reported scores as (board, score), oldest first.</summary>
		public IList<KeyValuePair<string, long>> ReportedScores { get { return this.m_Scores.ToArray(); } }

		public void Authenticate(ILocalUser pUser, Action<bool> pCallback) { pUser.Authenticate(pCallback); }

		public void ReportProgress(string pAchievementID, double pProgress, Action<bool> pCallback)
		{
			bool tmpOk = this.m_User.authenticated && !string.IsNullOrEmpty(pAchievementID);
			if (tmpOk)
			{
				double tmpOld;
				this.m_Progress[pAchievementID] = this.m_Progress.TryGetValue(pAchievementID, out tmpOld) ? Math.Max(tmpOld, pProgress) : pProgress;
			}
			if (pCallback != null)
				pCallback(tmpOk);
		}

		public void ReportScore(long pScore, string pBoard, Action<bool> pCallback)
		{
			bool tmpOk = this.m_User.authenticated && !string.IsNullOrEmpty(pBoard);
			if (tmpOk)
				this.m_Scores.Add(new KeyValuePair<string, long>(pBoard, pScore));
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
