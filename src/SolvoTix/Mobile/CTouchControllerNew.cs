/*
 * Touch controls of the first-person player. While Enabled, it registers the movement axes with
 * CrossPlatformInputManager and reads the screen touches every frame: a finger that lands on the
 * left part of the screen is a floating joystick (its offset from where it landed, over
 * joystickRange pixels, drives the axes), and a finger that lands elsewhere turns the view (its
 * movement in pixels is collected for CMouseLook).
 */
using UnityEngine;

namespace SolvoTix.Mobile
{
	public class CTouchControllerNew : MonoBehaviour
	{
		#region Fields
		[SerializeField]
		private string horizontalAxisName = "Horizontal";

		[SerializeField]
		private string verticalAxisName = "Vertical";

		[SerializeField]
		[Tooltip("Part of the screen width, from the left, where a touch starts the joystick.")]
		[Range(0f, 1f)]
		private float joystickAreaWidth = 0.4f;

		[SerializeField]
		[Tooltip("Pixels of finger offset that give a full axis.")]
		private float joystickRange = 100f;

		private bool touchEnabled;
		private CrossPlatformInputManager.VirtualAxis horizontalAxis;
		private CrossPlatformInputManager.VirtualAxis verticalAxis;
		private int joystickFinger = -1;
		private Vector2 joystickOrigin;
		private int lookFinger = -1;
		private Vector2 lookDelta;
		#endregion

		#region Properties
		/// <summary>
		/// Turns the touch controls on or off; off releases the axes.
		/// </summary>
		public bool Enabled
		{
			get { return this.touchEnabled; }
			set
			{
				if (this.touchEnabled == value)
				{
					return;
				}
				this.touchEnabled = value;
				if (value && this.isActiveAndEnabled)
				{
					this.RegisterAxes();
				}
				else if (!value)
				{
					this.UnregisterAxes();
				}
			}
		}
		#endregion

		#region Unity Methods
		private void OnEnable()
		{
			if (this.touchEnabled)
			{
				this.RegisterAxes();
			}
		}

		private void OnDisable()
		{
			this.UnregisterAxes();
		}

		private void Update()
		{
			if (!this.touchEnabled || this.horizontalAxis == null)
			{
				return;
			}

			Vector2 tmpStick = Vector2.zero;
			bool tmpJoystickHeld = false;
			bool tmpLookHeld = false;
			for (int i = 0; i < Input.touchCount; i++)
			{
				Touch tmpTouch = Input.GetTouch(i);
				bool tmpEnded = tmpTouch.phase == TouchPhase.Ended || tmpTouch.phase == TouchPhase.Canceled;
				if (tmpTouch.phase == TouchPhase.Began)
				{
					if (this.joystickFinger < 0 && tmpTouch.position.x < Screen.width * this.joystickAreaWidth)
					{
						this.joystickFinger = tmpTouch.fingerId;
						this.joystickOrigin = tmpTouch.position;
					}
					else if (this.lookFinger < 0)
					{
						this.lookFinger = tmpTouch.fingerId;
					}
				}

				if (tmpTouch.fingerId == this.joystickFinger)
				{
					if (tmpEnded)
					{
						this.joystickFinger = -1;
					}
					else
					{
						tmpJoystickHeld = true;
						tmpStick = Vector2.ClampMagnitude((tmpTouch.position - this.joystickOrigin) / Mathf.Max(this.joystickRange, 1f), 1f);
					}
				}
				else if (tmpTouch.fingerId == this.lookFinger)
				{
					if (tmpEnded)
					{
						this.lookFinger = -1;
					}
					else
					{
						tmpLookHeld = true;
						if (tmpTouch.phase == TouchPhase.Moved)
						{
							this.lookDelta += tmpTouch.deltaPosition;
						}
					}
				}
			}

			// A finger that vanished without an Ended phase is let go as well.
			if (!tmpJoystickHeld)
			{
				this.joystickFinger = -1;
			}
			if (!tmpLookHeld)
			{
				this.lookFinger = -1;
			}
			this.horizontalAxis.Update(tmpStick.x);
			this.verticalAxis.Update(tmpStick.y);
		}
		#endregion

		#region Internal Methods
		/// <summary>
		/// The look movement in pixels collected since the last call, then clears it.
		/// </summary>
		internal Vector2 TakeLookDelta()
		{
			Vector2 tmpDelta = this.lookDelta;
			this.lookDelta = Vector2.zero;
			return tmpDelta;
		}
		#endregion

		#region Private Methods
		private void RegisterAxes()
		{
			if (this.horizontalAxis != null)
			{
				return;
			}
			this.horizontalAxis = new CrossPlatformInputManager.VirtualAxis(this.horizontalAxisName);
			this.verticalAxis = new CrossPlatformInputManager.VirtualAxis(this.verticalAxisName);
			CrossPlatformInputManager.UnRegisterVirtualAxis(this.horizontalAxisName);
			CrossPlatformInputManager.UnRegisterVirtualAxis(this.verticalAxisName);
			CrossPlatformInputManager.RegisterVirtualAxis(this.horizontalAxis);
			CrossPlatformInputManager.RegisterVirtualAxis(this.verticalAxis);
		}

		private void UnregisterAxes()
		{
			if (this.horizontalAxis == null)
			{
				return;
			}
			this.horizontalAxis.Update(0f);
			this.verticalAxis.Update(0f);
			this.horizontalAxis.Remove();
			this.verticalAxis.Remove();
			this.horizontalAxis = null;
			this.verticalAxis = null;
			this.joystickFinger = -1;
			this.lookFinger = -1;
			this.lookDelta = Vector2.zero;
		}
		#endregion
	}
}
