/*
 * In Awake, registers every serialized clip with the manager that GetManager returns, so the clips
 * are registered before Start runs.
 */
using UnityEngine;

namespace SolvoTix.Audio
{
    public abstract class CAudioObserverBase : CExtendedMonoBehaviour
    {
        [SerializeField]
        private CAudioClipBase[] clips;

        void Awake()
        {
            for (int i = 0; i < GetClips().Length; i++)
            {
                GetManager().RegisterClip(GetClips()[i]);
            }
        }

        protected CAudioClipBase[] GetClips()
        {
            return clips;
        }

        protected abstract CSoundManagerBase GetManager();
    }
}
