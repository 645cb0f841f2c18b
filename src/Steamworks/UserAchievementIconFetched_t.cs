/*
 * Mirrors a native callback record so the interop layer can copy it field by field. Its layout,
 * its fixed 128-character name buffer and its one-byte bool have to match the native struct
 * exactly.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Steamworks
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [CallbackIdentity(1109)]
    public struct UserAchievementIconFetched_t
    {
        public const int k_iCallback = 1109;
        public CGameID m_nGameID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string m_rgchAchievementName;
        [MarshalAs(UnmanagedType.I1)]
        public bool m_bAchieved;
        public int m_nIconHandle;
    }
}
