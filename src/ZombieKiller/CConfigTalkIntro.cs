/*
 * Empty component that adds nothing to CExtendedMonoBehaviour.
 */
using UnityEngine;
using SolvoTix;

namespace ZombieKiller
{
    public class CConfigTalkIntro : CExtendedMonoBehaviour
    {
    }
}
