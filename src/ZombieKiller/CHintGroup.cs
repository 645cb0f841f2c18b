/*
 * Runs one step-by-step tutorial hint made of several parts, registered in the hint manager's list
 * of groups. Showing a group first decides from saved player progress whether it is already
 * complete. A complete group is skipped, or hands off to the group one position later in the
 * manager's list. Otherwise the group becomes the manager's active hint, activates its first part
 * and locks the listed buttons. Completion is judged by the group's index in that list, so the
 * list order must match the hint group enum.
 */
using SolvoTix;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
    // hint obsahuje více hintů, a povoluje jen určité buttony
    // se změnou hintu se nemusí nutně změnit všechny pasivní buttony, či pouze lze aktivovat některé hinty
    public class CHintGroup : MonoBehaviour
    {
        [SerializeField]
        List<CHintPart> hintParts = new List<CHintPart>(); 

        /// <summary>
        /// Indexes hintParts in GetActivePart, so it must stay below the part count.
        /// </summary>
        public int activePartIndex = 0;

        /// <summary>
        /// Cached result of CheckGroupDone; several cases only ever set it true, so once true it
        /// stays true for those groups.
        /// </summary>
        bool groupDone;

        [TooltipAttribute("Pokud je tato skupina hotova a snažím se ji zobrazit, zobrazí se automaticky následující.")]
        [SerializeField]
        bool autoShowNextGroup;

        [SerializeField]
        List<Button> disableButtons;
        // Use this for initialization
        void Awake()
        {
            // Parts start hidden; ShowHint activates only the first one.
            foreach (CHintPart part in hintParts)
            {
                part.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Position in the hint manager's hintGroups list, or -1 when this group is not in it,
        /// which matches no case in CheckGroupDone.
        /// </summary>
        public int GetGroupIndex()
        {
            return CSingleton<CMainMenuController>.Instance.hintManager.hintGroups.IndexOf(this);
        }

        /// <summary>
        /// Logs an error but still returns -1 when the part belongs to another group.
        /// </summary>
        public int GetIndexOfPart(CHintPart pPart)
        {
            if (!hintParts.Contains(pPart))
                Debug.LogError("This group doesnt containt " + pPart);
            return hintParts.IndexOf(pPart);
        }

        public CHintPart GetActivePart()
        {
            return hintParts[activePartIndex];
        }

        public void ShowHint()
        {
            CheckGroupDone();
            // A finished group never reactivates; with autoShowNextGroup it passes the request to
            // the group one position later in the manager's list.
            if (groupDone)
            {
                if (autoShowNextGroup)
                {
                    ShowNextHint();
                }
                return;
            }
            gameObject.SetActive(true);

            CSingleton<CMainMenuController>.Instance.hintManager.activeHint = this;

            if (hintParts.Count != 0)
                hintParts[0].Activate();

            CSingleton<CMainMenuController>.Instance.hintManager.AdditionalHintAction(GetGroupIndex());

            CSingleton<CMainMenuController>.Instance.hintManager.isAnyHintActive = true;
            DisableButtons();
            CSingleton<CMainMenuController>.Instance.menuManager.CloseCurrentPopup();

            // When this object is not active by this point, the method stops before scheduling a
            // second popup close one second later.
            if (!gameObject.activeSelf)
            {
                Debug.Log(gameObject.name + " inactive.");
                return;
            }
            this.Timer(() => CSingleton<CMainMenuController>.Instance.menuManager.CloseCurrentPopup(), 1f);

        }

        public bool IsGroupDone()
        {
            CheckGroupDone();
            return groupDone;
        }

        void DisableButtons()
        {
            foreach (Button b in disableButtons)
                b.enabled = false;
        }
        void ShowNextHint()
        {
            CSingleton<CMainMenuController>.Instance.hintManager.SetActiveHint(GetGroupIndex() + 1);
        }

        void CheckGroupDone()
        {
            // Fetched up front for every group, so the revolver entry must exist in the player's
            // weapons even for groups that do not use it.
            CPlayerWeaponData revolverInfo = CSingleton<CZombieKiller>.Instance.GetPlayerData().weapons[EWeaponId.Revolver];

            switch (GetGroupIndex())
            {
                // Any other index, including -1, leaves groupDone as it was.
                default:
                    break;
                case (int)EHintGroupIndex._01_MENU_INTRO:
                    {
                        if (CSingleton<CZombieKiller>.Instance.GetPlayerData().weapons[EWeaponId.Revolver].unlocked)
                            groupDone = true;
                        break;
                    }
                case (int)EHintGroupIndex._02_GUN_INFO:
                    {
                        if (CSingleton<CZombieKiller>.Instance.GetPlayerData().weapons[EWeaponId.Revolver].unlocked)
                            groupDone = true;
                        break;
                    }
                case (int)EHintGroupIndex._03_MENUSHOOT:
                    {
                        // Done once any single revolver stat is upgraded past level 1, e.g. damage
                        // level 2 with all others at 1.
                        if (revolverInfo.unlocked)
                        {
                            if (revolverInfo.levelAmmo > 1 || revolverInfo.levelDamage > 1 || revolverInfo.levelReloading > 1 || revolverInfo.levelSpread > 1)
                            {
                                groupDone = true;
                            }
                        }
                        break;
                    }
                case (int)EHintGroupIndex._04_HINT_PLAY_TIP:
                    {
                        groupDone = CSingleton<CZombieKiller>.Instance.hasPlayed;
                        break;
                    }
                case (int)EHintGroupIndex._05_GUNUPGRADE:
                    {
                        // && binds tighter than ||. The group is done when the unlocked revolver's
                        // four levels sum above 6, or when this group's saved completion flag is
                        // set. Four stats at level 1 sum to 4, so three upgrades such as 2,2,2,1
                        // give 7.
                        if (revolverInfo.unlocked && revolverInfo.levelAmmo + revolverInfo.levelDamage + revolverInfo.levelReloading + revolverInfo.levelSpread > 6 ||
                            CSingleton<CZombieKiller>.Instance.HintDataManager.GetHintGroupComplete((int)EHintGroupIndex._05_GUNUPGRADE))
                        {
                            groupDone = true;
                        }
                        break;
                    }
                case (int)EHintGroupIndex._06_SHOP_TIP:
                    {
                        CPlayerWeaponData pistolInfo;
                        CSingleton<CZombieKiller>.Instance.GetPlayerData().weapons.TryGetValue(EWeaponId.Pistol, out pistolInfo);
                        // Unlike the sticky cases, this assigns groupDone straight from the
                        // pistol's unlocked flag, so it can turn false again.
                        groupDone = pistolInfo.unlocked;

                        break;
                    }
                // Both groups share one condition, so completing either marks both as done.
                case (int)EHintGroupIndex._07_MONEY_BUTTON:
                case (int)EHintGroupIndex._08_SHOP:
                    {
                        groupDone = CSingleton<CZombieKiller>.Instance.HintDataManager.GetHintGroupComplete((int)EHintGroupIndex._07_MONEY_BUTTON) || CSingleton<CZombieKiller>.Instance.HintDataManager.GetHintGroupComplete((int)EHintGroupIndex._08_SHOP);
                        break;
                    }
                case (int)EHintGroupIndex._09_BABIL_MACHINE:
                {
                    groupDone = CSingleton<CZombieKiller>.Instance.HintDataManager.GetHintGroupComplete((int)EHintGroupIndex._09_BABIL_MACHINE);
                    break;
                }
                case (int)EHintGroupIndex._10_BABIL:
                {
                    groupDone = CSingleton<CZombieKiller>.Instance.HintDataManager.GetHintGroupComplete((int)EHintGroupIndex._10_BABIL);
                    break;
                }
            }
        }
    }
}
