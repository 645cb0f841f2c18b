/*
 * Keeps a registry of full-screen menus and pop-ups keyed by id, and drives their opening and
 * closing as two separate pipelines. Menu requests go through Push, which asks the menu for
 * consent and stacks the action. ProcessQueuedActions then runs one action at a time. OnMenuOpen
 * or OnMenuClose clears the running action and pumps the stack again. Pop-ups wait in a
 * priority-sorted list, and only one is shown until OnPopupClose frees the slot. Init must run
 * first, since it fills both registries; four events and an analytics callback report transitions
 * to listeners.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace SolvoTix
{
    /// <summary>
    /// The menu queue advances only when OnMenuOpen, OnMenuClose or OnPopupClose is called, or
    /// straight away for actions flagged ExecuteImmediately.
    /// </summary>
    public abstract class CMenuManager : CExtendedMonoBehaviour
    {
        /// <summary>
        /// Dictionary.Add throws on a repeated key, so two menus reporting the same id make AddMenu
        /// fail.
        /// </summary>
        protected Dictionary<int, CMenuBase> menusDb = new Dictionary<int, CMenuBase>(new IntDictionaryComparer());
        /// <summary>
        /// CloseMenu also looks here when an id is not in menusDb.
        /// </summary>
        private Dictionary<int, CMenuPopup> popupsDb = new Dictionary<int, CMenuPopup>(new IntDictionaryComparer());


        /// <summary>
        /// Kept in opening order; the last entry is what GetActualMenu and CloseCurrentMenu treat
        /// as the current menu.
        /// </summary>
        protected List<CMenuBase> openedMenus = new List<CMenuBase>();
        /// <summary>
        /// As a stack, the most recently pushed action is examined first, so a later request
        /// overtakes earlier pending ones.
        /// </summary>
        private Stack<SMenuAction> queuedActions = new Stack<SMenuAction>();
        /// <summary>
        /// Re-sorted by priority every time a pop-up is picked from it.
        /// </summary>
        private List<CMenuPopup> queuedPopups = new List<CMenuPopup>();

        [SerializeField]
        [Tooltip("Pole všech menu, které se mají načíst - Záleží na pořadí - pokud je nejake menu defaultně zapnuté, tak jeho order bude zavysli na orderu v tomhle poli.")]
        private CMenuBase[] menus;

        [SerializeField]
        [Tooltip("Pole všech menu, které se mají načíst z prefabu.")]
        private CMenuBase[] menusPrefabs;
        [SerializeField]
        [Tooltip("Pole všech popup menu, která jsou ve scéně.")]
        private CMenuPopup[] popups;

        [SerializeField]
        [Tooltip("Pole všech popup menu, které se mají načíst z prefabu.")]
        private CMenuPopup[] popupPrefabs;

        /// <summary>
        /// When left empty, Init falls back to the manager's own transform.
        /// </summary>
        [SerializeField]
        [Tooltip("Transform pod který se instancujou meníčka")]
        private Transform holderTransform;

        /// <summary>
        /// ExecuteImmediately makes ExecuteAction call OnMenuOpen or OnMenuClose itself, instead of
        /// waiting for a later call.
        /// </summary>
        public struct SMenuAction
        {
            public bool DoOpen;
            public bool PlayAnim;
            public CMenuBase Menu;
            public bool ExecuteImmediately;

            public SMenuAction(bool pDoOpen, bool pPlayAnim, CMenuBase pMenu, bool pExecuteImmediately)
            {
                DoOpen = pDoOpen;
                PlayAnim = pPlayAnim;
                Menu = pMenu;
                ExecuteImmediately = pExecuteImmediately;
            }
        }

        /// <summary>
        /// While this holds a value, ProcessQueuedActions starts nothing new; null means the menu
        /// pipeline is idle.
        /// </summary>
        protected SMenuAction? currentProcessingMenu = null;
        /// <summary>
        /// Only one pop-up is shown at a time; the others wait in queuedPopups.
        /// </summary>
        private CMenuPopup currentProcessingPopup = null;

        protected bool isInited = false;

        /// <summary>
        /// Set when OnFirstMenuOpend fires and cleared when OnAllMenusClosed fires, so the
        /// first-open event is raised once per stretch of open menus.
        /// </summary>
        protected bool isPaused = false;

        public abstract int GetBaseMenuId();

        private Transform menuParent;

        //solo events
        public event Action OnAllMenusClosed;
        public event Action OnFirstMenuOpend;
        public event Action OnAllPopupsClosed;
        public event Action OnFirstPopupsOpen;

        private Action<string> screenGoogleAnalyticsMenuAction;//kvuli analitickam odhaluje actual menu

        public bool IsActive
        {
            get
            {
                // Includes the running action, so a menu still mid-transition already counts as
                // active.
                return openedMenus.Count > 0 || currentProcessingMenu != null;
            }
        }

        public bool IsPopupsActive
        {
            get
            {
                return queuedPopups.Count > 0 || currentProcessingPopup != null;
            }
        }

        public virtual void Init()
        {
            // Repeated calls return at once, so the menus are not registered or instantiated
            // twice.
            if (isInited) { return; }
            isInited = true;

            // Must be set before the loops below, because AddMenu and AddPopup parent prefab
            // clones under it.
            menuParent = holderTransform ? holderTransform : trans;

            // vlozeni prefabovanych menu
            for (int i = 0; i < menusPrefabs.Length; i++)
            {
                // Prefab menus are registered first, then scene menus, then both kinds of pop-ups;
                // empty slots are logged and skipped.
                if (menusPrefabs[i] == null)
                {
                    CDebug.LogError(string.Format("Polozka {0} v prefabs menumanageru není vyplněná !", i));
                    continue;
                }
                AddMenu(menusPrefabs[i], true);
            }

            // vlozeni sceneovych menu menu
            for (int i = 0; i < menus.Length; i++)
            {
                if (menus[i] == null)
                {
                    CDebug.LogError(string.Format("Polozka {0} v menumanageru není vyplněná !", i));
                    continue;
                }

                AddMenu(menus[i], false);
            }

            // vlozeni popup menu  prefabů
            for (int i = 0; i < popupPrefabs.Length; i++)
            {
                if (popupPrefabs[i] == null)
                {
                    CDebug.LogError(string.Format("Polozka {0} v popups menumanageru není vyplněná !", i));
                    continue;
                }

                AddPopup(popupPrefabs[i], true);
            }

            // vlozeni popup menu scene
            for (int i = 0; i < popups.Length; i++)
            {
                if (popups[i] == null)
                {
                    CDebug.LogError(string.Format("Polozka popups {0} v menumanageru není vyplněná !", i));
                    continue;
                }

                AddPopup(popups[i], false);
            }

            // Shows the highest-priority queued pop-up, or raises OnAllPopupsClosed when none is
            // waiting.
            ProcessQueuedPopups(true);
        }

        public void AddMenu(CMenuBase pMenu, bool pDoInstantiate)
        {
            CMenuBase menu;


            if (pDoInstantiate)
            {
                // The clone is parented without keeping world position, so the prefab's
                // anchoredPosition is copied onto it next.
                menu = Instantiate(pMenu, menuParent, false);
                menu.GetComponent<RectTransform>().anchoredPosition = pMenu.GetComponent<RectTransform>().anchoredPosition;
            }
            else
            {
                menu = pMenu;
            }

            menusDb.Add(menu.GetMenuId(), menu);

            // A true result puts the menu straight into openedMenus, bypassing the action stack
            // and its events.
            if (menu.Init(this))
            {
                openedMenus.Add(menu);
            }
        }

        public void AddPopup(CMenuPopup pPopup, bool pDoInstantiate)
        {
            CMenuPopup popup;

            if (pDoInstantiate)
            {
                popup = Instantiate(pPopup, menuParent, false);
                popup.GetComponent<RectTransform>().anchoredPosition = popup.GetComponent<RectTransform>().anchoredPosition;
            }
            else
            {
                popup = pPopup;
            }

            popupsDb.Add(popup.GetMenuId(), popup);

            // The result of popup.Init is not used; pop-ups are never added to openedMenus here.
            popup.Init(this);
        }

        public virtual CMenuBase OpenMenu(int pId, bool pCloseCurrent = true, bool pPlayAnim = true, bool pExecuteImmediately = false)
        {
            CMenuBase menu = GetMenu(pId);
            // An id that is not registered (GetMenu has logged it) opens nothing and closes nothing.
            if (menu == null) { return null; }

            if (pCloseCurrent)
            {
                // CloseCurrentMenu runs first. For example, if menu A is open and B is requested,
                // A's close starts at once. B's open waits on the stack until OnMenuClose for A
                // pumps it.
                CloseCurrentMenu();
            }

            // Even a refused menu is returned, so a non-null result does not mean it will open.
            if (!CanOpenMenu(menu)) { return menu; }

            Push(new SMenuAction(true, pPlayAnim, menu, pExecuteImmediately));

            // Reported at request time, even if Push was vetoed or the open is still waiting on
            // the stack.
            SetScreenGoogleAnalytics(menu.GetMenuString());

            return menu;
        }

        public bool IsMenuActive(int pId)
        {
            CMenuBase menu = GetMenu(pId);

            return menu != null && menu.IsActive;
        }

        public CMenuBase CloseMenu(int pId, bool pPlayAnim = true, bool pExecuteImmediately = false)
        {
            CMenuBase menu = null;
            // Falls back to the pop-up registry, so a pop-up can also be closed through the menu
            // action stack.
            if (!menusDb.TryGetValue(pId, out menu))
            {
                CMenuPopup __popup;
                if (!popupsDb.TryGetValue(pId, out __popup))
                {
                    Debug.LogError(string.Format("Menu s id {0} nebylo nalezeno v databázi", pId));
                    return null;
                }
                else
                {
                    menu = __popup;
                }
            }

            if (!CanCloseMenu(menu)) { return menu; }

            Push(new SMenuAction(false, pPlayAnim, menu, pExecuteImmediately));

            return menu;
        }

        public void CloseAll(bool pPlayAnim = true, bool pExecuteImmediately = false)
        {
            // Pending opens are discarded too, so nothing queued earlier reopens after the close.
            queuedActions.Clear();

            // A copy is iterated because an immediate close runs OnMenuClose, which removes
            // entries from openedMenus during the loop.
            List<CMenuBase> __menus = new List<CMenuBase>(openedMenus);

            for (int i = 0; i < __menus.Count; i++)
            {
                if (__menus[i].MenuState == CMenuBase.EMenuState.Closing) { continue; }

                // With openedMenus [A, B, C] and nothing running, A's close starts at once. C and
                // B stay stacked, and since the top is taken first, C closes before B.
                Push(new SMenuAction(false, pPlayAnim, __menus[i], pExecuteImmediately));
            }
        }

        public virtual void OnMenuClose(CMenuBase pMenu, bool pOpeningInterupted)
        {
            openedMenus.Remove(pMenu);
            // Clearing the running action frees the slot. ProcessQueuedActions then starts the
            // next action, or raises OnAllMenusClosed once nothing remains.
            currentProcessingMenu = default(SMenuAction?);

            ProcessQueuedActions();
        }

        /// <summary>
        /// Does nothing here; the pop-up slot stays taken until OnPopupClose.
        /// </summary>
        public virtual void OnPopupOpen(CMenuBase pMenu)
        {

        }

        public virtual void OnPopupClose(CMenuBase pMenu)
        {
            // Frees the single pop-up slot so the next queued pop-up can be shown.
            currentProcessingPopup = null;
            ProcessQueuedPopups();
        }

        public virtual void OnMenuOpen(CMenuBase pMenu)
        {
            openedMenus.Add(pMenu);
            currentProcessingMenu = default(SMenuAction?);

            ProcessQueuedActions();
        }

        public virtual void CloseCurrentMenu()
        {
            // A shown pop-up that allows it takes precedence and is closed directly, outside the
            // action stack; no menu is closed in that case.
            if (currentProcessingPopup != null && currentProcessingPopup.AllowCloseCurrentMenu)
            {
                CloseCurrentPopup();
                return;
            }

            // A running action's menu is targeted even when that action is an open; CloseMenu
            // queues the close only if CanCloseMenu allows it.
            if (currentProcessingMenu != null && currentProcessingMenu.Value.Menu.AllowCloseCurrentMenu)
            {
                CMenuBase menu = currentProcessingMenu.Value.Menu;
                CloseMenu(menu.GetMenuId(), true, false);
            }
            else if (openedMenus.Count > 0)
            {
                // The last entry is the most recently opened menu.
                CMenuBase menu = openedMenus[openedMenus.Count - 1];
                if (menu.AllowCloseCurrentMenu)
                {
                    CloseMenu(menu.GetMenuId(), true, false);
                }
            }
        }

        public virtual void CloseCurrentPopup()
        {
            if (currentProcessingPopup != null)
            {
                // The slot is freed before the close, so a close that ends at once and shows the next
                // queued pop-up (OnPopupClose) does not lose it.
                CMenuPopup popup = currentProcessingPopup;
                currentProcessingPopup = null;
                popup.OnBeforeDeactivate();
                popup.DisableMenu(true, true);
            }
        }

        public CMenuPopup OpenPopup(int pPopupId, bool pRepeatPopup = false, bool pPlayAnim = true)
        {
            CMenuPopup popup = null;

            if (!popupsDb.TryGetValue(pPopupId, out popup))
            {
                Debug.LogError(string.Format("Popup s id {0} nebyl nalezen v databázi", pPopupId));
                return null;
            }

            // Without pRepeatPopup, a pop-up already waiting or showing is not queued twice and
            // null is returned.
            if (!pRepeatPopup)
            {
                if (queuedPopups.Contains(popup) || currentProcessingPopup == popup) { return null; }
            }

            queuedPopups.Add(popup);

            // Shown at once if the slot is free; otherwise it waits for OnPopupClose.
            ProcessQueuedPopups(pPlayAnim);

            // Reported even when the pop-up only joined the queue.
            SetScreenGoogleAnalytics(popup.GetMenuString());

            return popup;
        }

        public void SetMenuCallbacks(int pId, Action pOnMenuOpen = null, Action pOnBeforeMenuOpen = null,
                                     Action pOnMenuClose = null, Action pOnBeforeMenuClose = null)
        {
            CMenuBase menu = GetMenu(pId);
            if (menu != null)
            {
                menu.SetCallbacks(pOnMenuOpen, pOnBeforeMenuOpen, pOnMenuClose, pOnBeforeMenuClose);
            }
        }

        public void SetPopupCallbacks(int pId = -1, Action pOnMenuOpen = null, Action pOnBeforeMenuOpen = null,
                                     Action pOnMenuClose = null, Action pOnBeforeMenuClose = null)
        {
            CMenuPopup popup = GetPopup(pId);
            if (popup != null)
            {
                popup.SetCallbacks(pOnMenuOpen, pOnBeforeMenuOpen, pOnMenuClose, pOnBeforeMenuClose);
            }
        }

        public void SetGoogleAnalytics(Action<string> pAction)
        {
            screenGoogleAnalyticsMenuAction = pAction;
        }

        public CMenuBase GetActualMenu()
        {
            // Only finished opens are counted; a menu still opening is not returned.
            if (openedMenus.Count < 1) { return null; }

            return openedMenus[openedMenus.Count - 1];
        }

        public CMenuBase GetActualPopUp()
        {
            if (currentProcessingPopup == null)
            {
                return null;
            }

            return currentProcessingPopup;
        }

        protected CMenuBase GetMenu(int pId)
        {
            CMenuBase menu = null;
            // An unknown id is logged and null is returned. The second message points to a missing
            // Init when the registry is empty.
            if (!menusDb.TryGetValue(pId, out menu))
            {
                Debug.LogError(string.Format("Menu s id {0} nebylo nalezeno v databázi", pId));

                if (menusDb.Count == 0)
                {
                    Debug.LogError(string.Format("Zaroven menuDB je prazdne. Bud na menumamangeru nejsou zadne reference na menu a nebo jsi zapomnel provolat Init() u menumanageru."));
                }
            }

            return menu;
        }

        private CMenuPopup GetPopup(int pId)
        {
            CMenuPopup popup = null;
            if (!popupsDb.TryGetValue(pId, out popup))
            {
                Debug.LogError(string.Format("Popup s id {0} nebyl nalezeno v databázi", pId));

                if (popupsDb.Count == 0)
                {
                    Debug.LogError(string.Format("Zaroven popupDb je prazdne. Bud na menumamangeru nejsou zadne reference na menu a nebo jsi zapomnel provolat Init() u menumanageru."));
                }
            }

            return popup;
        }

        private bool CanCloseMenu(CMenuBase pMenu)
        {
            // Only an opening or opened menu can be closed, so a close aimed at a closing or
            // closed menu is dropped.
            return pMenu.CanClose && (pMenu.MenuState == CMenuBase.EMenuState.Opening || pMenu.MenuState == CMenuBase.EMenuState.Opened);
        }

        private bool CanOpenMenu(CMenuBase pMenu)
        {
            // Closing is accepted, so an open can be queued behind a close that is still running.
            return pMenu.CanOpen && (pMenu.MenuState == CMenuBase.EMenuState.Closing || pMenu.MenuState == CMenuBase.EMenuState.Closed);
        }

        private void SetScreenGoogleAnalytics(string pMenu)
        {
            if (screenGoogleAnalyticsMenuAction != null)
            {
                screenGoogleAnalyticsMenuAction(pMenu);
            }
        }

        private void Push(SMenuAction pMenu)
        {
            // The menu's before-hook acts as a veto: on false nothing is stacked, but the queue is
            // still pumped.
            bool __result = pMenu.DoOpen ? pMenu.Menu.OnBeforeActivate() : pMenu.Menu.OnBeforeDeactivate();

            if (__result)
            {
                queuedActions.Push(pMenu);
            }

            ProcessQueuedActions();
        }

        private void ProcessQueuedActions()
        {
            // Stale actions are popped from the top. For example, an open for a menu that has
            // meanwhile become Opened is discarded. The loop stops at the first action that can
            // still run.
            while (queuedActions.Count > 0)
            {
                SMenuAction action = queuedActions.Peek();
                if (action.DoOpen)
                {
                    if (CanOpenMenu(action.Menu)) { break; }
                    queuedActions.Pop(); //nejde ho otevrit animuje se jeho close pryc nebo uz je otevrenej
                    continue;
                }

                if (CanCloseMenu(action.Menu)) { break; }
                queuedActions.Pop(); // nejde ho zavrit, animuje se open nebo je uz zavrenej
            }

            // A new action starts only when the slot is idle.
            if (queuedActions.Count > 0 && currentProcessingMenu == null)
            {
                currentProcessingMenu = queuedActions.Pop();

                // Fires only when the started action emptied the stack and the event has not fired
                // since the last OnAllMenusClosed.
                if (queuedActions.Count == 0 && OnFirstMenuOpend != null && !isPaused)
                {
                    OnFirstMenuOpend();
                    isPaused = true;
                }

                ExecuteAction(currentProcessingMenu.Value);
            }
            else if (queuedActions.Count == 0 && currentProcessingMenu == null && openedMenus.Count == 0 && OnAllMenusClosed != null)
            {
                isPaused = false;

                OnAllMenusClosed();
            }
        }

        private void ProcessQueuedPopups(bool pPlayAnim = true)
        {
            // Unity's object truth test is used, so a destroyed pop-up counts as no pop-up being
            // shown.
            if (queuedPopups.Count > 0 && !currentProcessingPopup)
            {
                // Fires whenever exactly one pop-up is waiting as the slot frees, including after
                // an earlier pop-up closes.
                if (queuedPopups.Count == 1 && OnFirstPopupsOpen != null)
                {
                    OnFirstPopupsOpen();
                }

                // List.Sort is not stable, so pop-ups of equal priority have no guaranteed order.
                queuedPopups.Sort(new PriorityComparer());

                currentProcessingPopup = queuedPopups[0];
                currentProcessingPopup.OnBeforeActivate();
                currentProcessingPopup.EnableMenu(pPlayAnim, true);
                queuedPopups.RemoveAt(0);
            }
            else if (queuedPopups.Count == 0 && OnAllPopupsClosed != null)
            {
                OnAllPopupsClosed();
            }
        }

        private void ExecuteAction(SMenuAction pMenuAction)
        {
            if (pMenuAction.DoOpen)
            {
                // The second argument is the inverse of ExecuteImmediately.
                pMenuAction.Menu.EnableMenu(pMenuAction.PlayAnim, !pMenuAction.ExecuteImmediately);
            }
            else
            {
                pMenuAction.Menu.DisableMenu(pMenuAction.PlayAnim, !pMenuAction.ExecuteImmediately);
            }

            // Calling the completion handler here pumps the stack again. A chain of immediate
            // actions therefore runs to the end inside this one call.
            if (pMenuAction.ExecuteImmediately)
            {
                if (pMenuAction.DoOpen)
                {
                    OnMenuOpen(pMenuAction.Menu);
                }
                else
                {
                    OnMenuClose(pMenuAction.Menu, false);
                }
            }
        }

        /// <summary>
        /// Higher Priority sorts first. For priorities 5 and 2, Compare(5, 2) returns -1, so 5
        /// comes first and is shown first.
        /// </summary>
        public class PriorityComparer : IComparer<CMenuPopup>
        {
            public int Compare(CMenuPopup pX, CMenuPopup pY)
            {
                if (pX.Priority > pY.Priority)
                {
                    return -1;
                }

                if (pX.Priority == pY.Priority)
                {
                    return 0;
                }

                return 1;
            }
        }
    }
}
