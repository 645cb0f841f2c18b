/*
 * Displays one speaker's line. ShowDialog activates the panel, sets the translated text and the
 * avatar, and plays the sound. It keeps the translation key so that a language change rewrites the
 * visible text. DisableDialog only deactivates the panel's game object.
 */
using SolvoTix;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
	public class CCutSceneTalkPanel : CExtendedMonoBehaviour
	{
		#region Attributes

		[SerializeField]
		private Text			textDialog;
		[SerializeField]
		private Image			avatarImage;

		private int 			startDialog 			= Animator.StringToHash("StartDialog");
		private int 			endDialog 				= Animator.StringToHash("EndDialog");

		private string 			lastDialogTraslationKey 	= string.Empty;
		#endregion

		#region Functions

		private void Awake()
		{
			CTranslation.Instance.OnLanguageChanged += RefreshActualDialogText;
		}

		private void OnDestroy()
		{
			// The translation singleton may already be gone when this panel is destroyed, so the
			// handler is removed only while it still exists.
			if (!CTranslation.IsNull)
			{
				CTranslation.Instance.OnLanguageChanged -= RefreshActualDialogText;
			}
		}

		private void RefreshActualDialogText(CTranslation pTranslationText)
		{
			// An empty stored key means the panel shows no text, so there is nothing to
			// re-translate.
			if (!string.IsNullOrEmpty(this.lastDialogTraslationKey))
			{
				textDialog.text = CTranslation.Instance.GetText(this.lastDialogTraslationKey);
			}
		}

		public void ShowDialog(string pDialogTranslationKey, CCutSceneCharacter pAvatar, EGamePlayerSounds pSound, bool pStartDialog = false)
		{
			gameObject.SetActive(true);

			if (!string.IsNullOrEmpty(pDialogTranslationKey))
			{
				this.lastDialogTraslationKey	= pDialogTranslationKey;
				textDialog.text 				= CTranslation.Instance.GetText(pDialogTranslationKey);
			}
			else
			{
				// Clearing the key as well as the text keeps a later language change from
				// restoring the previous line.
				this.lastDialogTraslationKey	= string.Empty;
				textDialog.text					= string.Empty;
			}

			avatarImage.sprite 	= pAvatar.sprite;

			// None means the line is shown without sound.
			if (pSound != EGamePlayerSounds.None)
			{
				CZombieKiller.Instance.soundManager.PlayPlayerSound2D(pSound, 1f);
			}
		}

		public void DisableDialog(bool pEndDialog = false)
		{
			gameObject.SetActive(false);
		}

		public void DisableEndDialog()
		{
		}
		#endregion
	}
}
