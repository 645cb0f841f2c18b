/*
 * Decides whether a tutorial hint group may be shown and opens it, based on player progress,
 * coins, owned weapons, the current menu and online state. SetActiveHint is the single entry: it
 * refuses while another hint is active, asks CanHintBeDisplayed for the per-hint rule,
 * bounds-checks the index and then shows the group at that position in hintGroups. Start
 * subscribes to coin changes so that the buy-second-gun hint is retried. CalculateHintCollision
 * separately derives flags that tell other UI whether a tutorial step may still compete with the
 * promo and top-deal screens.
 */
using System.Collections.Generic;
using SolvoTix;
using JetBrains.Annotations;
using UnityEngine;

namespace ZombieKiller
{
    public class CHintManager : MonoBehaviour
    {
        /// <summary>
        /// Each index constant is also the position of its group in hintGroups, so the list order
        /// set in the scene must follow these numbers.
        /// </summary>
        public const int HINT_0_WELCOME = 0;
        public const int HINT_1_BUY_GUN = 1;
        public const int HINT_2_UPGRADE = 2;
        public const int HINT_3_START_GAME = 3;
        public const int HINT_4_UPGRADE_2 = 4;
        public const int HINT_5_BUY_2ND_GUN = 5;
        public const int HINT_6_GO_TO_SHOP = 6;
        public const int HINT_7_GET_FREE_GIFT = 7;
        public const int HINT_8_GO_TO_MULTIPLAYER = 8;
        public const int HINT_9_PLAY_MULTIPLAYER_ANIM = 9;

        /// <summary>
        /// Equals the number of index constants above, 0 through 9.
        /// </summary>
        public const int HINTS_COUNT = 10;

        public const int DAY_TO_SHOW_HINT_4_UPGRADE_2 = 2;

        /// <summary>
        /// Minimum day, compared with &gt;=, from which hint 5 may appear and a locked pistol
        /// counts towards the promo collision flag.
        /// </summary>
        public const int DAY_SINCE_SHOW_HINT_5_BUY_2ND_GUN = 11;

        /// <summary>
        /// Minimum day for hint 8, also compared with &gt;=.
        /// </summary>
        public const int DAY_SINCE_SHOW_HINT_8_GO_TO_MULTIPLAYER = 20;

        [SerializeField] private CUIHintManager uiHintManager;

        [SerializeField] public List<CHintGroup> hintGroups = new List<CHintGroup>();

        [SerializeField] public bool showHint = true;

        [Tooltip(
            "Je zobrazena nějaká nápověda? pokud ano, nesmí se zobrazit žádné jiné menu. " +
            "Dále se nesmí zavřít aktuální menu (ESC/back button")]
        public bool isAnyHintActive;

        [CanBeNull] public CHintGroup activeHint;
        public bool canHintCollideWithPromo;
        public bool canHintCollideWithTopDeal;
        public bool hint6and7done;

        /// <summary>
        /// Read by the hint 5 rule only when the menu manager reports no current menu, so a caller
        /// can have the gun-select menu treated as open.
        /// </summary>
        public EGameMenuId actualMenuForced;

        private void Awake()
        {
            // Disables the whole object when the debug config turns the tutorial off;
            // CanHintBeDisplayed rejects every hint in that case too.
            gameObject.SetActive(!CScriptableSingleton<CConfigDebug>.Instance.dontShowTutorial);
            hint6and7done = CPlayerPrefsX.GetBool(CPlayerPrefsInfo.C_HINT_6_AND_7_DONE);
        }

        // Use this for initialization
        private void Start()
        {
            // Every coin change retries hint 5, whose rule depends on coins reaching the pistol
            // price.
            CSingleton<CMainMenuController>.Instance.gunSelectController.coinsController.OnChangeCoins +=
                TryShowHintBuySecondGun;
            CalculateHintCollision();
        }


        /// <summary>
        /// The order of checks matters: an active hint blocks everything, then the per-hint rule
        /// runs, and only then the bounds check. Indexes without a specific rule pass
        /// CanHintBeDisplayed, so an index of 10 or more is stopped only by the bounds check.
        /// </summary>
        public void SetActiveHint(int pIndex)
        {
            if (isAnyHintActive)
            {
                Debug.Log($"{activeHint.gameObject.name} is already active!");
                return;
            }

            if (!CanHintBeDisplayed(pIndex))
                return;

            if (pIndex >= hintGroups.Count)
            {
                Debug.Log("too big " + pIndex);
                return;
            }

            hintGroups[pIndex].ShowHint();
        }

