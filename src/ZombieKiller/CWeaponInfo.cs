/*
 * Tags a scene object with the weapon identifier it represents.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public class CWeaponInfo : MonoBehaviour
    {
        public EWeaponId gun;
    }
}
