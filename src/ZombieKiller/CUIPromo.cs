/*
 * View for the promo popup. On Awake it gives its app image and header text to the event manager's
 * PromoManager, which fills them when promo data loads, so this Awake must run before that. It
 * also writes the reward message now and on each language change. The install button hands off to
 * the PromoManager.
 */
using SolvoTix;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
    public class CUIPromo : CExtendedMonoBehaviour
    {
        /* PUBLIC */
        [SerializeField]
        private Image imageApp = default(Image);

        [SerializeField]
        private Text messageText = default(Text);

        [SerializeField]
        private Text headerText = default(Text);

        /* PROTECTED */
        /* PRIVATE */


        /* override */
        private void Awake()
        {
            CSingleton<CMainMenuController>.Instance.eventManager.PromoManager.imageApp = imageApp;
            CSingleton<CMainMenuController>.Instance.eventManager.PromoManager.headerText = headerText;
            AssignRewardText(CSingleton<CTranslation>.Instance);
            CSingleton<CTranslation>.Instance.OnLanguageChanged += AssignRewardText;
        }

        private void OnDestroy()
        {
            if(!CSingleton<CTranslation>.IsNull)
            {
                CSingleton<CTranslation>.Instance.OnLanguageChanged -= AssignRewardText;
            }
        }

        /* PUBLIC */


        public void button_Install()
        {
            CSingleton<CMainMenuController>.Instance.eventManager.PromoManager.StartInstalation();
        }

        private void AssignRewardText(CTranslation pTranslationText)
        {
            // The reward amount is passed with the .NET pattern {0:#,0}, which groups thousands,
            // e.g. 12500 as 12,500 where the culture uses commas.
            messageText.text = CSingleton<CTranslation>.Instance.GetText("MainMenu.Promo.Message", CMenuEffect.GetNumber(CScriptableSingleton<CConfigGame>.Instance.GetInstallRewardCoin(), "{0:#,0}"));
        }
        /* PROTECTED */


        /* PRIVATE */
    }
}
