/*
 * Native callback record that carries one user id. Its k_iCallback must stay equal to the
 * CallbackIdentity value.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Steamworks
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [CallbackIdentity(1108)]
    public struct UserStatsUnloaded_t
    {
        public const int k_iCallback = 1108;
        public CSteamID m_steamIDUser;
    }
}
