/*
 * Each physics step combines the body's and the camera's local Euler angles onto this transform
 * and stores the result in EulerRotation for readers.
 */
using UnityEngine;
using SolvoTix;

namespace ZombieKiller
{
    public class CPlayerRotationProjector : MonoBehaviour
    {
        [SerializeField]
        private Transform playerController;
        [SerializeField]
        private Transform firstPersonCharacter;

        /// <summary>
        /// The setter is public, but FixedUpdate overwrites the value on every step.
        /// </summary>
        public Vector3 EulerRotation
        {
            get { return eulerRotation; }
            set { eulerRotation = value; }
        }

        private void Awake()
        {
            CAssert.IsAssigned(playerController);
            CAssert.IsAssigned(firstPersonCharacter);
        }

        private Vector3 eulerRotation;

        private void FixedUpdate()
        {
            // Angles add per component: a body yaw of 90 and a camera pitch of 20 give (20, 90,
            // 0). Reading back returns Unity's normalized angles, so a pitch of 350 plus 20 reads
            // as 10.
            transform.localEulerAngles = playerController.transform.localEulerAngles + firstPersonCharacter.transform.localEulerAngles;

            EulerRotation = transform.localEulerAngles;
        }
    }
}
