/*
 * Native callback record that reports an authentication outcome for one user id together with a
 * second owner id, laid out to match native memory.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Steamworks
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [CallbackIdentity(143)]
    public struct ValidateAuthTicketResponse_t
    {
        public const int k_iCallback = 143;
        public CSteamID m_SteamID;
        public EAuthSessionResponse m_eAuthSessionResponse;
        public CSteamID m_OwnerSteamID;
    }
}
