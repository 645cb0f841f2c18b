// Stand-in for Steamworks.NET: the enums that the callback records and the remote storage use.
using System;

namespace Steamworks
{
	/// <summary>
	/// Result of a Steam call (4 bytes, as in the native records).
	/// </summary>
	public enum EResult
	{
		k_EResultOK = 1,
		k_EResultFail = 2,
	}

	/// <summary>
	/// Outcome of an authentication ticket check (4 bytes, as in the native records).
	/// </summary>
	public enum EAuthSessionResponse
	{
		k_EAuthSessionResponseOK = 0,
	}

	/// <summary>
	/// Platforms a remote-storage file is synced to.
	/// </summary>
	[Flags]
	public enum ERemoteStoragePlatform
	{
		k_ERemoteStoragePlatformNone = 0,
		k_ERemoteStoragePlatformWindows = 1 << 0,
		k_ERemoteStoragePlatformAll = -1,
	}
}
