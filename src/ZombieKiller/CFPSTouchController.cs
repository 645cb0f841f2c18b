/*
 * Replaces the first-person controller's physics step for touch input. Input becomes a horizontal
 * move along the ground surface under the player, and vertical speed is then set for fly mode, a
 * grounded jump, or falling under gravity. The method fills m_MoveDir and the jump flags, then
 * advances the step cycle and camera bob with the same speed.
 */
using UnityEngine;

using SolvoTix;
using SolvoTix.Mobile;

namespace ZombieKiller
{
    public class CFPSTouchController : CFirstPersonController
    {
        //------------------------------------------------------------------------
        private new void Awake()
        {
            base.Awake();
        }


        //------------------------------------------------------------------------
        protected override void FixedUpdate()
        {
            float speed;
            // GetInput fills m_Input and returns the speed that scales both the move and the step
            // cycle.
            GetInput(out speed);
            // always move along the camera forward as it is the direction that it being aimed at
            Vector3 desiredMove = transform.forward*m_Input.y + transform.right*m_Input.x;

            // get a normal for the surface that is being touched to move along it
            RaycastHit hitInfo;
            // The sphere cast reaches half the controller height downward to find the surface
            // normal under the player.
            Physics.SphereCast(transform.position, m_CharacterController.radius, Vector3.down, out hitInfo,
                               m_CharacterController.height/2f, ~0, QueryTriggerInteraction.Ignore);
            // Normalizing drops the input magnitude, so a half-tilted stick moves as fast as a
            // full tilt; only speed sets the rate.
            desiredMove = Vector3.ProjectOnPlane(desiredMove, hitInfo.normal).normalized;

            m_MoveDir.x = desiredMove.x*speed;
            m_MoveDir.z = desiredMove.z*speed;

            if (m_FlyMode)
            {
                float xRotation = m_Camera.transform.eulerAngles.x;
                // Euler X runs 0 to 360, and 0 to 90 means pitched downward.
                if (xRotation >= 0 && xRotation <= 90)
                {
                    // Pitched down 45° with full forward input and speed 5 gives −(45/90)·1·5 =
                    // −2.5, a descent.
                    m_MoveDir.y = - (xRotation / 90) * m_Input.y * speed;
                }
                else
                {
                    // Pitched up to 315° gives ((360 − 315)/90)·1·5 = 2.5, a climb.
                    m_MoveDir.y = ((360 - xRotation) / 90) * m_Input.y * speed;
                }

                if (m_Jump)
                {
                    m_MoveDir.y += m_JumpSpeed;
                    m_Jump = false;
                }
            }
            else if (m_CharacterController.isGrounded)
            {
                // A steady downward push while grounded keeps the controller in contact between
                // physics steps.
                m_MoveDir.y = -m_StickToGroundForce;

                if (m_Jump)
                {
                    m_MoveDir.y = m_JumpSpeed;
                    PlayJumpSound();
                    m_Jump = false;
                    m_Jumping = true;
                }
            }
            else
            {
                // In the air, gravity accumulates into the existing vertical speed each fixed
                // step.
                m_MoveDir += Physics.gravity*m_GravityMultiplier*Time.fixedDeltaTime;
            }

            ProgressStepCycle(speed);
            UpdateCameraPosition(speed);
        }

        public void ResetPlayerRotation()
        {
            // Resets both the body and the FOV-kick camera to world alignment, which clears any
            // pitch left on the camera.
            transform.rotation = Quaternion.identity;
            m_FovKick.Camera.transform.rotation = Quaternion.identity;
        }
    }
}
