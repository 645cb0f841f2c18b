/*
 * Moves a CharacterController-bound player each physics step from axis input: walk or run speed,
 * movement that follows the slope underfoot, jumps, gravity, and a fly mode where camera pitch
 * turns forward input into climb or descent. Update samples jump input and detects landing or
 * leaving the ground. FixedUpdate then reads input, builds m_MoveDir, moves the controller, and
 * advances the step cycle that drives footstep sounds and head bob. m_Jump passes the jump request
 * between the two: Update sets it and FixedUpdate clears it when the jump is applied. Rigidbodies
 * the player bumps into are pushed.
 */
using System;
using SolvoTix;
using UnityEngine;
using Random = UnityEngine.Random;
using JetBrains.Annotations;

namespace SolvoTix.Mobile
{
    /// <summary>
    /// Awake relies on the CharacterController this attribute guarantees; an AudioSource is
    /// optional, and every sound method returns early without one.
    /// </summary>
    [RequireComponent(typeof (CharacterController))]
    public class CFirstPersonController : MonoBehaviour
    {
        /// <summary>
        /// Rewritten every physics step from Left Shift in the editor and on non-mobile platforms;
        /// on mobile it keeps whatever value it already holds.
        /// </summary>
        [SerializeField] public bool IsWalking;
        [SerializeField] protected float m_WalkSpeed;
        [SerializeField] protected float m_RunSpeed;
        /// <summary>
        /// While running, this fraction of run speed is added to the step cycle and head bob speed;
        /// walking adds the full walk speed (factor 1).
        /// </summary>
        [SerializeField] [Range(0f, 1f)] protected float m_RunstepLenghten;
        [SerializeField] protected float m_JumpSpeed;
        /// <summary>
        /// Downward speed applied while grounded so the controller keeps contact with the ground on
        /// slopes and steps down.
        /// </summary>
        [SerializeField] protected float m_StickToGroundForce;
        [SerializeField] protected float m_GravityMultiplier;
        [SerializeField] public CMouseLook m_MouseLook;
        [SerializeField] public CTouchControllerNew touchControllerNew;
        [SerializeField] protected bool m_UseFovKick;
        [SerializeField] protected bool m_UseHeadBob;
        [SerializeField] protected float m_StepInterval;
        [SerializeField] protected AudioClip[] m_FootstepSounds;
        [SerializeField] protected AudioClip m_JumpSound;
        [SerializeField] protected AudioClip m_LandSound;

        [SerializeField][CanBeNull]
        public CPainHudBase painHud;

        /// <summary>
        /// When false, look rotation and horizontal movement freeze and jumps are not applied, but
        /// gravity still acts.
        /// </summary>
        public bool enabledMove;
        
        protected Camera m_Camera;
        protected bool m_Jump;
        protected Vector2 m_Input;
        protected Vector3 m_MoveDir = Vector3.zero;
        protected CollisionFlags m_CollisionFlags;
        /// <summary>
        /// One-shot jump request that the next Update folds into m_Jump and then clears; unlike the
        /// button, it is accepted while airborne.
        /// </summary>
        protected bool m_JumpNext;
        protected CharacterController m_CharacterController;
        /// <summary>
        /// Grounded state from the previous Update, compared with the current state to detect
        /// landing and walking off an edge.
        /// </summary>
        protected bool m_PreviouslyGrounded;
        protected Vector3 m_OriginalCameraPosition;
        /// <summary>
        /// Reads as muted when there is no AudioSource; setting it without one does nothing.
        /// </summary>
        protected bool muteAudio
        {
            get {
                return m_AudioSource == null || m_AudioSource.mute;
            }
            set {
                if (m_AudioSource != null)
                {
                    m_AudioSource.mute = value;
                }
            }
        }
        /// <summary>
        /// A footstep plays each time this passes m_NextStep, which then moves m_StepInterval
        /// further ahead.
        /// </summary>
        protected float m_StepCycle;
        protected float m_NextStep;
        protected bool m_Jumping;
        protected AudioSource m_AudioSource;
        protected bool m_FlyMode;

