// Stand-in for Google Play Games (GooglePlayGames): the social platform; sign-in succeeds with this machine's user, achievements and scores are kept in memory.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	/// <summary>
	/// The Play Games social platform. <see cref="Activate"/> makes it <c>Social.Active</c>. Signing in
	/// succeeds with the user of this machine; reported achievements, increments and scores are
	/// recorded and answered with success once the user is signed in.
	/// </summary>
	public class PlayGamesPlatform : ISocialPlatform
	{
		#region Static

		private static readonly object sync = new object();
		private static PlayGamesPlatform instance;

		public static bool DebugLogEnabled { get; set; }

		public static PlayGamesPlatform Instance
		{
			get
			{
				lock (sync)
				{
					if (instance == null)
					{
						instance = new PlayGamesPlatform(new PlayGamesClientConfiguration.Builder().Build());
					}
					return instance;
				}
			}
		}

		/// <summary>
		/// Creates the instance with that configuration; once created, the instance is kept.
		/// </summary>
		public static void InitializeInstance(PlayGamesClientConfiguration pConfiguration)
		{
			lock (sync)
			{
				if (instance != null)
				{
					Debug.LogWarning("PlayGamesPlatform already initialized. Ignoring this call.");
					return;
				}
				instance = new PlayGamesPlatform(pConfiguration);
			}
		}

		/// <summary>
		/// Makes the platform the engine's active social platform.
		/// </summary>
		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		#endregion

		private readonly PlayGamesLocalUser user;
		private readonly Dictionary<string, Achievement> achievements = new Dictionary<string, Achievement>();
		private readonly List<KeyValuePair<string, long>> scores = new List<KeyValuePair<string, long>>();

		#region Properties

		public PlayGamesClientConfiguration Configuration { get; private set; }

		public ILocalUser localUser
		{
			get
			{
				return this.user;
			}
		}

		public Gravity GravityForPopups { get; private set; }

		#endregion

		internal PlayGamesPlatform(PlayGamesClientConfiguration pConfiguration)
		{
			this.Configuration = pConfiguration;
			this.user = new PlayGamesLocalUser(this);
			this.GravityForPopups = Gravity.TOP;
		}

		#region Sign-in

		public void Authenticate(ILocalUser pUser, Action<bool> pCallback)
		{
			this.user.SignIn();
			this.Log("Signed in as " + this.user.userName);
			if (pCallback != null)
			{
				pCallback(true);
			}
		}

		public string GetUserId()
		{
			return this.user.authenticated ? this.user.id : "0";
		}

		#endregion

		#region Achievements

		/// <summary>
		/// The player's state of the achievement with that ID, or null when not signed in.
		/// </summary>
		public Achievement GetAchievement(string pAchievementId)
		{
			if (this.user.authenticated == false)
			{
				return null;
			}
			lock (this.achievements)
			{
				return this.FindAchievement(pAchievementId);
			}
		}

		/// <summary>
		/// Records the progress in percent: 100 or more unlocks the achievement, any report reveals it.
		/// </summary>
		public void ReportProgress(string pAchievementId, double pProgress, Action<bool> pCallback)
		{
			bool tmpSuccess = this.user.authenticated && string.IsNullOrEmpty(pAchievementId) == false;
			if (tmpSuccess)
			{
				lock (this.achievements)
				{
					Achievement tmpAchievement = this.FindAchievement(pAchievementId);
					tmpAchievement.Progress = Math.Max(tmpAchievement.Progress, pProgress);
					tmpAchievement.IsRevealed = true;
					tmpAchievement.IsUnlocked = tmpAchievement.IsUnlocked || pProgress >= 100.0;
				}
				this.Log("Achievement " + pAchievementId + " progress " + pProgress);
			}
			if (pCallback != null)
			{
				pCallback(tmpSuccess);
			}
		}

		/// <summary>
		/// Adds steps to an incremental achievement.
		/// </summary>
		public void IncrementAchievement(string pAchievementId, int pSteps, Action<bool> pCallback)
		{
			bool tmpSuccess = this.user.authenticated && string.IsNullOrEmpty(pAchievementId) == false && pSteps >= 0;
			if (tmpSuccess)
			{
				lock (this.achievements)
				{
					Achievement tmpAchievement = this.FindAchievement(pAchievementId);
					tmpAchievement.CurrentSteps += pSteps;
					tmpAchievement.IsRevealed = true;
				}
				this.Log("Achievement " + pAchievementId + " incremented by " + pSteps);
			}
			if (pCallback != null)
			{
				pCallback(tmpSuccess);
			}
		}

		public void ShowAchievementsUI()
		{
			this.Log("ShowAchievementsUI");
		}

		private Achievement FindAchievement(string pAchievementId)
		{
			Achievement tmpAchievement;
			if (this.achievements.TryGetValue(pAchievementId, out tmpAchievement) == false)
			{
				tmpAchievement = new Achievement(pAchievementId);
				this.achievements.Add(pAchievementId, tmpAchievement);
			}
			return tmpAchievement;
		}

		#endregion

		#region Leaderboards

		public void ReportScore(long pScore, string pBoard, Action<bool> pCallback)
		{
			bool tmpSuccess = this.user.authenticated && string.IsNullOrEmpty(pBoard) == false;
			if (tmpSuccess)
			{
				lock (this.achievements)
				{
					this.scores.Add(new KeyValuePair<string, long>(pBoard, pScore));
				}
				this.Log("Score " + pScore + " reported to " + pBoard);
			}
			if (pCallback != null)
			{
				pCallback(tmpSuccess);
			}
		}

		public void ShowLeaderboardUI()
		{
			this.Log("ShowLeaderboardUI");
		}

		public void ShowLeaderboardUI(string pLeaderboardId)
		{
			this.Log("ShowLeaderboardUI " + pLeaderboardId);
		}

		#endregion

		public void SetGravityForPopups(Gravity pGravity)
		{
			this.GravityForPopups = pGravity;
		}

		private void Log(string pMessage)
		{
			if (DebugLogEnabled)
			{
				Debug.Log(" *** [Play Games Plugin] " + pMessage);
			}
		}
	}
}
