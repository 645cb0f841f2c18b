/*
 * Shows and hides a UI menu through four states, and can drive an Animator whose controller is
 * replaced by the inspector's override controller. The manager calls Init first. Init stores the
 * manager reference that OnEscape, OnOpen, OnClose and CloseThisMenu rely on. EnableMenu and
 * DisableMenu raise their before-events, set Opening or Closing, and start an Open or Close
 * coroutine held in currentCoroutine, so only one transition runs at a time. That coroutine waits
 * for the animation, sets the final state and reports to the manager, while SetMenuActive does the
 * actual show or hide and raises OnMenuOpen or OnMenuClose.
 */
using System;
using System.Collections;
using UnityEngine;

namespace SolvoTix
{
    public abstract class CMenuBase : CExtendedMonoBehaviour
    {
        /// <summary>
        /// Opened is 0, so until Init or EnableMenu assigns MenuState a menu reads as Opened and
        /// IsActive is true.
        /// </summary>
        public enum EMenuState
        {
            Opened = 0,
            Closed,
            Opening,
            Closing
        }

        /// <summary>
        ///     Zda se má při vypínání provolat SetActive nebo deaktivovat canvas
        /// </summary>
        [SerializeField] [Tooltip("Zda se má při vypínání provolat SetActive nebo deaktivovat canvas")]
        private bool useSetActive = true;

        /// <summary>
        ///     Zda-li se ma menu nastavit jako posledni v canvasu.
        /// </summary>
        [SerializeField] [Tooltip("Zda-li se ma menu nastavit jako posledni v canvasu.")]
        private bool setLastSibling = true;

        /// <summary>
        ///     Zda se dá menu zavřít přes CloseCurrentMenu
        /// </summary>
        [SerializeField] [Tooltip("Zda je menu možné vypnout pomocí CloseCurrentMenu")]
        private bool allowCloseCurrentMenu = true;

        /// <summary>
        ///     Zda je defaultně zapnuté =D
        /// </summary>
        [SerializeField] [Tooltip("Zda je menu defaultně zapnuté")]
        private bool enabledByDefault;

        /// <summary>
        ///     Pokud toto bude zatrzenté a požít se na něm OnEscape poplete se i do parentů dokud někdo menu se isEscapable
        ///     nenajde
        /// </summary>
        public bool isEscapable;

        /// <summary>
        ///     Nepovinné. Animace.
        /// </summary>
        [SerializeField] [Tooltip("Nepovinné. Animace.")]
        private AnimatorOverrideController overrideController;

        /// <summary>
        /// Assigned only in Init; until then every path that reports to the manager throws a
        /// NullReferenceException.
        /// </summary>
        protected CMenuManager manager;
        /// <summary>
        /// Set only when an override controller is assigned; when it is null, Open and Close skip
        /// the animator entirely.
        /// </summary>
        private   Animator    animatorComponent;


        /// <summary>
        /// The running Open or Close iterator, or null when no transition is running; each
        /// transition clears it near its end, before reporting to the manager.
        /// </summary>
        protected IEnumerator currentCoroutine;
        /// <summary>
        /// Layer-0 state names the override controller must provide; reaching the Empty state also
        /// ends the wait in TryPlayMechanimAnim.
        /// </summary>
        private readonly int openStateHash  = Animator.StringToHash("Open");
        private readonly int closeStateHash = Animator.StringToHash("Close");
        private readonly int emptyStateHash = Animator.StringToHash("Empty");

        protected CMenuBase()
        {
        }

        public EMenuState MenuState { get; protected set; }


        public bool AllowCloseCurrentMenu => allowCloseCurrentMenu;

        /// <summary>
        ///     Vrací, zda se dá menu zavřít tlačítkem ESC
        /// </summary>
        public virtual bool CanClose => true;

        /// <summary>
        ///     Vrací, zda se dá menu otevřít
        /// </summary>
        public virtual bool CanOpen => true;

