/*
 * A single progress bar segment that shows or hides its "on" child object, which Awake asserts is
 * assigned.
 */
using UnityEngine;
using SolvoTix;

namespace ZombieKiller
{
    public class CWeaponPropertyProgressBarElement : CExtendedMonoBehaviour
    {
        [SerializeField]
        GameObject on;

        private void Awake()
        {
            CAssert.IsAssigned(on);
        }

        public void SetActive(bool pState)
        {
            on.SetActive(pState);
        }
    }
}
