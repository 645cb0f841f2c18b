/*
 * Drives the sniper zoom slider and the sniper view overlay. The quick-bar sniper slot turns the
 * slider on or off through EnableSlider and Deactivate. While it is on, Update sets aim from the
 * slider value, and the slider's value-changed listener adjusts the camera FOV and the weapon
 * sensitivity. The fade methods only tween alpha on the slider images and the view images.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
#region

#endregion

namespace ZombieKiller {
	public class CSniperModeSlider : MonoBehaviour {
		#region Private Variables
		/// <summary>
		/// This lets ShowSniperModeSlider register the listener if it runs before Start has called
		/// Init.
		/// </summary>
		private bool initializedSlider;

		// Sniper mode slider section
		[Header("Sniper Slider")]
		[SerializeField, Tooltip("Povinne.")]
		private Slider slider;
		[SerializeField, Tooltip("Povinne.")]
		private Image sliderBackground;
		[SerializeField, Tooltip("Povinne.")]
		private Image sliderHandleImage;

		private bool aimEnabled;

		// Sniper mode view section
		[Header("Sniper View")]
		[SerializeField, Tooltip("Povinne.")]
		private Image[] sniperViewImages;

		/// <summary>
		/// Update sets this from the 0.05 threshold, and CheckFPSCameraFOV reads it before changing
		/// FOV or sensitivity.
		/// </summary>
		private bool canAffectFPSCameraFOV;

		#endregion

		#region Unity Methods
		private void Awake() {
		}

		private void Start() {
			this.Init();
		}

		/// <summary>
		/// For example, a value of 0.3 turns aim on and allows FOV changes, while 0.03 turns aim
		/// off and blocks them. SetAim is skipped while the weapon state is SwitchingOff.
		/// </summary>
		private void Update() {
			if(aimEnabled) {
				if(slider.value > 0.05f) {
					if(CGameController.Instance.playerController.weaponController.State != EWeaponState.SwitchingOff) {
						CGameController.Instance.playerController.weaponController.SetAim(true);
					}

					canAffectFPSCameraFOV = true;
				} else {
					if(CGameController.Instance.playerController.weaponController.State != EWeaponState.SwitchingOff) {
						CGameController.Instance.playerController.weaponController.SetAim(false);
					}

					canAffectFPSCameraFOV = false;
				}
			}
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Fade-in happens only on mobile; fade-out happens on every platform.
		/// </summary>
		public void ShowSniperModeSlider(bool pShow, float pFadeTime = 1) {
			if(!initializedSlider) {
				this.Init();
			}

			if(pShow) {
				if(CSolvoTix.Platform.IsMobile()) {
					LeanTween.value(this.gameObject, this.SniperSliderElementsAlpha, 0.0f, 1.0f, pFadeTime);
				}
			} else {
				LeanTween.value(this.gameObject, this.SniperSliderElementsAlpha, 1.0f, 0.0f, pFadeTime);
			}
		}

		public void ShowSniperModeView(bool pShow, Action onCompleteAction, float pFadeTime = 1) {
			if(pShow) {
				// Any running tween on the first view image is cancelled first so two fades don't
				// overlap. That one tween sets alpha on all view images.
				LeanTween.cancel(this.sniperViewImages[0].gameObject);
				LeanTween.value(this.sniperViewImages[0].gameObject, this.SniperViewElementsAlpha, 0.0f, 1.0f, pFadeTime).setOnComplete(onCompleteAction);
			} else {
				LeanTween.cancel(this.sniperViewImages[0].gameObject);
				LeanTween.value(this.sniperViewImages[0].gameObject, this.SniperViewElementsAlpha, 1.0f, 0.0f, pFadeTime).setOnComplete(onCompleteAction);
			}
		}

		/// <summary>
		/// Disabling makes the slider non-interactable and resets it, but leaves the GameObject
		/// active. Enabling activates the GameObject; with pShow false it stays active at alpha 0.
		/// </summary>
		public void EnableSlider(bool pEnable, bool pShow = true) {
			this.aimEnabled = pEnable;
			slider.interactable = pEnable;

			if(!pEnable) {
				this.ResetSliderToDefault();
			}

			if(pEnable) {
				this.ActivateSlider(true);

				if(!pShow) {
					this.SniperSliderElementsAlpha(0f);
				}
			}
		}

		/// <summary>
		/// Change slider value from button (example: left = -0.05f)
		/// </summary>
		/// <param name="pValue"></param>
		public void ChangeSliderValue(float pValue) {
			// Changes are ignored while the slider is not interactable, that is, after
			// EnableSlider(false).
			if(slider.interactable) {
				slider.value += pValue;
			}
		}

		public void Deactivate() {
			this.ActivateSlider(false);
		}

		public void ResetSliderToDefault() {
			// Along with setting the value to 0, sensitivity is set back to 1.
			slider.value = 0;

			CGameController.Instance.SetWeaponSensitivityValue(1f);
		}
		#endregion

		#region Private Methods
		private void Init() {
			this.initializedSlider = true;
			slider.onValueChanged.AddListener(this.CheckFPSCameraFOV);
		}

		/// <summary>
		/// Change sensitivity according to slider value and change playercontroller's fpscamera fov value
		/// </summary>
		private void CheckFPSCameraFOV(float pValue) {
			if(canAffectFPSCameraFOV) {
				// The FOV is the slider value rescaled with the bounds 50 and 1. The sensitivity
				// is the value rescaled with the bounds 1 and 4.5, times an eased sine factor
				// raised to the power 2.2.
				float originalValue = CUtilsZK.ScaleValueToNewRange(0, 1, 50, 1, pValue);
				CGameController.Instance.playerController.SetFpsCameraFOV(originalValue);

				//Ease the fov change
				float easeValue = Mathf.Pow(CEasingFunction.EaseInSine(1, 1.2f, pValue), 2.2f);
				//Final value
				CGameController.Instance.SetWeaponSensitivityValue(CUtilsZK.ScaleValueToNewRange(0, 1, 1, 4.5f, pValue) * easeValue);
			}
		}

		private void SniperSliderElementsAlpha(float pValue) {
			this.sliderBackground.color = new Color(this.sliderBackground.color.r, this.sliderBackground.color.g, this.sliderBackground.color.b, pValue);
			this.sliderHandleImage.color = new Color(this.sliderHandleImage.color.r, this.sliderHandleImage.color.g, this.sliderHandleImage.color.b, pValue);
		}

		private void SniperViewElementsAlpha(float pValue) {
			for(int i = 0; i < this.sniperViewImages.Length; i++) {
				this.sniperViewImages[i].color = new Color(this.sniperViewImages[i].color.r, this.sniperViewImages[i].color.g, this.sniperViewImages[i].color.b, pValue);
			}
		}

		private void ActivateSlider(bool pActivate) {
			// This toggles the whole GameObject, so Update stops running while the slider is
			// deactivated.
			this.gameObject.SetActive(pActivate);
		}
		#endregion
	}
}
