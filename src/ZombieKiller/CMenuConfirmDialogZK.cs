/*
 * Dialog that switches between three layouts (confirm, yes-or-no and info) by toggling the button
 * objects and choosing which of two Text fields becomes the inherited content. The chosen Init
 * method has to run before text is put into content, because each one reassigns content. Buttons
 * are null-checked, but both Text fields are dereferenced directly, so both must be assigned in
 * the inspector. The id is exposed the same way as in the other menu bases.
 */
using SolvoTix;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
    public class CMenuConfirmDialogZK : CMenuConfirmDialog
    {
        [SerializeField] private EGameMenuId    id;

        [SerializeField,Tooltip( "Tlačítko na odkliknutí dialogu. Pro jeho zobrazení je třeba zavolat InitAsConfirm.")]
        private GameObject                      confirmButton;

        [SerializeField, Tooltip( "Text field pouze pro info dialog.")]
        private Text                            infoDialogContent;

        [SerializeField, Tooltip( "Text field pro confirm a YerOrNo dialog.")]
        private Text                            confirmDialogContent;

        private Vector2                         offScreenPos;

        /// <summary>
        /// Confirm layout shows only the confirm button and uses the confirm text field.
        /// </summary>
        public void InitAsConfirm()
        {
            if (confirmButton != null)
                confirmButton.     SetActive( true  );
            if (okButton      != null)
                okButton.          SetActive( false );
            if (noButton      != null)
                noButton.          SetActive( false );
            if (closeButton   != null)
                closeButton.       SetActive( false );

            infoDialogContent.gameObject.SetActive( false );

            // Switching content here decides which of the two Text fields later receives the
            // dialog text; the other field was hidden just above.
            content = confirmDialogContent;
            content.gameObject.SetActive( true );
        }

        /// <summary>
        /// Yes-or-no layout shows the ok and no buttons and shares the confirm text field with the
        /// confirm layout.
        /// </summary>
        public void InitAsYesOrNo()
        {
            if (okButton      != null)
                okButton.          SetActive( true );
            if (noButton      != null)
                noButton.          SetActive( true );
            if (confirmButton != null)
                confirmButton.     SetActive( false);
            if (closeButton   != null)
                closeButton.       SetActive( false );

            infoDialogContent.gameObject.SetActive( false );

            content = confirmDialogContent;
            content.gameObject.SetActive( true );
        }

        /// <summary>
        /// Info layout shows only the close button and uses the info-only text field.
        /// </summary>
        public void InitAsInfo()
        {
            if (closeButton   != null)
                closeButton.       SetActive( true );
            if (okButton      != null)
                okButton.          SetActive( false );
            if (noButton      != null)
                noButton.          SetActive( false );
            if (confirmButton != null)
            confirmButton.     SetActive( false );

            // The confirm text field is hidden so that only the info field is visible in this
            // layout.
            confirmDialogContent.gameObject.SetActive( false );

            content = infoDialogContent;
            content.gameObject.SetActive( true );
        }

        public override int GetMenuId()
        {
            return ( int ) id;
        }

        public override string GetMenuString()
        {
            return id.ToString();
        }
    }
}
