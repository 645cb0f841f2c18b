/*
 * Sequential layout packed to 4 bytes puts the result right after the 8-byte id, at offset 8,
 * which matches the native record.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Steamworks
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [CallbackIdentity(1102)]
    public struct UserStatsStored_t
    {
        public const int k_iCallback = 1102;
        public ulong m_nGameID;
        public EResult m_eResult;
    }
}
