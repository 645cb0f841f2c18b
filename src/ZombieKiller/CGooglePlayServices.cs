using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using SolvoTix;


#if UNITY_ANDROID

namespace ZombieKiller {
	public class CGooglePlayServices : CExtendedMonoBehaviour
	{
		private bool _playerLoginSuccessful;
		public bool playerLoginSuccessful
		{
			get
			{
				return _playerLoginSuccessful;
			}
		}

		public void Init()
		{
			PlayGamesPlatform.DebugLogEnabled = false;

			PlayGamesPlatform.Activate();

			SignIn();
		}

		public void InitializeGooglePlayServices()
		{
		}

		public void SignIn()
		{
			Social.localUser.Authenticate(success =>
			   {
				   if (success)
				   {
					   ((PlayGamesPlatform)Social.Active).SetGravityForPopups(Gravity.TOP);
					   CSingleton<CZombieKiller>.Instance.firebaseAnalytics.Initialize(PlayGamesPlatform.Instance.GetUserId());
					   CSingleton<CZombieKiller>.Instance.playerData.userName = Social.Active.localUser.userName;
					   _playerLoginSuccessful = true;
				   }
				   else
				   {
					   if (CSolvoTix.Platform.IsEditor() == true)
					   {
						   CSingleton<CZombieKiller>.Instance.firebaseAnalytics.Initialize("EDITOR");
					   }
					   else
					   {
						   CSingleton<CZombieKiller>.Instance.firebaseMessaging.InitializeFirebaseMessaging();
					   }

					   CSingleton<CZombieKiller>.Instance.playerData.userName = new CNameGenerator().GenerateName();
				   }
			   });
		}

		public void UnlockAchievement(string pAchievmentId)
		{
			if (playerLoginSuccessful == false)
			{
				return;
			}

			Social.ReportProgress(pAchievmentId, 100.0f, success =>
			{
				if (success)
				{

				}
				else
				{

				}
			});
		}

		public int ActualProgressOfAchievement(string pAchievmentId)
		{
			if (playerLoginSuccessful == false)
			{
				return 0;
			}

			return PlayGamesPlatform.Instance.GetAchievement(pAchievmentId).CurrentSteps;
		}

		public void IncrementAchievement(string pAchievmentId, int pIncrementByNumberOfSteps)
		{
			if (playerLoginSuccessful == false)
			{
				return;
			}

			PlayGamesPlatform.Instance.IncrementAchievement(pAchievmentId, pIncrementByNumberOfSteps, success =>
			{
				if (success)
				{

				}
				else
				{

				}
			});
		}

		private void BasicPlayGamesClientConfiguration()
		{
			//Build configuration
			PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.
				Builder()
				.RequestIdToken()
				.RequestServerAuthCode(false)
				.Build();

			//Initialize configuration
			PlayGamesPlatform.InitializeInstance(config);

			//Active Platform
			PlayGamesPlatform.Activate();
		}

		private void CustomPlayGamesClientConfiguration()
		{
			//Build configuration
			PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.
				Builder()
				.RequestIdToken()
				.Build();

			//Initialize configuration
			PlayGamesPlatform.InitializeInstance(config);

			//Active Platform
			PlayGamesPlatform.Activate();
		}

		private void ReactToPlayerStatistics()
		{
			(Social.localUser as PlayGamesLocalUser).GetStats((rc, stats) =>
			{
				if (rc <= CommonStatusCodes.Success)
				{
					if (stats.HasDaysSinceLastPlayed())
					{
						Debug.Log("It has been " + stats.DaysSinceLastPlayed + " days");
					}
				}
			});
		}

		private void RevealHiddenAchievement()
		{
			Social.ReportProgress("Cfjewijawiu_QA", 0.0f, success =>
			{
				if (success)
				{

				}
				else
				{

				}
			});
		}

		private void ShowAllAchievementUI()
		{
			Social.ShowAchievementsUI();
		}

		private void PostScoreToLeaderboard()
		{
			Social.ReportScore(12345, "Cfji293fjsie_QA", success =>
			{

			});
		}

		private void ShowAllLeaderboardUI()
		{
			Social.ShowLeaderboardUI();
		}

		private void ShowSpecificLeaderboardUI()
		{
			PlayGamesPlatform.Instance.ShowLeaderboardUI("Cfji293fjsie_QA");
		}

		private void AccessLeaderboardData()
		{
		}
	}
}

#elif UNITY_IOS

namespace ZombieKiller
{
	public class CGooglePlayServices : CExtendedMonoBehaviour
	{
		public void Init()
	{
			 
		}

		public void InitializeGooglePlayServices()
		{
			 
		}

		public void SignIn()
		{
			 
		}

		public void UnlockAchievement(string pAchievmentId)
		{
			 
		}

		public int ActualProgressOfAchievement(string pAchievmentId)
		{
			return 0;
		}

		public void IncrementAchievement(string pAchievmentId, int pIncrementByNumberOfSteps)
		{
			 
		}
	}
}

#else

namespace ZombieKiller
{
	public class CGooglePlayServices : CExtendedMonoBehaviour
	{
		public void Init()
		{
			
		}

		public void InitializeGooglePlayServices()
		{
			
		}

		public void SignIn()
		{
			
		}

		public void UnlockAchievement(string pAchievmentId)
		{
			
		}

		public int ActualProgressOfAchievement(string pAchievmentId)
		{
			return 0;
		}

		public void IncrementAchievement(string pAchievmentId, int pIncrementByNumberOfSteps)
		{
			
		}
	}
}

#endif