        /// <summary>
        /// Saved in Awake so TurnFlyMode can restore gravity after zeroing it.
        /// </summary>
        protected float origGravityMultiplier;

        /// <summary>
        /// Latches once both input axes exist, so GetInput stops calling AxisExists.
        /// </summary>
        private bool axisInited;

        [SerializeField] protected CFOVKick m_FovKick = new CFOVKick();
        [SerializeField] protected CCurveControlledBob m_HeadBob = new CCurveControlledBob();
        [SerializeField] protected CLerpControlledBob m_JumpBob = new CLerpControlledBob();
        
        public bool joystickEnabled = true;

        // Use this for initialization
        protected void Awake()
        {
            m_CharacterController = GetComponent<CharacterController>();
            m_Camera = Camera.main;
            m_OriginalCameraPosition = m_Camera.transform.localPosition;
            m_FovKick.Setup(m_Camera);
            m_HeadBob.Setup(m_Camera, m_StepInterval);
            m_StepCycle = 0f;
            // m_StepCycle is 0 here, so the first footstep plays as soon as the cycle grows above
            // zero.
            m_NextStep = m_StepCycle/2f;
            m_Jumping = false;
            m_AudioSource = GetComponent<AudioSource>();
            m_MouseLook.Init(transform , m_Camera.transform, touchControllerNew);

            origGravityMultiplier = m_GravityMultiplier;
            m_JumpNext = false;
            enabledMove = true;
        }

        // Update is called once per frame
        protected virtual void Update()
        {
            m_MouseLook.CheckCursorLock();
            if (enabledMove) {
                m_MouseLook.UpdateRotation();
            }
            // In fly mode, jump is re-read every frame, so holding the button keeps lifting. On
            // foot, a pending jump is kept until FixedUpdate applies it, and the button counts
            // only while grounded.
            if (m_FlyMode) {
                m_Jump = m_JumpNext || CrossPlatformInputManager.GetButton("Jump");
            }
            else if (!m_Jump) {
                m_Jump = m_JumpNext;
                if (m_CharacterController.isGrounded) {
                    m_Jump |= CrossPlatformInputManager.GetButton("Jump");
                }
            }
            m_JumpNext = false;

            // On landing, vertical speed is cleared so accumulated fall velocity does not carry
            // into the next step.
            if (!m_PreviouslyGrounded && m_CharacterController.isGrounded)
            {
                StartCoroutine(m_JumpBob.DoBobCycle());
                PlayLandingSound();
                m_MoveDir.y = 0f;
                m_Jumping = false;
            }
            // After leaving the ground without a jump, the stick-to-ground force is dropped so the
            // fall starts from zero vertical speed.
            if (!m_CharacterController.isGrounded && !m_Jumping && m_PreviouslyGrounded)
            {
                m_MoveDir.y = 0f;
            }

            m_PreviouslyGrounded = m_CharacterController.isGrounded;
        }

        public void TurnFlyMode(bool flag) {
            m_FlyMode = flag;
            m_GravityMultiplier = m_FlyMode ? 0f : origGravityMultiplier;
        }

