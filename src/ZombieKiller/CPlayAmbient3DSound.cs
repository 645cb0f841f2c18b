/*
 * Starts and stops an inspector-chosen ambient loop as 3D sound on this object. The first
 * PlayAmbient caches the AudioSource the sound manager returns, and later calls restart that same
 * source. StopAmbient only stops the source and keeps it for reuse.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CPlayAmbient3DSound : MonoBehaviour
    {
        private CAudioHandle audioHandle;
        private AudioSource cacheSoundAudioSource;

        [SerializeField]
        private EGameAmbientSoundLoops mapAmpient3dLoop;

        private void Start()
        {
            if (audioHandle == null)
                audioHandle = new CAudioHandle(gameObject);
        }

        public void PlayAmbient()
        {
            // The handle is created here as well as in Start, so a PlayAmbient call that comes
            // first still has one.
            if (audioHandle == null)
                audioHandle = new CAudioHandle(gameObject);

            // Unity's null check also treats a destroyed source as null, so a new loop is
            // requested in that case.
            if (cacheSoundAudioSource == null)
            {
                cacheSoundAudioSource = CZombieKiller.Instance.soundManager.PlayAmbientSound3D(mapAmpient3dLoop, true, audioHandle);
            }
            else
            {
                cacheSoundAudioSource.Play();
            }
        }

        public void StopAmbient()
        {
            if (cacheSoundAudioSource != null)
                cacheSoundAudioSource.Stop();
        }
    }
}
