// Stand-in for Google Play Games (GooglePlayGames.BasicApi): the client configuration, status codes, player stats and achievements.
namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// What the client asks for at sign-in. Built with <see cref="Builder"/>.
	/// </summary>
	public class PlayGamesClientConfiguration
	{
		#region Builder

		public class Builder
		{
			private bool requestIdToken;
			private bool requestAuthCode;
			private bool forceRefresh;

			public Builder RequestIdToken()
			{
				this.requestIdToken = true;
				return this;
			}

			public Builder RequestServerAuthCode(bool pForceRefresh)
			{
				this.requestAuthCode = true;
				this.forceRefresh = pForceRefresh;
				return this;
			}

			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration(this.requestIdToken, this.requestAuthCode, this.forceRefresh);
			}
		}

		#endregion

		public bool IsRequestingIdToken { get; private set; }

		public bool IsRequestingAuthCode { get; private set; }

		public bool IsForcingRefresh { get; private set; }

		private PlayGamesClientConfiguration(bool pRequestIdToken, bool pRequestAuthCode, bool pForceRefresh)
		{
			this.IsRequestingIdToken = pRequestIdToken;
			this.IsRequestingAuthCode = pRequestAuthCode;
			this.IsForcingRefresh = pForceRefresh;
		}
	}

	/// <summary>
	/// Where the service's pop-ups appear.
	/// </summary>
	public enum Gravity
	{
		TOP = 48,
		BOTTOM = 80,
	}

	/// <summary>
	/// Result codes of the service's calls; success codes are zero or below.
	/// </summary>
	public enum CommonStatusCodes
	{
		Success = 0,
		SignInRequired = 4,
	}

	/// <summary>
	/// Statistics of the signed-in player.
	/// </summary>
	public class PlayerStats
	{
		private const int C_UNSET = -1;

		public int DaysSinceLastPlayed { get; private set; }

		public PlayerStats()
		{
			this.DaysSinceLastPlayed = C_UNSET;
		}

		internal PlayerStats(int pDaysSinceLastPlayed)
		{
			this.DaysSinceLastPlayed = pDaysSinceLastPlayed;
		}

		public bool HasDaysSinceLastPlayed()
		{
			return this.DaysSinceLastPlayed != C_UNSET;
		}
	}

	/// <summary>
	/// The player's state of one achievement.
	/// </summary>
	public class Achievement
	{
		public string Id { get; private set; }

		/// <summary>
		/// Steps reached so far (incremental achievements).
		/// </summary>
		public int CurrentSteps { get; internal set; }

		/// <summary>
		/// Last progress reported, in percent.
		/// </summary>
		public double Progress { get; internal set; }

		public bool IsRevealed { get; internal set; }

		public bool IsUnlocked { get; internal set; }

		internal Achievement(string pId)
		{
			this.Id = pId;
		}
	}
}