        protected virtual void PlayLandingSound()
        {
            if (m_AudioSource == null) {
                return;
            }
            m_AudioSource.clip = m_LandSound;
            m_AudioSource.Play();
            // Pushes the next footstep half a unit past the current cycle so it does not sound
            // right on top of the landing clip.
            m_NextStep = m_StepCycle + .5f;
        }
        protected virtual void FixedUpdate()
        {
            float speed;
            GetInput(out speed);

            Vector3 desiredMove = transform.forward * m_Input.y + transform.right * m_Input.x;

            RaycastHit hitInfo;
            Physics.SphereCast(transform.position, m_CharacterController.radius, Vector3.down, out hitInfo,
                               m_CharacterController.height / 2f, ~0, QueryTriggerInteraction.Ignore);
            // Projecting onto the ground normal tilts the move along slopes. Normalizing makes the
            // speed depend only on walk or run, so partial stick input still moves at full speed.
            desiredMove = Vector3.ProjectOnPlane(desiredMove, hitInfo.normal).normalized;
            if (enabledMove) {
                m_MoveDir.x = desiredMove.x * speed;
                m_MoveDir.z = desiredMove.z * speed;
            }
            else {
                m_MoveDir.x = 0;
                m_MoveDir.z = 0;
            }
            

            if (m_FlyMode)
            {
                // Pitch runs 0–360: 0–90 looks down, so forward input descends, and higher values
                // look up. Example: pitch 45, full forward, speed 5 gives y = -(45/90*1*5) = -2.5;
                // pitch 315 gives +2.5.
                var rotationX = m_Camera.transform.eulerAngles.x;
                if (rotationX >= 0f && rotationX <= 90f) {
                    m_MoveDir.y = -(rotationX / 90f * m_Input.y * speed);
                } else {
                    m_MoveDir.y = ((360f-rotationX) / 90f * m_Input.y * speed);
                }
                if (m_Jump && enabledMove)
                {
                    m_MoveDir.y += m_JumpSpeed;
                    m_Jump = false;
                }
            }
            else
            {
                if (m_CharacterController.isGrounded) {
                    // Grounded vertical speed is replaced, not accumulated. A jump sets m_Jumping
                    // so that Update's ledge check does not zero the ascent.
                    m_MoveDir.y = -m_StickToGroundForce;
                    if (m_Jump && enabledMove)
                    {
                        m_MoveDir.y = m_JumpSpeed;
                        PlayJumpSound();
                        m_Jump = false;
                        m_Jumping = true;
                    }
                }
                else
                {
                    // Gravity is integrated into velocity here; Move then multiplies by the step
                    // time again to get the displacement.
                    m_MoveDir += Physics.gravity*m_GravityMultiplier*Time.fixedDeltaTime;
                }
            }
            // ProcessColliderHit reads these flags.
            m_CollisionFlags = m_CharacterController.Move(m_MoveDir*Time.fixedDeltaTime);

            ProgressStepCycle(speed);
            UpdateCameraPosition(speed);
        }

        protected virtual void PlayJumpSound()
        {
            if (m_AudioSource == null) {
                return;
            }
            m_AudioSource.clip = m_JumpSound;
            m_AudioSource.Play();
        }

        protected void ProgressStepCycle(float speed)
        {
            // The cycle advances only while the controller moves and input is held. Example:
            // velocity 4, run speed 8, lengthen 0.7 and a 0.02 s step add (4 + 5.6) * 0.02 =
            // 0.192.
            if (m_CharacterController.velocity.sqrMagnitude > 0 && (m_Input.x != 0 || m_Input.y != 0)) {
                m_StepCycle += (m_CharacterController.velocity.magnitude + (speed * (IsWalking ? 1f : m_RunstepLenghten))) * Time.fixedDeltaTime;
            }

            if (!(m_StepCycle > m_NextStep))
            {
                return;
            }

            m_NextStep = m_StepCycle + m_StepInterval;

            PlayFootStepAudio();
        }

        protected virtual void PlayFootStepAudio()
        {
            // In the air the cycle still advances, but no footstep sounds.
            if (!m_CharacterController.isGrounded || m_AudioSource == null) {
                return;
            }
            // pick & play a random footstep sound from the array,
            // excluding sound at index 0
            int n = Random.Range(1, m_FootstepSounds.Length);
            m_AudioSource.clip = m_FootstepSounds[n];
            // PlayOneShot lets steps overlap instead of cutting off the clip already playing.
            m_AudioSource.PlayOneShot(m_AudioSource.clip);
            // move picked sound to index 0 so it's not picked next time
            m_FootstepSounds[n] = m_FootstepSounds[0];
            m_FootstepSounds[0] = m_AudioSource.clip;
        }

