/*
 * Reuses one dialog either as an info box with only the cross button or as a confirm box with OK
 * and No buttons, with the message shown in content. Button clicks, wired once in Init, record in
 * selectedAction which callback to run and ask the manager to close the dialog. The Close override
 * then runs that choice, or runs onClose when the dialog was closed some other way.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace SolvoTix
{
    /// <summary>
    ///     Dialog pro Ok/Close
    /// </summary>
    public abstract class CMenuConfirmDialog : CMenuBase
    {
        /// <summary>
        /// Tlačítko OK
        /// </summary>
        [SerializeField] protected GameObject okButton;

        /// <summary>
        /// Druhé tlačítko
        /// </summary>
        [SerializeField] protected GameObject noButton;

        /// <summary>
        /// Tlačítko křížku
        /// </summary>
        [SerializeField] protected GameObject closeButton;

        /// <summary>
        /// Nadpis
        /// </summary>
        [SerializeField] protected Text content;

        /// <summary>
        ///     Zda-li jsou tlačítka už inicializovaná
        /// </summary>
        private bool isInited;

        /// <summary>
        ///     Callback při close
        /// </summary>
        protected Action onClose;

        /// <summary>
        ///     Callback při konfirmaci
        /// </summary>
        protected Action onOk;

        /// <summary>
        /// Null unless a button of this use was clicked (Close clears it), so closing by escape or
        /// through the manager falls back to onClose.
        /// </summary>
        protected Action selectedAction;
        private   bool   canBeClosed = true;

        protected CMenuConfirmDialog()
        {
        }

        /// <summary>
        /// Reflects the pCanBeClosed of the most recent InitAsInfo or InitAsConfirm call.
        /// </summary>
        public override bool CanClose => canBeClosed;

        /// <summary>
        ///     Inicializace jako info okno
        /// </summary>
        /// <param name="pText">Text</param>
        /// <param name="pOnClose">Callback pokud se okno zavře</param>
        /// <param name="pCanBeClosed">Zda může být okno zavřeno</param>
        public void InitAsInfo(string pText, Action pOnClose = null, bool pCanBeClosed = true)
        {
            Init();
            
            CUtils.SetActive(okButton, false);
            CUtils.SetActive(noButton, false);

            if (closeButton)
            {
                CUtils.SetActive(closeButton, true);
            }

            content.text = pText;
            // Replaces any earlier close callback; it runs for the cross button and for any close
            // without a chosen action.
            onClose      = pOnClose;
            canBeClosed  = pCanBeClosed;
        }

        /// <summary>
        ///     Inicializace jako konfirmační okno
        /// </summary>
        /// <param name="pText">Text</param>
        /// <param name="pOnOk">Callback na konfirmaci</param>
        /// <param name="pOnNo">Callback při zavření</param>
        /// <param name="pCanBeClosed">Zda-li může být okno zavřeno</param>
        public void InitAsConfirm(string pText, Action pOnOk, Action pOnNo, bool pCanBeClosed = true)
        {
            Init();
            CUtils.SetActive(okButton, true);
            CUtils.SetActive(noButton, true);

            if (closeButton)
            {
                CUtils.SetActive(closeButton, false);
            }

            content.text = pText;
            onOk         = pOnOk;
            // The No callback doubles as onClose, so No, the cross and every other close all run
            // it.
            onClose      = pOnNo;
            canBeClosed  = pCanBeClosed;
        }

        /// <summary>
        /// This override contains no yield, so its body runs as soon as DisableMenu creates the
        /// iterator. The chosen callback therefore fires immediately, before the close animation
        /// and while the state is still Closing.
        /// </summary>
        public override IEnumerator Close(bool pCloseInterupted, bool pPlayAnim, bool pExecuteImmediately)
        {
            if (selectedAction == null)
            {
                if (onClose != null)
                {
                    onClose();
                }
            }
            else
            {
                selectedAction();
            }
            selectedAction = null;

            return base.Close(pCloseInterupted, pPlayAnim, pExecuteImmediately);
        }


        /// <summary>
        ///     Button OK
        /// </summary>
        public virtual void button_Ok()
        {
            // Recorded before the close request so that Close finds it.
            selectedAction = onOk;
            CloseThisMenu();
        }

        /// <summary>
        ///     Button close - noButton, closeButton
        /// </summary>
        public virtual void button_Close()
        {
            selectedAction = onClose;
            CloseThisMenu();
        }

        /// <summary>
        ///     Inicializace tlačítek
        /// </summary>
        private void Init()
        {
            // Guard so repeated InitAs calls do not add listeners again, since each extra
            // AddListener would make one click run the handler another time; each assigned button
            // needs a Button component.
            if (isInited)
            {
                return;
            }

            if (okButton != null)
            {
                okButton.GetComponent<Button>().onClick.AddListener(button_Ok);
            }

            if (noButton != null)
            {
                noButton.GetComponent<Button>().onClick.AddListener(button_Close);
            }

            if (closeButton != null)
            {
                closeButton.GetComponent<Button>().onClick.AddListener(button_Close);
            }

            isInited = true;
        }
    }
}
