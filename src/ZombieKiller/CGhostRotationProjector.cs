/*
 * Each fixed step reads this object's local Euler angles and projects them onto three assigned
 * transforms: the head gets a damped yaw and a clamped pitch, the gun gets only the clamped pitch,
 * and the wheelchair copies the full yaw. Awake asserts all three references are assigned before
 * FixedUpdate uses them.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public class CGhostRotationProjector : MonoBehaviour
    {
        [SerializeField] private Transform ghostHead;
        [SerializeField] private Transform ghostGun;
        [SerializeField] private Transform ghostWheelChair;

        void Awake()
        {
            CAssert.IsAssigned( ghostGun );
            CAssert.IsAssigned( ghostHead );
            CAssert.IsAssigned( ghostWheelChair );
        }

        void FixedUpdate()
        {
            Vector3 cameraEuler = transform.localEulerAngles;
            float   minMovement = 2.5f;
            float   yAxisRotation;
            float   xAxisRotation;
            float   cameraEulerX = cameraEuler.x;
            // Yaw at or above 180 is read as a turn to the negative side and moves toward 360 by
            // the gap divided by 2.5 (300 becomes 300 + 60 / 2.5 = 324), while smaller yaw is
            // halved (90 becomes 45), so the head follows only part of the turn.
            if (cameraEuler.y >= 180)
                yAxisRotation = ( cameraEuler.y + ( 360 - cameraEuler.y ) / minMovement );
            else
                yAxisRotation = cameraEuler.y / 2;

            float xAxisFactor = 30;
            // Wrapped pitch is held at 300 or higher (360 - 2 * 30) and positive pitch is capped
            // at 30, so 250 becomes 300, 45 becomes 30 and 10 stays 10.
            if (cameraEuler.x >= 180)
            {
                if (cameraEulerX <= ( 360 - xAxisFactor * 2 ))
                    cameraEulerX = ( 360 - xAxisFactor * 2 );
            }
            else if (cameraEuler.x >= xAxisFactor)
                cameraEulerX = ( 0 + xAxisFactor );

            xAxisRotation = cameraEulerX;

            ghostHead.localEulerAngles = new Vector3( xAxisRotation, yAxisRotation, 0 );
            ghostGun.localEulerAngles  = new Vector3( xAxisRotation, 0, 0 );
            ghostWheelChair.localEulerAngles = new Vector3( 0, cameraEuler.y, 0 );
        }
    }
}
