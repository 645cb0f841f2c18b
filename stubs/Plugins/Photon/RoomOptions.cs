// Stand-in for Photon PUN (classic): RoomOptions, TypedLobby and RaiseEventOptions, the settings passed to the server.
using ExitGames.Client.Photon;

/// <summary>
/// Settings of a room being created.
/// </summary>
public class RoomOptions
{
	/// <summary>
	/// Most players the room takes; 0 for no limit.
	/// </summary>
	public byte MaxPlayers;

	public bool IsVisible = true;

	public bool IsOpen = true;

	public Hashtable CustomRoomProperties;

	/// <summary>
	/// Custom property keys shown in the lobby's room list.
	/// </summary>
	public string[] CustomRoomPropertiesForLobby = new string[0];
}

/// <summary>
/// The lobby a room is listed in; the stand-in has the default one only.
/// </summary>
public class TypedLobby
{
	public static readonly TypedLobby Default = new TypedLobby();
}

/// <summary>
/// Options of a raised event; the receivers default to the others.
/// </summary>
public class RaiseEventOptions
{
	public ReceiverGroup Receivers;
}