        /// <summary>
        ///     Unikátní ID menu, index v tabulce
        /// </summary>
        /// <returns>Index menu</returns>
        public abstract int    GetMenuId();
        public abstract string GetMenuString();

        /// <summary>
        ///     Callback kdy je menu otevřeno
        /// </summary>
        public event Action OnMenuOpen;

        /// <summary>
        ///     Callback menu otevřeno a AnimOpen doběhnul
        /// </summary>
        public event Action OnMenuOpened;

        /// <summary>
        ///     Callback před otevřením menu
        /// </summary>
        public event Action OnBeforeMenuOpen;

        /// <summary>
        ///     Callback před zavřením menu
        /// </summary>
        public event Action OnBeforeMenuClose;

        /// <summary>
        ///     Callback kdy je menu zavřeno
        /// </summary>
        public event Action OnMenuClose;

        /// <summary>
        ///     Zda je menu aktivní, popřípadě se otevírá. Ne pokud je zavřené, nebo se zavírá.
        /// </summary>
        public bool IsActive => MenuState == EMenuState.Opened || MenuState == EMenuState.Opening;

        /// <summary>
        ///     Inicializace menu
        /// </summary>
        /// <param name="pManager">Menu manager</param>
        public virtual CMenuBase Init(CMenuManager pManager)
        {
            // The animator is added if missing and uses unscaled time, so transitions still play
            // when Time.timeScale is 0; it starts disabled until TryPlayMechanimAnim enables it.
            if (overrideController)
            {
                animatorComponent = GetComponent<Animator>();
                if (!animatorComponent)
                {
                    animatorComponent = gameObject.AddComponent<Animator>();
                }

                animatorComponent.runtimeAnimatorController = overrideController;
                animatorComponent.updateMode                = AnimatorUpdateMode.UnscaledTime;
                animatorComponent.enabled                   = false;
            }

            manager = pManager;

            // Menus not enabled by default are hidden with pSendEvents false, so OnMenuClose is
            // not raised, and Init returns null; a default-enabled menu keeps its visibility and
            // state (Opened unless changed) and returns itself.
            if (!enabledByDefault)
            {
                MenuState = EMenuState.Closed;
                SetMenuActive(false, false);

                return null;
            }

            return this;
        }


        /// <summary>
        ///     Metoda, kterou je třeba volat buď v konkrétním menu, nebo dole v metodě CloseCurrentMenu
        /// </summary>
        public virtual void OnEscape()
        {
            // Closes whatever the manager treats as the current menu, which need not be this one.
            manager.CloseCurrentMenu();
        }


        /// <summary>
        ///     Nastaví callbacky pro popup
        /// </summary>
        /// <param name="pOnBeforeMenuClose">Před zavřením</param>
        /// <param name="pOnBeforeMenuOpen">Před otevřením</param>
        /// <param name="pOnMenuOpen">Po otevření</param>
        /// <param name="pOnMenuClose">Po zavření.</param>
        public virtual void SetCallbacks(Action pOnMenuOpen = null, Action pOnBeforeMenuOpen = null,
                                         Action pOnMenuClose = null, Action pOnBeforeMenuClose = null)
        {
            // Handlers are added, not replaced, so calling this twice with the same delegate makes
            // it run twice per event; null arguments add nothing.
            OnBeforeMenuClose += pOnBeforeMenuClose;
            OnMenuOpen        += pOnMenuOpen;
            OnBeforeMenuOpen  += pOnBeforeMenuOpen;
            OnMenuClose       += pOnMenuClose;
        }

        public virtual void ResetCallbacks()
        {
            // Clears only the four events that SetCallbacks fills; OnMenuOpened keeps its
            // handlers.
            OnBeforeMenuClose = null;
            OnMenuOpen        = null;
            OnBeforeMenuOpen  = null;
            OnMenuClose       = null;
        }

        private void SetCanvasActive(bool pState)
        {
            canvas.enabled = pState;
        }

