// Stand-in for Photon PUN (classic): RoomInfo, a room as the lobby's room list shows it.
using System.Collections.Generic;
using ExitGames.Client.Photon;

/// <summary>
/// A room as listed in the lobby: its name, counts and the custom properties listed for the lobby.
/// </summary>
public class RoomInfo
{
	#region Fields

	internal readonly PhotonRoomState state;

	#endregion

	#region Constructors

	internal RoomInfo(PhotonRoomState pState)
	{
		this.state = pState;
	}

	#endregion

	#region Properties

	public string Name
	{
		get { return this.state.Name; }
	}

	public int PlayerCount
	{
		get { return this.state.Players.Count; }
	}

	public byte MaxPlayers
	{
		get { return this.state.MaxPlayers; }
	}

	public bool IsOpen
	{
		get { return this.state.IsOpen; }
	}

	public bool IsVisible
	{
		get { return this.state.IsVisible; }
	}

	/// <summary>
	/// The custom properties this view of the room shows (a missing key reads as null).
	/// </summary>
	public Hashtable CustomProperties
	{
		get { return this.GetCustomProperties(); }
	}

	#endregion

	#region Protected methods

	/// <summary>
	/// In the lobby list: only the properties listed for the lobby.
	/// </summary>
	protected virtual Hashtable GetCustomProperties()
	{
		Hashtable tmpListed = new Hashtable();
		foreach (string tmpKey in this.state.PropertiesListedInLobby)
		{
			if (tmpKey != null && this.state.Properties.ContainsKey(tmpKey))
			{
				tmpListed[tmpKey] = this.state.Properties[tmpKey];
			}
		}

		return tmpListed;
	}

	#endregion

	public override string ToString()
	{
		return "Room: '" + this.Name + "' " + (this.IsVisible ? "visible" : "hidden") + "," + (this.IsOpen ? "open" : "closed") + " " + this.PlayerCount + "/" + this.MaxPlayers + " players.";
	}
}
