/*
 * Options menu that binds sliders and buttons to game settings. Before activation it copies the
 * stored touch sensitivity and master volume into the sliders. Slider callbacks write changes
 * back. The reset button opens a yes/no popup that wipes save data and reloads the loading scene.
 * SetOptionsMenuTypeMainGame chooses which buttons fit the in-game or main-menu variant.
 */
using System;
using SolvoTix;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace ZombieKiller
{
	public class CUIOptions : CMenuBaseZK
	{
		/* PUBLIC */


		/* PROTECTED */


		/* PRIVATE */

		[SerializeField, Tooltip("Posuvnik citlivosti otaceni")]
		private Slider				sensitivitySlider = default(Slider);

		[SerializeField, Tooltip("Posuvnik citlivosti otaceni")]
		private Slider				volumeSlider = default(Slider);

		[SerializeField, Tooltip("Ref na reset button hry.")]
		private GameObject			resetGameButton = default(GameObject);

		[SerializeField, Tooltip("Refference to game control orientation button.")]
		private GameObject gameControlOrientationButton = default( GameObject );

		[SerializeField]
		private CMenuCheckBox volumeCheckBox = default( CMenuCheckBox );

		/// <summary>
		/// Holds a frame number, not a time, despite its float type.
		/// </summary>
		private float				lastSoundPlayed = 0f;
		/// <summary>
		/// Spacing in frames used to throttle the slider click sound.
		/// </summary>
		private float				soundrate = 5f;

		/* DEBUG */


		/* extra class */


		/* SET, GET */


		/* CONSTRUCTOR */
		public CUIOptions()
		{
		}

		/* override */
		public override bool OnBeforeActivate()
		{
			if( sensitivitySlider != null )
			{
				sensitivitySlider.value = CSingleton<CZombieKiller>.Instance.settings.TouchSensitivity;
			}

			if( volumeSlider != null )
			{
				volumeSlider.value = CSingleton<CZombieKiller>.Instance.settings.MasterVolume;
			}

			// Sliders are filled before the base activation so the menu opens showing the current
			// values.
			return base.OnBeforeActivate();
		}

		/* PUBLIC */

		private void Awake()
		{
			CAssert.IsAssigned( resetGameButton );
			CAssert.IsAssigned( gameControlOrientationButton );
			CAssert.IsAssigned( sensitivitySlider );
			CAssert.IsAssigned( volumeSlider );
		}


		public void button_CloseActualMenu()
		{
			CloseThisMenu();
		}

		public void button_Reset()
		{
			ShowResetPopup( () =>
			{
				CSaveLoadController.ResetGameData();
				SceneManager.LoadScene( CScriptableSingleton<CConfigGame>.Instance.loadingSceneName );
				CDebug.Log( "RESET GAME" );
				// The reset path closes the menu after starting the scene load; the no path just
				// closes it.
				manager.CloseCurrentMenu();
			}, () =>
			{
				manager.CloseCurrentMenu();
			} );
		}

		void ShowResetPopup( Action pOnYes, Action pOnNo )
		{
			// Opens on top without closing the options menu. OpenMenu returns null while menus are
			// busy, in which case no popup appears and neither action runs.
			CMenuBase popup = manager.OpenMenu( ( int )EGameMenuId.StandardPopup, false );
			if( null != popup )
			{
				CMenuConfirmDialogZK popupConfirmDialog = ( CMenuConfirmDialogZK )popup;
				popupConfirmDialog.InitAsYesOrNo();
				popupConfirmDialog.InitAsConfirm( CSingleton<CTranslation>.Instance.GetText( "MainMenu.Options.Reset.Dialog" ), () =>
				{
					// Null checks let either action be omitted.
					if( null != pOnYes ) pOnYes.Invoke();
				}, () =>
				{
					if( null != pOnNo ) pOnNo.Invoke();
				} );
			}
		}

		public void slider_SensitivityMove( float value )
		{
			CSingleton<CZombieKiller>.Instance.settings.TouchSensitivity = value;
		}

		public void slider_SoundVolumeMove( float value )
		{
			CSingleton<CZombieKiller>.Instance.settings.MasterVolume = value;
			// The value goes both to persisted settings and to the live sound manager.
			CSingleton<CZombieKiller>.Instance.soundManager.MasterVolume = value;

			// Moving the volume marks the sound check box on, so dragging from a muted state
			// unmutes.
			if( !volumeCheckBox.isOn )
			{
				volumeCheckBox.isOn = true;
				volumeCheckBox.RefreshState();
			}

			if( Time.frameCount > lastSoundPlayed + soundrate )
			{
				CSingleton<CZombieKiller>.Instance.soundManager.PlayMenuSound2D( EMenuSound.StandartButton );
				// The stored frame is already advanced by soundrate, so the gap is about twice it:
				// a click at frame 100 stores 105, and the next sounds only after frame 110.
				lastSoundPlayed = Time.frameCount + soundrate;
			}
		}

		public void SetOptionsMenuTypeMainGame( bool pMainGame )
		{
			if( pMainGame )
			{
				resetGameButton.SetActive( false );
				// In game, reset is hidden and the orientation switch appears only on mobile; from
				// the main menu, the opposite.
				gameControlOrientationButton.SetActive( CSolvoTix.Platform.IsMobile() );
			}
			else
			{
				resetGameButton.SetActive( true );
				gameControlOrientationButton.SetActive( false );
			}
		}
		/* PROTECTED */


		/* PRIVATE */
	}
}