        /// <summary>
        ///     Zapne menu
        /// </summary>
        /// <param name="pPlayAnim">Hraje se animace?</param>
        /// <param name="pRunCompleteCallback"></param>
        public void EnableMenu(bool pPlayAnim = true, bool pRunCompleteCallback = true)
        {
            // The order matters: before-open handlers run first, then the state becomes Opening
            // and the menu moves to the end of its parent so Unity UI draws it above its siblings.
            // It is shown before StartCoroutine because a coroutine cannot start on an inactive
            // GameObject.
            if (OnBeforeMenuOpen != null)
            {
                OnBeforeMenuOpen();
            }

            MenuState = EMenuState.Opening;

            if (setLastSibling)
            {
                trans.SetAsLastSibling();
            }

            SetMenuActive(true);

            // A stopped Close never reaches its SetMenuActive(false) or its manager report, so
            // reopening mid-close continues from the current pose without a close notification.
            if (currentCoroutine != null)
            {
                StopCoroutine(currentCoroutine);
            }

            currentCoroutine = Open(pPlayAnim, pRunCompleteCallback);

            StartCoroutine(currentCoroutine);
        }


        /// <summary>
        ///     Vypne menu
        /// </summary>
        /// <param name="pPlayAnim">Hraje se animace</param>
        /// <param name="pRunCompleteCallback"></param>
        public void DisableMenu(bool pPlayAnim = true, bool pRunCompleteCallback = true)
        {
            OnBeforeClose();

            MenuState = EMenuState.Closing;

            // True whenever any transition was still running, including an Open cut short by this
            // close, and passed on to manager.OnMenuClose; for example, closing during the open
            // animation reports an interrupted close.
            var isInterrupted = currentCoroutine != null;
            if (isInterrupted)
            {
                StopCoroutine(currentCoroutine);
            }

            currentCoroutine = Close(isInterrupted, pPlayAnim, pRunCompleteCallback);

            StartCoroutine(currentCoroutine);
        }

        public virtual IEnumerator Open(bool pPlayAnim, bool pRunCompleteCallback)
        {
            // With animation the coroutine waits for the Open state to finish; without it, Play at
            // normalized time 1 puts the animator at the end of Open so its pose matches an opened
            // menu.
            if (pPlayAnim)
            {
                yield return TryPlayMechanimAnim(true);
            }
            else if (animatorComponent)
            {
                animatorComponent.Play(openStateHash, 0, 1);
            }

            // Cleared before OnOpen so that a handler which immediately calls DisableMenu does not
            // stop this finished coroutine and is not reported as interrupted.
            currentCoroutine = null;
            MenuState        = EMenuState.Opened;

            OnOpen(pRunCompleteCallback);
        }

        /// <summary>
        ///     Zavře menu
        /// </summary>
        /// <param name="pCloseInterupted"></param>
        /// <param name="pPlayAnim"></param>
        /// <param name="pRunCompleteCallback"></param>
        public virtual IEnumerator Close(bool pCloseInterupted, bool pPlayAnim, bool pRunCompleteCallback)
        {
            if (pPlayAnim)
            {
                yield return TryPlayMechanimAnim(false);
            }
            else if (animatorComponent)
            {
                animatorComponent.Play(closeStateHash, 0, 1);
            }

            // Hiding happens only after the animation, raising OnMenuClose, and before the state
            // turns Closed and the manager is told.
            SetMenuActive(false);

            currentCoroutine = null;
            MenuState        = EMenuState.Closed;

            OnClose(pCloseInterupted, pRunCompleteCallback);
        }

        protected virtual void OnBeforeClose()
        {
            if (OnBeforeMenuClose != null)
            {
                OnBeforeMenuClose();
            }
        }

        /// <summary>
        /// With pRunCompleteCallback false the manager hears nothing, though OnMenuClose was
        /// already raised by SetMenuActive.
        /// </summary>
        protected virtual void OnClose(bool pCloseInterupted, bool pRunCompleteCallback)
        {
            if (pRunCompleteCallback)
            {
                manager.OnMenuClose(this, pCloseInterupted);
            }
        }