        /// <summary>
        /// Holds side effects for hints 6 to 9 only; any other index does nothing. Hint 6 clears
        /// the shop button alert and finishes the shop event, hint 7 turns the alert on, and hints
        /// 8 and 9 store their group as complete.
        /// </summary>
        public void AdditionalHintAction(int pIndex)
        {
            switch (pIndex)
            {
                case HINT_6_GO_TO_SHOP:
                    Debug.Log("HINT_6_GO_TO_SHOP");
                    uiHintManager.cuiGunSelectMenu.shopButton.alertVisible = false;
                    uiHintManager.cuiGunSelectMenu.shopButton.RefreshButton();
                    CSingleton<CMainMenuController>.Instance.eventController.Finish(EEventType.SHOP);
                    break;
                case HINT_7_GET_FREE_GIFT:
                    uiHintManager.cuiGunSelectMenu.shopButton.alertVisible = true;
                    Debug.Log("HINT_7_GET_FREE_GIFT");
                    break;
                case HINT_8_GO_TO_MULTIPLAYER:
                    CSingleton<CZombieKiller>.Instance.HintDataManager.SetHintGroupComplete(HINT_8_GO_TO_MULTIPLAYER, true);
                    Debug.Log("HINT_8_GO_TO_MULTIPLAYER");
                    break;
                case HINT_9_PLAY_MULTIPLAYER_ANIM:
                    CSingleton<CZombieKiller>.Instance.HintDataManager.SetHintGroupComplete(HINT_9_PLAY_MULTIPLAYER_ANIM, true);
                    Debug.Log("HINT_9_PLAY_MULTIPLAYER_ANIM");
                    break;
            }
        }

        /// <summary>
        /// Sets canHintCollideWithPromo when any of three tutorial situations is pending: day 11 or
        /// later with the pistol still locked, hint 6 allowed but its group not done, or the
        /// revolver still locked. Example: on day 12 with the pistol locked and the revolver
        /// unlocked, the first term alone gives true. The top-deal flag always copies the promo
        /// flag.
        /// </summary>
        public void CalculateHintCollision()
        {
            CSingleton<CZombieKiller>.Instance.GetPlayerData().weapons.TryGetValue(EWeaponId.Revolver,
                out var revolver);

            // A missing entry is logged and treated as an unlocked weapon, which switches off the
            // term that depends on that weapon being locked.
            if (revolver == null)
            {
                Debug.LogError("revolver nenalezen!");
                revolver = new CPlayerWeaponData {unlocked = true};
            }

            CSingleton<CZombieKiller>.Instance.GetPlayerData().weapons.TryGetValue(EWeaponId.Pistol,
                out var playerPistol);

            if (playerPistol == null)
            {
                Debug.LogError("Pistol nenalezena!");
                playerPistol = new CPlayerWeaponData {unlocked = true};
            }

            bool showRevolverHint = !revolver.unlocked;

            bool daySecondGun =
                CSingleton<CZombieKiller>.Instance.GetPlayerData().GetDay() >= DAY_SINCE_SHOW_HINT_5_BUY_2ND_GUN;
            
            bool dontHavePistol = !playerPistol.unlocked;

            bool showHint6 = CanHintBeDisplayed(HINT_6_GO_TO_SHOP);
            // Indexes hintGroups directly, so the list needs at least seven entries before this
            // runs.
            var hint6Complete = hintGroups[HINT_6_GO_TO_SHOP].IsGroupDone();

            canHintCollideWithPromo =
                (daySecondGun && dontHavePistol) ||
                (showHint6 && !hint6Complete) ||
                showRevolverHint
                ;

            canHintCollideWithTopDeal = canHintCollideWithPromo;
        }


