/*
 * Gives special-round objects a shared PlaySound entry point. The baby-cry variant plays the
 * BabyCry environment sound in 3D on its own object. Its first call always plays. Later calls
 * start a new one only after the last has finished, and then only on a coin flip.
 */
using UnityEngine;

namespace ZombieKiller
{
    public abstract class CSpecialRoundSoundBase : MonoBehaviour
    {
        public abstract void PlaySound();
    }

    public class CSpecialRoundSoundBabyCry : CSpecialRoundSoundBase
    {
        private CAudioHandle audioHandle;
        private AudioSource cachedSpecialSound;

        private void Awake()
        {
            audioHandle = new CAudioHandle(gameObject);
        }

        public override void PlaySound()
        {
            if (cachedSpecialSound == null)
            {
                cachedSpecialSound = CZombieKiller.Instance.soundManager.PlayEnvironmentSound3D(EGameEnvironmentSounds.BabyCry, audioHandle);
            }
            else
            {
                if (!cachedSpecialSound.isPlaying)
                {
                    // The int overload of Range excludes the maximum, so it yields 0 or 1 and a
                    // replay happens about half the time. Calls made while the sound still plays
                    // do nothing.
                    if (UnityEngine.Random.Range(0, 2) == 0)
                        cachedSpecialSound = CZombieKiller.Instance.soundManager.PlayEnvironmentSound3D(EGameEnvironmentSounds.BabyCry, audioHandle);
                }
            }
        }
    }
}
