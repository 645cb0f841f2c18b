/*
 * Throwable car that adds nothing to CMutantStone and behaves exactly like it.
 */
using UnityEngine;

namespace ZombieKiller
{

    public class CBigFootCar : CMutantStone
    {

    }
}
