/*
 * Toggles between an on image and an off image when its Button is clicked, and uses that state as
 * a sound switch: on restores the master volume from settings, off sets it to zero.
 */
using SolvoTix;
using SolvoTix.Actor.Zombie;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
    public class CMenuCheckBox : MonoBehaviour
    {
        [SerializeField, Tooltip("Povinne.Obrazek pro stav buttonu v off mode")]
        GameObject imageForOff;
        [SerializeField, Tooltip("Povinne.Obrazek pro stav buttonu v on mode")]
        GameObject imageForOn;
        [SerializeField, Tooltip("Nepovinne.Obrazek pozadi pro stav buttonu v off mode.")]
        GameObject imageBackgroundForOff;

        [SerializeField, Tooltip("Stav checkboxu")]
        public bool isOn = true;

        void Awake()
        {
            CAssert.IsAssigned(imageForOff);
            CAssert.IsAssigned(imageForOn);

            // Applies the serialized isOn to the images before any click, so the starting look
            // matches the inspector value.
            RefreshState();

            //naplnime on click button
            Button _button = gameObject.GetComponent<Button>();
            // Needs a Button on the same GameObject; without one, GetComponent returns null and
            // AddListener throws.
            _button.onClick.AddListener(ButtonOnClick);
        }

        public void RefreshState()
        {
            imageForOn.SetActive(isOn);
            imageForOff.SetActive(!isOn);

            // The background image is optional and follows the off image.
            if (imageBackgroundForOff != null)
                imageBackgroundForOff.SetActive(!isOn);
        }

        protected void ButtonOnClick()
        {
            ChangeState();
        }

        private void ChangeState()
        {
            isOn = !isOn;
            RefreshState();

            if (isOn)
            {
                // Turning back on copies the configured settings volume, not a remembered one, so
                // a volume set directly on soundManager before muting is not restored.
                CSingleton<CZombieKiller>.Instance.soundManager.MasterVolume = CSingleton<CZombieKiller>.Instance.settings.MasterVolume;
            }
            else
            {
                CSingleton<CZombieKiller>.Instance.soundManager.MasterVolume = 0f;
            }
        }
    }
}
