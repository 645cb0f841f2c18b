/*
 * Walk point that may link to a next point. Its ToString prints the position and the next point,
 * whose own ToString runs too, so the rest of the chain appears in the text.
 */
using UnityEngine;

namespace ZombieKiller
{

    public class CWalkPoint : CExtendedMonoBehaviour
    {
        [SerializeField]
        [Tooltip("Nepovinné. WalkPoint, který musí enemák navštívit po překonání tohoto.")]
        public CWalkPoint nextWalkPoint;

        public override string ToString()
        {
            string tmp = "CWalkPoint: ";
            tmp += transform.position + " | Next: " + nextWalkPoint;
            return tmp;
        }
    }
}
