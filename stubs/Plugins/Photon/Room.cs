// Stand-in for Photon PUN (classic): Room, the room the local client is in.
using ExitGames.Client.Photon;

/// <summary>
/// The room the client is in: all its custom properties, and the settings the master may change.
/// </summary>
public class Room : RoomInfo
{
	#region Constructors

	internal Room(PhotonRoomState pState) : base(pState)
	{
	}

	#endregion

	#region Properties

	public new byte MaxPlayers
	{
		get { return this.state.MaxPlayers; }
		set { this.state.MaxPlayers = value; }
	}

	/// <summary>
	/// False: nobody else can join.
	/// </summary>
	public new bool IsOpen
	{
		get { return this.state.IsOpen; }
		set { this.state.IsOpen = value; }
	}

	/// <summary>
	/// False: the room is left out of the lobby list and random matchmaking.
	/// </summary>
	public new bool IsVisible
	{
		get { return this.state.IsVisible; }
		set { this.state.IsVisible = value; }
	}

	#endregion

	#region Protected methods

	/// <summary>
	/// In the room: every custom property.
	/// </summary>
	protected override Hashtable GetCustomProperties()
	{
		return this.state.Properties;
	}

	#endregion
}
