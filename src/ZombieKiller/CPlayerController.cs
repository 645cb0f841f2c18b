/*
 * Provides the local first-person player rig: the camera, weapon controller, touch input, fades
 * and health controller that other game code reaches through the controller. Camera helpers set
 * FOV, turn the body and camera toward a point, and fade the view. Each FixedUpdate adds the
 * left-right look movement to the gameplay analyzer. DeactivatePlayer, which the health controller
 * calls on death, stops shakes and disables weapon and touch input.
 */
using System;
using UnityEngine;
using SolvoTix;
using SolvoTix.Mobile;

namespace ZombieKiller {
	public class CPlayerController : CExtendedMonoBehaviour {
		[SerializeField] [Tooltip("Povinne.")] public CFPSWeaponController weaponController;
		[SerializeField] [Tooltip("First person camera reference.")] Camera fpsCamera;

		[SerializeField] [Tooltip("Povinné. Drncání kamery při útoku.")] 
		public CCameraShaker cameraShaker;

		[SerializeField] [Tooltip(
			 "Povinné. Bod před kamerou.")]
		public Transform cameraForward;

		[SerializeField] [Tooltip("Povinné. Ovládání kamery.")]
		CFPSTouchController touchController;

		public Transform firstPersonCharacter;
		[SerializeField] [Tooltip("Head objekt")]
		public Transform head;
		[SerializeField] [Tooltip("Pod objektem FirstPersonCharacter. Na ztmavení pohledu hráče.")]
		public GameObject screenFade;
		[SerializeField] [Tooltip("Správce animatoru tohoto objektu.")]
		public CPlayerAnimator playerAnimator;
		[SerializeField] [Tooltip("Pro ztmavení obrazovky při smrti.")] 
		RectTransform blackScreen;
		[SerializeField] [Tooltip("Refference to Touch Controller.")] public CTouchControllerNew touchControllerNew;
		/// <summary>
		/// Found on the same object in Awake, so ApplyQualitySettings needs that component to be
		/// present.
		/// </summary>
		[NonSerialized] CPlayerCameraEffects playerCameraEffect;

		[SerializeField] public CPlayerHealthController healthController;
		Vector3 lastRotation;

		public CGAAnalyzeGameplay gameplayAnalyzer;
		
		[SerializeField] [UnityEngine.Header("Throwable Aim")] 
		public LineRenderer lineRenderer;
        public GameObject throwableAimSphere;

		void Awake() {
			CAssert.IsAssigned(touchControllerNew);
			// Seeded here so the first FixedUpdate does not count the whole starting yaw as
			// movement.
			lastRotation = gameObject.transform.rotation.eulerAngles;
			gameplayAnalyzer = GetComponent<CGAAnalyzeGameplay>();
			playerCameraEffect = GetComponent<CPlayerCameraEffects>();
		}

		void FixedUpdate() {
			TrackPlayerLRRotation();
		}

		#region METHODS

		public void SetFpsCameraFOV(float pValue) {
			fpsCamera.fieldOfView = pValue;
		}

		public void SetCameraPositionCorection(Vector3 pPosition) {
			gameObject.transform.position += pPosition;
		}

		public void ApplyQualitySettings() {
			int tQuality = CSingleton<CZombieKiller>.Instance.settings.Quality;
			playerCameraEffect.SetQuality(tQuality);
		}

		public void ActivateThrowableWeaponAim(bool pActivate) {
			lineRenderer.gameObject.SetActive(pActivate);
            throwableAimSphere.SetActive(pActivate);
		}

		public Transform GetFirstPersonCharacterTransform() {
			return firstPersonCharacter;
		}

		public void EnableTouchController(bool pValue) {
			touchController.enabled = pValue;
		}

		public void SetBlackScreenAlpha(float pValue, float pTime, Action onCompleteAction = null) {
			LeanTween.cancel(blackScreen.gameObject, true);
			LeanTween.alpha(blackScreen, pValue, pTime).setOnComplete(onCompleteAction);
		}

