/*
 * Turns off the whole Animator as soon as the state carrying this behaviour is entered, so nothing
 * on it animates further.
 */
using UnityEngine;

namespace SolvoTix
{
    public class CAnimationDisableOnEnter : StateMachineBehaviour
    {
        //na animaci se slotuje tenhle skript
        //pokud chces ladit/resit tak vypni animator != ale animacni state

        public override void OnStateEnter(Animator pAnimator, AnimatorStateInfo pStateInfo, int pLayerIndex)
        {
            pAnimator.enabled = false;
        }
    }
}