        protected void UpdateCameraPosition(float speed)
        {
            if (!m_UseHeadBob) {
                return;
            }
            Vector3 newCameraPosition;
            // While moving on the ground, the bob curve sets the position from the same speed
            // measure as the step cycle; otherwise height returns to the rest height. In both
            // cases the landing bob offset is subtracted from y.
            if (m_CharacterController.velocity.magnitude > 0f && m_CharacterController.isGrounded)
            {
                m_Camera.transform.localPosition =
                    m_HeadBob.DoHeadBob(m_CharacterController.velocity.magnitude +
                        (speed * (IsWalking ? 1f : m_RunstepLenghten)));
                newCameraPosition = m_Camera.transform.localPosition;
                newCameraPosition.y = m_Camera.transform.localPosition.y - m_JumpBob.Offset();
            }
            else
            {
                newCameraPosition = m_Camera.transform.localPosition;
                newCameraPosition.y = m_OriginalCameraPosition.y - m_JumpBob.Offset();
            }
            m_Camera.transform.localPosition = newCameraPosition;
        }

        protected void GetInput(out float speed)
        {
            // Read input
            float horizontal = 0f;
            float vertical = 0f;

            // With the joystick enabled, input stays zero until both axes have been registered.
            if (joystickEnabled) {
                if (axisInited || 
                CrossPlatformInputManager.AxisExists("Horizontal") && 
                CrossPlatformInputManager.AxisExists("Vertical")) {
                    horizontal = CrossPlatformInputManager.GetAxis("Horizontal");
                    vertical = CrossPlatformInputManager.GetAxis("Vertical");
                    axisInited = true;
                }
            } else {
                horizontal = CrossPlatformInputManager.GetAxis("Horizontal");
                vertical = CrossPlatformInputManager.GetAxis("Vertical");
            }

            bool waswalking = IsWalking;

            if (CSolvoTix.Platform.IsEditor() || !CSolvoTix.Platform.IsMobile()) {
                IsWalking = !Input.GetKey(KeyCode.LeftShift);
            }
            // set the desired speed to be walking or running
            speed = IsWalking ? m_WalkSpeed : m_RunSpeed;
            m_Input = new Vector2(horizontal, vertical);

            // normalize input if it exceeds 1 in combined length:
            if (m_Input.sqrMagnitude > 1)
            {
                m_Input.Normalize();
            }

            // handle speed change to give an fov kick
            // only if the player is going to a run, is running and the fovkick is to be used
            if (IsWalking != waswalking && m_UseFovKick)
            {
                // The kick plays only when walk/run changes while moving. StopAllCoroutines also
                // ends any jump bob running on this component.
                if (m_CharacterController.velocity.sqrMagnitude > 0) {
                    StopAllCoroutines();
                    StartCoroutine(!IsWalking ? m_FovKick.FOVKickUp() : m_FovKick.FOVKickDown());
                }
            }
        }


         private void OnControllerColliderHit(ControllerColliderHit hit)
        {
            ProcessColliderHit(ref hit);
        }

        /// <summary>
        /// Pushes a non-kinematic rigidbody with an impulse of one tenth of the player's velocity
        /// at the contact point. Nothing is pushed when the last Move touched only below.
        /// </summary>
        protected void ProcessColliderHit(ref ControllerColliderHit hit)
        {
            Rigidbody body = hit.collider.attachedRigidbody;

            if (m_CollisionFlags == CollisionFlags.Below) {
                return;
            }
            if (body == null || body.isKinematic) {
                return;
            }
            body.AddForceAtPosition(m_CharacterController.velocity*0.1f, hit.point, ForceMode.Impulse);
        }
    }
}
