// Stand-in for Photon PUN (classic): the enums the game and the stand-in use.

/// <summary>
/// Who runs an RPC. All, AllBuffered and AllViaServer (and MasterClient on the master) include the sender.
/// </summary>
public enum PhotonTargets
{
	All,
	Others,
	MasterClient,
	AllBuffered,
	AllViaServer = 5,
	AllBufferedViaServer = 6,
}

/// <summary>
/// Who gets a raised event; Others (the default) leaves out the sender.
/// </summary>
public enum ReceiverGroup : byte
{
	Others = 0,
	All = 1,
	MasterClient = 2,
}

/// <summary>
/// Photon Cloud regions; none before a region is known.
/// </summary>
public enum CloudRegionCode
{
	eu = 0,
	us = 1,
	asia = 2,
	jp = 3,
	au = 5,
	usw = 6,
	sa = 7,
	cae = 8,
	kr = 9,
	@in = 10,
	ru = 11,
	none = 4,
}

/// <summary>
/// Why a connection ended or failed.
/// </summary>
public enum DisconnectCause
{
	DisconnectByServerTimeout = 1041,
}

/// <summary>
/// Where the client is in its connection and matchmaking workflow.
/// </summary>
public enum ClientState
{
	PeerCreated,
	Authenticating,
	JoinedLobby,
	Joining,
	Joined,
	Leaving,
	Disconnecting,
	Disconnected,
	ConnectedToMaster,
	ConnectingToNameServer,
	ConnectingToMasterserver,
	JoiningLobby,
}
