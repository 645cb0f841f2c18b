/*
 * One upgradeable stat row in the gun panel: texts for value, gain and price, a level progress
 * bar, and blocks that switch between price info and a max-level notice. Refresh colours the price
 * and sets the inherited button's interactability from the coins and the max state.
 */
using UnityEngine;
using UnityEngine.UI;
using SolvoTix;

namespace ZombieKiller
{
    public class CWeaponProperty : CExtendedMonoBehaviour
    {
        [TooltipAttribute("Povinne. Ref na text.")]
        [SerializeField]
        public Text value;

        [TooltipAttribute("Povinne. Ref na text.")]
        [SerializeField]
        public Text valueAdd;

        [TooltipAttribute("Povinne. Ref na text.")]
        [SerializeField]
        public Text price;

        [TooltipAttribute("Povinne.")]
        [SerializeField]
        private GameObject priceBlock;

        [TooltipAttribute("Povinne.")]
        [SerializeField]
        private GameObject addBlock;

        [TooltipAttribute("Povinne.")]
        [SerializeField]
        private GameObject maxInfoBlock;
        [TooltipAttribute("Controller progressbaru, který zobrazuje aktuální level propety.")]
        [SerializeField]
        public CWeaponPropertyProgressBar progressbar;


        /// <summary>
        /// Captured from the price text in Awake so that affordable prices return to the original
        /// colour after being turned red.
        /// </summary>
        Color textPriceDefaultColor;
        readonly Color textPriceActiveColor = Color.red;
        private void Awake()
        {
            textPriceDefaultColor = price.color;
        }
        public void Refresh(int pCost, bool pMaxState)
        {
            bool isActive = false;

            if (CSingleton<CMainMenuController>.Instance.gunSelectController.coinsController.IsHaveCoins(pCost))
            {
                isActive = true;
                price.color = textPriceDefaultColor;
            }

            else
            {
                isActive = false;
                price.color = textPriceActiveColor;
            }


            priceBlock.SetActive(!pMaxState);
            addBlock.SetActive(!pMaxState);
            maxInfoBlock.SetActive(pMaxState);

            // A maxed stat is never purchasable, so this overrides an affordable result; e.g.
            // enough coins with pMaxState true still disables the button.
            if (pMaxState)
            {
                isActive = !pMaxState;
            }

            button.interactable = isActive;
        }
    }
}
