/*
 * Native callback record that carries a single float volume. Even a one-field struct keeps
 * sequential layout so it marshals correctly.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Steamworks
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [CallbackIdentity(4002)]
    public struct VolumeHasChanged_t
    {
        public const int k_iCallback = 4002;
        public float m_flNewVolume;
    }
}
