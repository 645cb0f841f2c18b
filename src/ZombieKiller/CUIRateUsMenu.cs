/*
 * Rate-us popup that logs the store visit and opens the Steam URL from CConfigGame on standalone,
 * or the Google Play URL otherwise. Closing restarts the RateUs event before closing the popup.
 */
namespace ZombieKiller
{
    using SolvoTix;
    using UnityEngine;

    /// <summary>
    /// Class of rate us menu.
    /// </summary>
    public class CUIRateUsMenu : CExtendedMonoBehaviour
    {
        public void button_Rate()
        {
            CSingleton<CGoogleAnalyticsZK>.Instance.LogRateUsDialogGoStore(this.name);
            Application.OpenURL(CSolvoTix.Platform.IsStandalone() ? CScriptableSingleton<CConfigGame>.Instance.SteamUrl : CSolvoTix.GetGooglePlayURL());
        }

        public void button_Close()
        {
            CSingleton<CMainMenuController>.Instance.eventManager.RateUs.Restart();
            CSingleton<CMainMenuController>.Instance.menuManager.CloseCurrentPopup();
        }
    }
}
