/*
 * Mirrors a native callback record. k_iCallback repeats the CallbackIdentity number, and the two
 * must stay equal. The one-byte bool keeps the field offsets aligned with the native struct.
 */
using System.Runtime.InteropServices;
using System.Security;

namespace Steamworks
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [CallbackIdentity(3407)]
    public struct UserFavoriteItemsListChanged_t
    {
        public const int k_iCallback = 3407;
        public PublishedFileId_t m_nPublishedFileId;
        public EResult m_eResult;
        [MarshalAs(UnmanagedType.I1)]
        public bool m_bWasAddRequest;
    }
}