        /// <summary>
        /// Each branch is an independent rule; hint 2 and any index outside 0 to 9 fall through to
        /// true unless the tutorial is disabled.
        /// </summary>
        private bool CanHintBeDisplayed(int pIndex)
        {
            if (CScriptableSingleton<CConfigDebug>.Instance.dontShowTutorial)
                return false;

            CPlayerData playerData = CSingleton<CZombieKiller>.Instance.GetPlayerData();

            int day = playerData.GetDay();

            if (pIndex == HINT_0_WELCOME || pIndex == HINT_1_BUY_GUN || pIndex == HINT_3_START_GAME)
            {
                // Hints 0, 1 and 3 belong to the very first session: day 1 and no game played yet.
                return !CSingleton<CZombieKiller>.Instance.hasPlayed && day == 1;
            }
            else if (pIndex == HINT_4_UPGRADE_2)
            {
                // Refreshes the selected gun first, so that actualGunInfo matches the gun menu
                // before its upgrade costs are read.
                CSingleton<CMainMenuController>.Instance.gunSelectController.gunSelectMenuManager.RefreshActualGun();
                EWeaponId gunId =
                    CSingleton<CMainMenuController>.Instance.gunSelectController.gunSelectMenuManager.actualGunInfo
                        .WeaponID;

                int damageCost =
                    CSingleton<CZombieKiller>.Instance.weaponDataManager.GetDamageWeaponLevelCost(gunId);
                int reloadingCost =
                    CSingleton<CZombieKiller>.Instance.weaponDataManager.GetReloadingWeaponLevelCost(gunId);
                int spreadCost =
                    CSingleton<CZombieKiller>.Instance.weaponDataManager.GetSpreadWeaponLevelCost(gunId);
                int ammoCost =
                    CSingleton<CZombieKiller>.Instance.weaponDataManager.GetAmmoWeaponLevelCost(gunId);

                int coins = playerData.coins;

                // True only on the revolver, when coins cover at least one of its four next
                // upgrade costs. Example: 150 coins against costs of 200, 100, 300 and 250 passes
                // through the reloading cost.
                return
                    gunId == EWeaponId.Revolver &&
                    (coins >= damageCost ||
                     coins >= reloadingCost ||
                     coins >= spreadCost ||
                     coins >= ammoCost);
            }
            else if (pIndex == HINT_5_BUY_2ND_GUN)
            {
                bool hoveringGun = false;

                CMenuBase actualMenu = CSingleton<CMainMenuController>.Instance.menuManager.GetActualMenu();

                // The current menu wins; actualMenuForced is consulted only when there is none.
                if (actualMenu != null)
                {
                    hoveringGun = actualMenu.GetMenuId() == (int) EGameMenuId.MainMenu_GunSelect;
                }
                else if (actualMenuForced == EGameMenuId.MainMenu_GunSelect)
                {
                    hoveringGun = true;
                }

                if (!hoveringGun)
                    return false;
                
                playerData.weapons.TryGetValue(EWeaponId.Pistol,
                    out var pistol);

                if (pistol == null)
                {
                    Debug.LogError("Pistol nenalezena!");
                    pistol = new CPlayerWeaponData {unlocked = true};
                }
                
                // A missing pistol entry counts as unlocked here, which ends the check with false.
                if (pistol.unlocked)
                    return false;

                int coins = playerData.coins;
                
                CConfigPlayerWeaponShooter pistolConfig = (CConfigPlayerWeaponShooter) CSingleton<CZombieKiller>.Instance.weaponDataManager.configPlayerWeaponDic[EWeaponId.Pistol];
                int price = pistolConfig.costFullGun;

                // Coins must reach the full pistol price taken from its shooter config.
                if (coins < price)
                    return false;

                // The gun shown must be the revolver, and after that the day must be at least 11.
                bool hoveringRevolver = CSingleton<CMainMenuController>.Instance.gunSelectController.gunSelectMenuManager
                    .GetActualCWeaponInfo().gun == EWeaponId.Revolver;

                if (!hoveringRevolver)
                    return false;

                bool daySecondGun = day >= DAY_SINCE_SHOW_HINT_5_BUY_2ND_GUN;

                if (!daySecondGun)
                    return false;
                
                return true;
            }
            else if (pIndex == HINT_6_GO_TO_SHOP || pIndex == HINT_7_GET_FREE_GIFT)
            {
                CSingleton<CZombieKiller>.Instance.ShopItemDataManager.configShopItemsDic.TryGetValue(
                    EShopItemID.Grenade,
                    out var grenadeItem);

                if (grenadeItem == null)
                {
                    Debug.LogError("Grenade config is missing!");
                    return false;
                }

                CSingleton<CZombieKiller>.Instance.ShopItemDataManager.configShopItemsDic.TryGetValue(
                    EShopItemID.SniperAmmo,
                    out var sniperAmmoItem);

                if (sniperAmmoItem == null)
                {
                    Debug.LogError("SniperAmmo config is missing!");
                    return false;
                }

                // Hints 6 and 7 need both gift-pack item configs present, with at least one
                // non-zero count; the day must then reach the configured day on which the shop
                // button becomes visible.
                if (((CConfigConsumableShopItem) grenadeItem).numberInGiftPack == 0 &&
                    ((CConfigConsumableShopItem) sniperAmmoItem).numberInGiftPack == 0)
                {
                    Debug.LogError("Grenade and Ammo number in gift pack is 0!");
                    return false;
                }

                return day >= CScriptableSingleton<CConfigGame>.Instance.GetDaySinceShopButtonVisible();
            }
            else if (pIndex == HINT_8_GO_TO_MULTIPLAYER)
            {
                bool online = CSingleton<CZombieKiller>.Instance.photonController.IsOnline;
                int glory = CSingleton<CZombieKiller>.Instance.playerData.glory;
                
                playerData.weapons.TryGetValue(EWeaponId.Pistol,
                    out var playerPistol);

                if (playerPistol == null)
                {
                    Debug.LogError("Pistol nenalezena!");
                    playerPistol = new CPlayerWeaponData {unlocked = true};
                }
                
                // Requires day 20 or later, an online connection, zero glory and an unlocked
                // pistol; a missing pistol entry counts as unlocked.
                return day >= DAY_SINCE_SHOW_HINT_8_GO_TO_MULTIPLAYER && online && glory == 0 && playerPistol.unlocked;
            }
            else if (pIndex == HINT_9_PLAY_MULTIPLAYER_ANIM)
            {
                // Hint 9 is allowed only after hint 8 is stored as complete, which
                // AdditionalHintAction does.
                bool shop = CSingleton<CZombieKiller>.Instance.HintDataManager.GetHintGroupComplete(HINT_8_GO_TO_MULTIPLAYER);
                return shop;
            }


            return true;
        }

        /// <summary>
        /// Goes through the full SetActiveHint checks, so it does nothing while another hint is
        /// active.
        /// </summary>
        private void TryShowHintBuySecondGun()
        {
            SetActiveHint(HINT_5_BUY_2ND_GUN);
        }
    }
}
