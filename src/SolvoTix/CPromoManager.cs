/*
 * Cross-promotion of the studio's other apps. RefreshInfo downloads the promo feed from promoUrl
 * with WWW, parses it with the parser given to SetResponseParser, hands the feed's settings JSON to
 * COnlineSettings, picks the app to promote (the first one that is not this app, not installed and
 * not rewarded yet), downloads its image and then calls back. Without a feed (no URL, no network,
 * an unreadable answer) PromoAppInfo stays null and the callback still runs. The install of the
 * promoted app is tracked in PlayerPrefs: SetAppInstalling marks it, AppInstallFinished is true
 * once the device has the package, and SetPlayerRewarded closes it so the reward is given once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SolvoTix
{
	[CSingleton(true)]
	public class CPromoManager : CSingleton<CPromoManager>
	{
		#region Nested Types
		/// <summary>The app chosen for promotion.</summary>
		public class AppInfo
		{
			public string Name;
			public string BundleId;
			public string Url;
			/// <summary>Downloaded promo image; null when it could not be loaded.</summary>
			public Texture2D Image;
		}

		/// <summary>The parsed promo feed.</summary>
		public class Response
		{
			/// <summary>Turns the downloaded feed text into a Response (null when it can't).</summary>
			public interface Parser
			{
				Response ParseResponse(string response);
			}

			/// <summary>One app of the feed.</summary>
			public class AppInfo
			{
				public readonly string name;
				public readonly string bundleId;
				public readonly string url;
				public readonly string urlMoreGames;
				public readonly string imageUrl;

				public AppInfo(string pName, string pBundleId, string pUrl, string pUrlMoreGames, string pImageUrl)
				{
					this.name = pName;
					this.bundleId = pBundleId;
					this.url = pUrl;
					this.urlMoreGames = pUrlMoreGames;
					this.imageUrl = pImageUrl;
				}
			}

			public List<AppInfo> appInfos = new List<AppInfo>();
			public string settingsJson = string.Empty;
		}
		#endregion

		#region Constants
		private const string PREFS_INSTALLING = "PromoManager.Installing";
		private const string PREFS_REWARDED = "PromoManager.Rewarded.";
		#endregion

		#region Fields
		[SerializeField]
		[Tooltip("Address of the promo feed (XML).")]
		private string promoUrl = string.Empty;

		private Response.Parser responseParser;
		private AppInfo promoAppInfo;
		private string moreGamesAppInfo = string.Empty;
		#endregion

		#region Properties
		/// <summary>The promoted app, or null when the feed was not loaded or offers nothing new.</summary>
		public AppInfo PromoAppInfo
		{
			get { return this.promoAppInfo; }
		}

		/// <summary>Store link of the promoted app (empty when there is none).</summary>
		public string MoreGamesAppInfo
		{
			get { return this.moreGamesAppInfo; }
		}
		#endregion

		#region Public Methods
		public void SetResponseParser(Response.Parser pParser)
		{
			this.responseParser = pParser;
		}

		/// <summary>
		/// Downloads and applies the promo feed, then calls pOnFinished (always, also when offline).
		/// </summary>
		public void RefreshInfo(Action pOnFinished)
		{
			this.StartCoroutine(this.RefreshInfoCoroutine(pOnFinished));
		}

		/// <summary>Remembers that the player went to install the promoted app.</summary>
		public void SetAppInstalling()
		{
			if (this.promoAppInfo == null)
			{
				return;
			}
			CPlayerPrefsX.SetString(PREFS_INSTALLING, this.promoAppInfo.BundleId);
			CPlayerPrefsX.Save();
		}

		/// <summary>
		/// True when the player went to install the promoted app, the device has it now and the
		/// player has not been rewarded for it yet.
		/// </summary>
		public bool AppInstallFinished()
		{
			if (this.promoAppInfo == null)
			{
				return false;
			}
			string tmpBundleId = this.promoAppInfo.BundleId;
			return CPlayerPrefsX.GetString(PREFS_INSTALLING, string.Empty) == tmpBundleId
				&& !IsRewarded(tmpBundleId)
				&& IsAppInstalled(tmpBundleId);
		}

		/// <summary>Marks the promoted app as rewarded, so its install is rewarded only once.</summary>
		public void SetPlayerRewarded()
		{
			if (this.promoAppInfo == null)
			{
				return;
			}
			CPlayerPrefsX.SetBool(PREFS_REWARDED + this.promoAppInfo.BundleId, true);
			CPlayerPrefsX.DeleteKey(PREFS_INSTALLING);
			CPlayerPrefsX.Save();
		}
		#endregion

		#region Private Methods
		private IEnumerator RefreshInfoCoroutine(Action pOnFinished)
		{
			Response tmpResponse = null;

			if (string.IsNullOrEmpty(this.promoUrl))
			{
				Debug.LogWarning("CPromoManager: no promo feed address set");
			}
			else if (this.responseParser == null)
			{
				Debug.LogError("CPromoManager: no response parser set");
			}
			else
			{
				WWW tmpRequest = new WWW(this.promoUrl);
				yield return tmpRequest;

				if (!string.IsNullOrEmpty(tmpRequest.error))
				{
					Debug.LogWarning("CPromoManager: promo feed not loaded: " + tmpRequest.error);
				}
				else
				{
					tmpResponse = this.responseParser.ParseResponse(tmpRequest.text);
					if (tmpResponse == null)
					{
						Debug.LogWarning("CPromoManager: promo feed could not be parsed");
					}
				}
			}

			if (tmpResponse != null)
			{
				if (!string.IsNullOrEmpty(tmpResponse.settingsJson))
				{
					CSingleton<COnlineSettings>.Instance.SaveSettings(tmpResponse.settingsJson);
				}

				this.ChoosePromoApp(tmpResponse);

				if (this.promoAppInfo != null)
				{
					Response.AppInfo tmpChosen = tmpResponse.appInfos.Find(a => a.bundleId == this.promoAppInfo.BundleId);
					if (tmpChosen != null && !string.IsNullOrEmpty(tmpChosen.imageUrl))
					{
						WWW tmpImageRequest = new WWW(tmpChosen.imageUrl);
						yield return tmpImageRequest;

						if (string.IsNullOrEmpty(tmpImageRequest.error))
						{
							this.promoAppInfo.Image = tmpImageRequest.texture;
						}
						else
						{
							Debug.LogWarning("CPromoManager: promo image not loaded: " + tmpImageRequest.error);
						}
					}
				}
			}

			if (pOnFinished != null)
			{
				pOnFinished();
			}
		}

		private void ChoosePromoApp(Response pResponse)
		{
			this.promoAppInfo = null;
			Response.AppInfo tmpChosen = null;

			for (int i = 0; i < pResponse.appInfos.Count; i++)
			{
				Response.AppInfo tmpApp = pResponse.appInfos[i];
				if (tmpApp.bundleId == Application.identifier || IsRewarded(tmpApp.bundleId) || IsAppInstalled(tmpApp.bundleId))
				{
					continue;
				}
				tmpChosen = tmpApp;
				break;
			}

			if (tmpChosen != null)
			{
				this.promoAppInfo = new AppInfo
				{
					Name = tmpChosen.name,
					BundleId = tmpChosen.bundleId,
					Url = tmpChosen.url
				};
				this.moreGamesAppInfo = !string.IsNullOrEmpty(tmpChosen.urlMoreGames) ? tmpChosen.urlMoreGames : tmpChosen.url;
			}
			else
			{
				Response.AppInfo tmpAny = pResponse.appInfos.Find(a => !string.IsNullOrEmpty(a.urlMoreGames));
				this.moreGamesAppInfo = tmpAny != null ? tmpAny.urlMoreGames : string.Empty;
			}
		}

		private static bool IsRewarded(string pBundleId)
		{
			return CPlayerPrefsX.GetBool(PREFS_REWARDED + pBundleId, false);
		}

		/// <summary>
		/// Asks the Android package manager whether pBundleId is installed; false off Android or on any
		/// failure.
		/// </summary>
		private static bool IsAppInstalled(string pBundleId)
		{
			if (string.IsNullOrEmpty(pBundleId) || !CSolvoTix.Platform.IsAndroid())
			{
				return false;
			}
			try
			{
				using (AndroidJavaClass tmpPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				using (AndroidJavaObject tmpActivity = tmpPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
				using (AndroidJavaObject tmpPackageManager = tmpActivity.Call<AndroidJavaObject>("getPackageManager"))
				using (AndroidJavaObject tmpPackageInfo = tmpPackageManager.Call<AndroidJavaObject>("getPackageInfo", pBundleId, 0))
				{
					// An app that is not installed throws NameNotFoundException.
					return tmpPackageInfo != null && tmpPackageInfo.Get<string>("packageName") == pBundleId;
				}
			}
			catch (Exception)
			{
				return false;
			}
		}
		#endregion
	}
}
