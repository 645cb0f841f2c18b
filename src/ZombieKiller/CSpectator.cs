/*
 * Makes a crowd member play random reactions forever. Awake builds a CEnemyAnimatorController,
 * sets the State float from isStanding and starts the first reaction. Each reaction rolls 0–99,
 * picks the reaction whose range holds the roll, sets the ReactX/ReactY floats for it, and
 * schedules the next roll 2.5–3.0 s later through the Timer extension.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public class CSpectator : MonoBehaviour
    {
        private enum EReaction { Idle1, Idle2, Clap, Happy, Sad }

        /// <summary>
        /// Static initializers run in textual order, and each range starts at the previous end:
        /// Idle1 0–29, Idle2 30–59, Clap 60–79, Happy 80–89, Sad 90–99. Moving a line above the one
        /// it reads would make it read end 0. The range lengths are percent weights and must total
        /// 100.
        /// </summary>
        private static RangeInt PROB_IDLE1 = new RangeInt(0, 30);
        private static RangeInt PROB_IDLE2 = new RangeInt(PROB_IDLE1.end, 30);
        private static RangeInt PROB_CLAP = new RangeInt(PROB_IDLE2.end, 20);
        private static RangeInt PROB_HAPPY = new RangeInt(PROB_CLAP.end, 10);
        private static RangeInt PROB_SAD = new RangeInt(PROB_HAPPY.end, 10);

        [SerializeField] private bool isStanding = true;

        private CEnemyAnimatorController ac;

        public const string FLOAT_REACT_X = "ReactX";
        public const string FLOAT_REACT_Y = "ReactY";
        public const string FLOAT_STATE = "State";

        private const float REACTION_LENGTH = 2.5f;

        private void Awake()
        {
            ac = new CEnemyAnimatorController(GetComponent<Animator>(), this, transform);
            // State is 1 for a standing spectator and 0 otherwise.
            ac.SetAnimatorFloat(FLOAT_STATE, isStanding ? 1 : 0, 0.5f);
            SetNextReaction();
        }

        private void SetNextReaction()
        {
            // Random.Range with ints excludes the upper bound, so rolls are 0–99. A roll of 72
            // fails the first two ranges and lands in Clap (60–79). The log branch runs only if
            // the ranges stop covering 0–99.
            int roll = UnityEngine.Random.Range(0, 100);

            if (IsInRange(roll, PROB_IDLE1))
            {
                PlayReaction(EReaction.Idle1);
            }
            else if (IsInRange(roll, PROB_IDLE2))
            {
                PlayReaction(EReaction.Idle2);
            }
            else if (IsInRange(roll, PROB_CLAP))
            {
                PlayReaction(EReaction.Clap);
            }
            else if (IsInRange(roll, PROB_HAPPY))
            {
                PlayReaction(EReaction.Happy);
            }
            else if (IsInRange(roll, PROB_SAD))
            {
                PlayReaction(EReaction.Sad);
            }
            else
            {
                Debug.Log("Wrong dice roll: " + roll);
            }

            // The next reaction is rescheduled even after a bad roll, so the loop never stops on
            // its own.
            this.Timer(SetNextReaction, REACTION_LENGTH + UnityEngine.Random.Range(0f, .5f));
        }

        /// <summary>
        /// Each reaction is a point in a two-axis ReactX/ReactY space: Idle1 (0,0), Idle2 (0,-1),
        /// Clap (0,1), Happy (1,0), Sad (-1,0).
        /// </summary>
        private void PlayReaction(EReaction pReaction)
        {
            switch (pReaction)
            {
                case EReaction.Idle1:
                    ac.SetAnimatorFloat(FLOAT_REACT_X, 0, 0.5f);
                    ac.SetAnimatorFloat(FLOAT_REACT_Y, 0, 0.5f);
                    break;
                case EReaction.Idle2:
                    ac.SetAnimatorFloat(FLOAT_REACT_X, 0, 0.5f);
                    ac.SetAnimatorFloat(FLOAT_REACT_Y, -1, 0.5f);
                    break;
                case EReaction.Clap:
                    ac.SetAnimatorFloat(FLOAT_REACT_X, 0, 0.5f);
                    ac.SetAnimatorFloat(FLOAT_REACT_Y, 1, 0.5f);
                    break;
                case EReaction.Happy:
                    ac.SetAnimatorFloat(FLOAT_REACT_X, 1, 0.5f);
                    ac.SetAnimatorFloat(FLOAT_REACT_Y, 0, 0.5f);
                    break;
                case EReaction.Sad:
                    ac.SetAnimatorFloat(FLOAT_REACT_X, -1, 0.5f);
                    ac.SetAnimatorFloat(FLOAT_REACT_Y, 0, 0.5f);
                    break;
            }
        }

        private bool IsInRange(int pValue, RangeInt pRange)
        {
            // The start is inclusive and the end exclusive, so adjacent ranges never share a
            // value.
            return pValue >= pRange.start && pValue < pRange.end;
        }
    }
}
