/*
 * Mirrors a native callback record with offsets pinned by hand. The 8-byte id fills bytes 0 to 7,
 * the result fills 8 to 11, and the user id starts at 12.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Steamworks
{
    [StructLayout(LayoutKind.Explicit, Pack = 4)]
    [CallbackIdentity(1101)]
    public struct UserStatsReceived_t
    {
        public const int k_iCallback = 1101;

        [FieldOffset(0)]
        public ulong m_nGameID;

        [FieldOffset(8)]
        public EResult m_eResult;

        [FieldOffset(12)]
        public CSteamID m_steamIDUser;
    }
}