        protected virtual void OnOpen(bool pRunCompleteCallback)
        {
            if (pRunCompleteCallback)
            {
                manager.OnMenuOpen(this);
            }

            // Raised whatever pRunCompleteCallback is, after the manager has been told.
            if (OnMenuOpened != null)
            {
                OnMenuOpened();
            }
        }

        /// <summary>
        ///     Aktivuje/Deaktivuje canvas
        /// </summary>
        /// <param name="pState">Nový stav</param>
        /// <param name="pSendEvents">Zda se mají provolat callbacky otevření/zavření</param>
        protected void SetMenuActive(bool pState, bool pSendEvents = true)
        {
            // Events fire before the visibility change, so open handlers may run while the object
            // is still inactive, and close handlers run while it is still visible.
            if (pSendEvents)
            {
                if (pState)
                {
                    if (OnMenuOpen != null)
                    {
                        OnMenuOpen();
                    }
                }
                else
                {
                    if (OnMenuClose != null)
                    {
                        OnMenuClose();
                    }
                }
            }


            // With useSetActive false only the canvas is switched, so the GameObject stays active
            // and its scripts and coroutines keep running while hidden.
            if (useSetActive)
            {
                gObject.SetActive(pState);
            }
            else
            {
                SetCanvasActive(pState);
            }
        }

        /// <summary>
        ///     Pokud je tohle vraceno false, nepovolit aktivaci
        /// </summary>
        /// <returns></returns>
        public virtual bool OnBeforeActivate()
        {
            return true;
        }

        /// <summary>
        ///     Pokud je tohle vraceno false, nepovolit deaktivaci
        /// </summary>
        /// <returns></returns>
        public virtual bool OnBeforeDeactivate()
        {
            return true;
        }

        /// <summary>
        ///     Vrací zda se menu právě otevírá nebo zavírá
        /// </summary>
        /// <returns></returns>
        public virtual bool IsLiveMenu()
        {
            // True only while Opening or Closing, which IsActive does not tell apart from Opened.
            return MenuState != EMenuState.Opened && MenuState != EMenuState.Closed;
        }


        /// <summary>
        ///     Zavře se toto konkrétní menu
        /// </summary>
        protected void CloseThisMenu()
        {
            // Requests the close through the manager by this menu's id instead of calling
            // DisableMenu directly.
            manager.CloseMenu(GetMenuId(), true, false);
        }

        /// <summary>
        ///     Pokusí se spustit animaci stavu
        /// </summary>
        protected IEnumerator TryPlayMechanimAnim(bool pOpen)
        {
            // Without an override controller nothing plays and the coroutine ends at once. When
            // the animator is already in the other of Open or Close, the new state starts at one
            // minus that state's progress (clamped to 0..1): interrupting Open at 0.7 starts Close
            // at 0.3; replaying the same state keeps its progress.
            if (overrideController)
            {
                animatorComponent.enabled = true;
                var info   = animatorComponent.GetCurrentAnimatorStateInfo(0);
                var offset = 0f;
                if (info.shortNameHash == openStateHash || info.shortNameHash == closeStateHash)
                {
                    var progress = Mathf.Clamp01(info.normalizedTime);
                    offset = info.shortNameHash == (pOpen ? openStateHash : closeStateHash) ? progress : 1f - progress;
                }

                animatorComponent.Play(pOpen ? openStateHash : closeStateHash, 0, offset);
                // One frame is skipped so the state info read below reflects the state just
                // requested by Play.
                yield return null;

                while (true)
                {
                    // Waits frame by frame until normalized time passes 1, the Empty state is
                    // reached, or something disables the animator.
                    var actualInfo = animatorComponent.GetCurrentAnimatorStateInfo(0);
                    if (actualInfo.normalizedTime <= 1f && actualInfo.shortNameHash != emptyStateHash &&
                        animatorComponent.enabled)
                    {
                        yield return null;
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }
    }
}
