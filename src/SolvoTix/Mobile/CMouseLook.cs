/*
 * First-person look: turns the character around its up axis and tilts the camera up and down,
 * from the mouse axes or, with UseTouch, from the finger movement the touch controller collects.
 * The turns are laid on the current rotations, so rotations that other scripts set are kept. The
 * camera tilt is held within MinimumX..MaximumX degrees. It also locks the mouse cursor while
 * the lock is wanted: Escape frees it until the next click.
 */
using System;
using UnityEngine;

namespace SolvoTix.Mobile
{
	[Serializable]
	public class CMouseLook
	{
		#region Fields
		/// <summary>
		/// Degrees per unit of mouse axis (x turns, y tilts); with touch, per touchScale.
		/// </summary>
		public Vector2 RotationSensitivity = new Vector2(2f, 2f);

		/// <summary>
		/// When false, UpdateRotation leaves the rotations alone.
		/// </summary>
		public bool RotationEnabled = true;

		/// <summary>
		/// Take the look from the touch controller instead of the mouse axes.
		/// </summary>
		public bool UseTouch;

		public bool clampVerticalRotation = true;
		public float MinimumX = -90f;
		public float MaximumX = 90f;

		[Tooltip("Degrees per screen width of finger movement, per unit of sensitivity.")]
		public float touchScale = 4f;

		private Transform character;
		private Transform camera;
		private CTouchControllerNew touchController;
		private bool lockCursor;
		private bool cursorIsLocked = true;
		#endregion

		#region Constructors
		public CMouseLook() { }
		#endregion

		#region Properties
		/// <summary>
		/// True while the cursor lock is wanted.
		/// </summary>
		public bool IsCursorLocked
		{
			get { return this.lockCursor; }
		}
		#endregion

		#region Public Methods
		public void Init(Transform pCharacter, Transform pCamera, CTouchControllerNew pTouchController)
		{
			this.character = pCharacter;
			this.camera = pCamera;
			this.touchController = pTouchController;
		}

		public void UpdateRotation()
		{
			if (!this.RotationEnabled || this.character == null || this.camera == null)
			{
				return;
			}

			float tmpYaw;
			float tmpPitch;
			if (this.UseTouch && this.touchController != null)
			{
				Vector2 tmpDelta = this.touchController.TakeLookDelta() / Mathf.Max(1f, Screen.width) * this.touchScale;
				tmpYaw = tmpDelta.x * this.RotationSensitivity.x;
				tmpPitch = tmpDelta.y * this.RotationSensitivity.y;
			}
			else
			{
				tmpYaw = CrossPlatformInputManager.GetAxis("Mouse X") * this.RotationSensitivity.x;
				tmpPitch = CrossPlatformInputManager.GetAxis("Mouse Y") * this.RotationSensitivity.y;
			}

			if (tmpYaw != 0f)
			{
				this.character.localRotation *= Quaternion.Euler(0f, tmpYaw, 0f);
			}
			if (tmpPitch != 0f)
			{
				Quaternion tmpCameraRotation = this.camera.localRotation * Quaternion.Euler(-tmpPitch, 0f, 0f);
				if (this.clampVerticalRotation)
				{
					tmpCameraRotation = this.ClampRotationAroundXAxis(tmpCameraRotation);
				}
				this.camera.localRotation = tmpCameraRotation;
			}
		}

		/// <summary>
		/// Wants the cursor locked or free; freeing takes effect at once.
		/// </summary>
		public void SetCursorLock(bool pValue)
		{
			this.lockCursor = pValue;
			if (!this.lockCursor)
			{
				Cursor.lockState = CursorLockMode.None;
				Cursor.visible = true;
			}
		}

		public void CheckCursorLock()
		{
			if (!this.lockCursor)
			{
				return;
			}
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				this.cursorIsLocked = false;
			}
			else if (Input.GetMouseButtonUp(0))
			{
				this.cursorIsLocked = true;
			}
			Cursor.lockState = this.cursorIsLocked ? CursorLockMode.Locked : CursorLockMode.None;
			Cursor.visible = !this.cursorIsLocked;
		}
		#endregion

		#region Private Methods
		private Quaternion ClampRotationAroundXAxis(Quaternion pRotation)
		{
			if (pRotation.w == 0f)
			{
				return pRotation;
			}
			pRotation.x /= pRotation.w;
			pRotation.y /= pRotation.w;
			pRotation.z /= pRotation.w;
			pRotation.w = 1f;

			float tmpAngleX = 2f * Mathf.Rad2Deg * Mathf.Atan(pRotation.x);
			tmpAngleX = Mathf.Clamp(tmpAngleX, this.MinimumX, this.MaximumX);
			pRotation.x = Mathf.Tan(0.5f * Mathf.Deg2Rad * tmpAngleX);
			return pRotation;
		}
		#endregion
	}
}
