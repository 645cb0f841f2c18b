/*
 * Top deal popup that fills its texts once in Awake from CConfigGame and the in-app billing price.
 * It starts the purchase on Buy and closes through the static OnTopDealPopUpClose. Buying disables
 * the button and stops its pulse, and a Timer callback re-enables both. The enumerator that Timer
 * returns is kept so OnDestroy can stop it.
 */
namespace ZombieKiller
{
    using SolvoTix;
    using System.Collections;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Class menu of top deal.
    /// </summary>
    public class CUITopDealMenu : MonoBehaviour
    {
        [Header("Texts")]
        [SerializeField]
        private Text packagePrice;

        [SerializeField]
        private Text packageRewardCoins;

        [SerializeField]
        private Text numberOfGrenades;

        [SerializeField]
        private Text numberOfFirstAidKits;

        [SerializeField]
        private Text numberOfSniperAmmo;

        [Header("Buttons")]
        [SerializeField]
        private Button buyTopDealButton;

        [Header("Animation")]
        [SerializeField]
        private CScaleAnimationComponent buyTopDealAnim;

        /// <summary>
        /// Holds the most recent Timer enumerator; it is null until the first purchase, so
        /// OnDestroy checks it before stopping.
        /// </summary>
        private IEnumerator cacheCoroutine;

        private void Awake()
        {
            this.ReInit();
        }

        private void OnDestroy()
        {
            if (this.cacheCoroutine != null)
            {
                this.StopCoroutine(this.cacheCoroutine);
            }
        }

        /// <summary>
        /// Button for buying top deal.
        /// </summary>
        public void button_BuyTopDeal()
        {
            CSingleton<CZombieKiller>.Instance.inAppBilling.BuyTopOffer();
            // The button and pulse stay off until the Timer callback with its 1f argument runs, so
            // a second purchase cannot start from this button in between.
            this.buyTopDealButton.interactable = false;
            this.buyTopDealAnim.StopPulseInstant();
            this.cacheCoroutine = this.Timer(() =>
                {
                this.buyTopDealButton.interactable = true;
                this.buyTopDealAnim.StartPulse();
            }, 1f, true);
        }

        public void button_Close()
        {
            OnTopDealPopUpClose();
        }

        /// <summary>
        /// Static, so the close path (restart the TopDeal event, then close the current popup) is
        /// usable without an instance.
        /// </summary>
        public static void OnTopDealPopUpClose()
        {
            CSingleton<CMainMenuController>.Instance.eventManager.TopDeal.Restart();
            CSingleton<CMainMenuController>.Instance.menuManager.CloseCurrentPopup();
        }

        private void ReInit()
        {
            this.buyTopDealButton.interactable = true;
            this.buyTopDealAnim.StartPulse();
            // Item counts get an x suffix, while coins are formatted with CMenuEffect.GetNumber.
            this.numberOfFirstAidKits.text = CScriptableSingleton<CConfigGame>.Instance.GetTopDealFirstAidKits() + "x";
            this.numberOfGrenades.text = CScriptableSingleton<CConfigGame>.Instance.GetTopDealGrenades() + "x";
            this.numberOfSniperAmmo.text = CScriptableSingleton<CConfigGame>.Instance.GetTopDealSniperAmmo() + "x";
            this.packageRewardCoins.text = CMenuEffect.GetNumber(CScriptableSingleton<CConfigGame>.Instance.GetTopDealRewards());
            packagePrice.text = CSingleton<CZombieKiller>.Instance.inAppBilling.GetTopDealFullLocalizedPrice();
        }
    }
}
