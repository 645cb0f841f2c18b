/*
 * Shows a stat's level as a row of segments, lighting the first N.
 */
using System.Collections.Generic;
using UnityEngine;
using SolvoTix;

namespace ZombieKiller
{
    public class CWeaponPropertyProgressBar : MonoBehaviour
    {
        [SerializeField]
        List<CWeaponPropertyProgressBarElement> progressbarElements;

        int currentLevel;

        public void SetProgressLevel(int pLevel)
        {
            // Out-of-range levels are only logged: above the count every segment lights, below
            // zero none does, and the value is still stored.
            if (pLevel < 0 || pLevel > progressbarElements.Count)
            {
                Debug.Log("Error - wrong progress level " + pLevel);
            }

            for (int i = 0; i < progressbarElements.Count; i++)
            {
                // Segment i lights when pLevel > i, e.g. level 3 of 5 lights segments 0, 1 and 2.
                progressbarElements[i].SetActive(pLevel > i);
            }

            currentLevel = pLevel;
        }

        public int GetCurrentLevel()
        {
            return currentLevel;
        }
    }
}
