/*
 * Mirrors another weapon property button onto the CWeaponProperty on this object: value, added
 * value, price, progress level and button interactability.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
    public class CHintWeaponPropertyCopy : MonoBehaviour
    {
        [SerializeField] private CWeaponProperty copyFrom;
        private CWeaponProperty copyTo;

        private void Awake()
        {
            copyTo = GetComponent<CWeaponProperty>();
            RefreshValue();
        }

        /// <summary>
        /// Copies once in Awake; later changes to the source appear only after another call.
        /// </summary>
        public void RefreshValue()
        {
            copyTo.value.text = copyFrom.value.text;
            copyTo.valueAdd.text = copyFrom.valueAdd.text;
            copyTo.price.text = copyFrom.price.text;
            copyTo.progressbar.SetProgressLevel(copyFrom.progressbar.GetCurrentLevel());
            bool isInteractable = copyFrom.GetComponent<Button>().interactable;
            copyTo.GetComponent<Button>().interactable = isInteractable;
        }
    }
}
