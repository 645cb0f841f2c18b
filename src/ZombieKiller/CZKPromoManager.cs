using SolvoTix;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
	/// <summary>
	/// Decides when to show the promo popup for another app. OnEscape and OnCountdownFinished both
	/// schedule OpenPromoMenu one second later through the event manager's timer; OnEscape does
	/// this once per instance. OpenPromoMenu restarts the promo event counter and bails on debug,
	/// hint, lobby or finished-install conditions. Otherwise, once the player's day passes the
	/// configured threshold and a promo app is known, it fills the image and header and opens the
	/// Promo popup. Install starts via a URL, and a finished install is marked rewarded.
	/// </summary>
	public class CZKPromoManager
	{
		/* PUBLIC */


		/* PROTECTED */


		/* PRIVATE */

		/* DEBUG */
		public	Image	imageApp = default(Image);
		/// <summary>
		/// Assigned from outside by the popup view; LoadPromoInfoValues writes into these.
		/// </summary>
		public	Text	headerText = default(Text);

		/// <summary>
		/// Limits the Escape-triggered promo to one per instance; later presses do nothing here.
		/// </summary>
		private	bool	hasEscapePromoShown = false;

		/* extra class */


		/* SET, GET */


		/* CONSTRUCTOR */


		/* override */


		/* PUBLIC */
		public void OnEscape()
		{
			bool isMenuPopupActive = CSingleton<CMainMenuController>.Instance.menuManager.IsPopupsActive;
			bool isMenuActive = CSingleton<CMainMenuController>.Instance.menuManager.IsActualMenuBaseMenu();

			// Only from the base menu with no popup open.
			if( isMenuActive && !isMenuPopupActive )
			{
				if( !hasEscapePromoShown )
				{
					OnCountdownFinished();
					hasEscapePromoShown = true;
					return;
				}
			}
		}

		/// <summary>
		/// The counter restarts before any early return, so the next countdown runs even when this
		/// one shows nothing.
		/// </summary>
		private void OpenPromoMenu()
		{
			// Start next event counter
			CSingleton<CMainMenuController>.Instance.eventController.Restart( (int)CGameEventController.EEvent.Event_Promo_AppInstall );

			// Hide on some condition
			CSingleton<CMainMenuController>.Instance.hintManager.CalculateHintCollision();

			if( CScriptableSingleton<CConfigDebug>.Instance.dontShowPromo || CSingleton<CMainMenuController>.Instance.hintManager.isAnyHintActive || CSingleton<CMainMenuController>.Instance.hintManager.canHintCollideWithPromo || CSingleton<CMainMenuController>.Instance.multiplayerMenuController.LobbyLockedMenu )
			{
				return;
			}

			if( CSingleton<CPromoManager>.Instance.AppInstallFinished() )
			{
				Debug.LogWarning( "@ Dont show promo, AppInstallFinished " + CSingleton<CPromoManager>.Instance.PromoAppInfo.Name );
				return;
			}

			int day = CSingleton<CZombieKiller>.Instance.GetPlayerData().GetDay();
			int promoDay = CScriptableSingleton<CConfigGame>.Instance.daySinceShowPromo;
			// Strictly greater: with daySinceShowPromo 2, the promo can appear from day 3.
			if( day > promoDay )
			{
				// Only if some app is available to promote.
				if( null != CSingleton<CPromoManager>.Instance.PromoAppInfo )
				{
					LoadPromoInfoValues();
					CSingleton<CMainMenuController>.Instance.menuManager.OpenPopup( (int)EGameMenuId.Promo, false );
				}
				else
				{
					Debug.LogWarning( "@ PromoAppInfo == null! (this is not error, user just could have been offline during RefreshInfo hit) | Application.internetReachability = " + Application.internetReachability );
				}
			}
		}

		public void OnCountdownFinished()
		{
			CSingleton<CMainMenuController>.Instance.eventManager.Timer( OpenPromoMenu, 1f );
		}

		public void LoadPromoInfoValues()
		{
			CPromoManager.AppInfo appInfo = CSingleton<CPromoManager>.Instance.PromoAppInfo;

			Texture2D texture = appInfo.Image;
			if( null != texture )
			{
				// Spans the whole texture with its pivot at the bottom-left; each load creates a
				// new sprite.
				Sprite sprite = Sprite.Create( texture, new Rect( 0, 0, texture.width, texture.height ), Vector2.zero );
				imageApp.sprite = sprite;
			}

			// Header is the translated prefix, a space, then the app name.
			headerText.text = CSingleton<CTranslation>.Instance.GetText("MainMenu.Promo.Header") + " " + appInfo.Name;
		}

		public void StartInstalation()
		{
			Application.OpenURL( CSingleton<CPromoManager>.Instance.MoreGamesAppInfo );
			// The app is marked as installing only after the store link is opened.
			CSingleton<CPromoManager>.Instance.SetAppInstalling();
		}

		public bool CheckAppInstallFinished()
		{
			if( CSingleton<CPromoManager>.Instance.AppInstallFinished() )
			{
				// A finished install marks the reward as given before reporting true.
				CSingleton<CPromoManager>.Instance.SetPlayerRewarded();
				return true;
			}

			return false;
		}
	}
}