		/// <summary>
		/// Turns the body's yaw and the camera's pitch toward pTarget. The duration is one second
		/// per 100 degrees of combined turn, capped at pMaxTime, and is returned so callers can
		/// wait. For example, a 90° yaw change plus a 30° pitch change gives 1.2 s, which becomes 1
		/// s with pMaxTime 1.
		/// </summary>
		public float LookAt(Vector3 pTarget, float pMaxTime) {
			Vector2 tZRotationTarget = new Vector2(pTarget.x, pTarget.z);
			Vector2 tZRotationSelf = new Vector2(transform.position.x, transform.position.z);
			Vector2 tZRotationDif = tZRotationTarget - tZRotationSelf;
			// The angle from +Z is unsigned, from 0 to 180, and is negated for targets on the -X
			// side to give a signed yaw. For example, dx -1 and dz 1 gives 45, which becomes -45.
			float tEulerZRotation = Vector2.Angle(tZRotationDif, new Vector2(0, 1));
			if (tZRotationDif.x < 0) {
				tEulerZRotation *= -1;
			}

			Transform tPlayerCamera = cameraShaker.gameObject.transform;

			Vector3 tRotationTarget = pTarget - tPlayerCamera.position;
			Vector3 tRotationDif = new Vector3(pTarget.x, 0, pTarget.z) -
			                       new Vector3(tPlayerCamera.position.x, 0, tPlayerCamera.position.z);

			// The pitch is the angle between the flat horizontal direction and the real direction
			// to the target, and it is negative when the target lies below the camera.
			float tEulerXRotation = Vector3.Angle(tRotationDif, tRotationTarget);
			if (tRotationTarget.y < 0) {
				tEulerXRotation *= -1;
			}

			float tEulerZRotationDif = Math.Abs(transform.rotation.eulerAngles.y - tEulerZRotation);
			// Takes the shortest way around the circle. A current 10 and target 350 differ by 340,
			// which becomes 20; a current 350 and target -10 differ by 360, which becomes 0.
			tEulerZRotationDif = Mathf.Min(tEulerZRotationDif, Mathf.Abs(360 - tEulerZRotationDif));

			float tEulerXRotationDif = Math.Abs(tPlayerCamera.rotation.eulerAngles.x - tEulerXRotation);
			tEulerXRotationDif = Mathf.Min(tEulerXRotationDif, Mathf.Abs(360 - tEulerXRotationDif));

			float tTurnTime = (tEulerZRotationDif + tEulerXRotationDif) / 100f;
			tTurnTime = Mathf.Min(tTurnTime, pMaxTime);
			if (tTurnTime < 0) {
				Debug.LogError("incorrect turn time calculation!");
				tTurnTime = pMaxTime;
			}

			LeanTween.rotateY(gameObject, tEulerZRotation, tTurnTime);
			// The pitch is negated because a positive X rotation in Unity tilts the view downward.
			LeanTween.rotateX(tPlayerCamera.gameObject, -tEulerXRotation, tTurnTime);

			return tTurnTime;
		}

		/// <summary>
		/// Fading in takes the overlay alpha from 1 to 0 to reveal the view, and fading out takes
		/// it from 0 to 1. The renderer is disabled once a fade-in ends so the overlay is not
		/// drawn.
		/// </summary>
		public void ScreenFade(bool pFadeIn, float pTime, bool pForce = false) {
			int tFrom = pFadeIn ? 1 : 0;
			int tTo = pFadeIn ? 0 : 1;
			if (screenFade == null) {
				Debug.LogWarning("FAIL");
				return;
			}

			Renderer tRenderer = screenFade.GetComponent<Renderer>();
			// If the alpha is already within 0.1 of the target and pForce is false, only the
			// renderer's visibility is set and no tween runs.
			if (Math.Abs(tRenderer.material.color.a - tTo) < 0.1f && !pForce) {
				tRenderer.enabled = !pFadeIn;
				return;
			}

			tRenderer.enabled = true;
			// Cancels any running tween first so two fades don't write the alpha at the same time.
			LeanTween.cancel(screenFade);
			LeanTween.value(screenFade, tFrom, tTo, pTime).setOnUpdate((float val) => {
				Color tCol = tRenderer.material.color;
				tRenderer.material.color = new Color(tCol.r, tCol.g, tCol.b, val);
			}).setOnComplete(OnFadeFinished);

			void OnFadeFinished() {
				tRenderer.enabled = !pFadeIn;
			}
		}

		/// <returns>točka před středem kamery a tělem v místě podlahy</returns>
		public Vector3 GetPositionInfrontOfPlayer(float pDistance) {
			// pDistance scales the vector from the player to cameraForward: 0 gives the player's
			// position, 1 gives cameraForward, and 2 goes twice as far.
			Vector3 tPosition = transform.position + ( cameraForward.position - transform.position ) * pDistance ;
			return tPosition;
		}

		#endregion

		void TrackPlayerLRRotation() {
			Vector3 tPlayerRot = gameObject.transform.localRotation.eulerAngles;
			// Yaw jumps of 180° or more, such as 359 to 1 across the wrap, are not counted.
			// Otherwise a tenth of the change is added: a turn from 30 to 50 adds 2.
			if (Mathf.Abs(Mathf.Abs(lastRotation.y) - Mathf.Abs(tPlayerRot.y)) < 180f) { 
				gameplayAnalyzer.LookAroundLeftRight += Mathf.Abs(Mathf.Abs(lastRotation.y - Mathf.Abs(tPlayerRot.y)) / 10f);
			}
			lastRotation = gameObject.transform.localRotation.eulerAngles;
		}

		public void DeactivatePlayer() {
			cameraShaker.StopAllShakes();
			weaponController.enabled = false;
			touchController.enabled = false;
		}
	}
}
