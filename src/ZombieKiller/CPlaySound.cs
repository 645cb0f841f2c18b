/*
 * Makes each click of the Button on this object play the inspector-chosen menu sound in 2D through
 * the game's sound manager. Awake asserts the Button is present before adding the listener.
 */
using UnityEngine;
using UnityEngine.UI;
using SolvoTix;

namespace ZombieKiller
{
    public class CPlaySound : CExtendedMonoBehaviour
    {
        [SerializeField]
        private EMenuSound audioClipType;

        private Button buttonComp;

        private void Awake()
        {
            buttonComp = GetComponent<Button>();
            CAssert.IsAssigned(buttonComp);
            buttonComp.onClick.AddListener(PlayAudioClip);
        }

        public void PlayAudioClip()
        {
            CZombieKiller.Instance.soundManager.PlayMenuSound2D(audioClipType, 1);
        }
    }
}
