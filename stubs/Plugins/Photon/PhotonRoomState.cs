// Stand-in for Photon PUN (classic): a room as the in-process game server keeps it (no PUN type of its own).
using System.Collections.Generic;
using ExitGames.Client.Photon;

/// <summary>
/// One room on the in-process server: settings, custom properties, players and master client.
/// </summary>
internal sealed class PhotonRoomState
{
	#region Fields

	internal readonly string Name;
	internal readonly string GameVersion;
	internal readonly Hashtable Properties;
	internal readonly string[] PropertiesListedInLobby;
	internal readonly List<PhotonPlayer> Players = new List<PhotonPlayer>();

	internal byte MaxPlayers;
	internal bool IsOpen;
	internal bool IsVisible;
	internal bool IsRemoved;
	internal int MasterClientId;

	private int lastActorNumber;

	#endregion

	#region Constructors

	internal PhotonRoomState(string pName, string pGameVersion, RoomOptions pOptions)
	{
		this.Name = pName;
		this.GameVersion = pGameVersion;
		this.MaxPlayers = pOptions.MaxPlayers;
		this.IsOpen = pOptions.IsOpen;
		this.IsVisible = pOptions.IsVisible;
		this.Properties = pOptions.CustomRoomProperties != null ? (Hashtable)pOptions.CustomRoomProperties.Clone() : new Hashtable();
		this.PropertiesListedInLobby = pOptions.CustomRoomPropertiesForLobby != null ? (string[])pOptions.CustomRoomPropertiesForLobby.Clone() : new string[0];
	}

	#endregion

	#region Properties

	/// <summary>
	/// True when one more player may join.
	/// </summary>
	internal bool IsJoinable
	{
		get { return !this.IsRemoved && this.IsOpen && (this.MaxPlayers == 0 || this.Players.Count < this.MaxPlayers); }
	}

	#endregion

	#region Methods

	/// <summary>
	/// Adds the player with the next actor number; the first player becomes the master client.
	/// </summary>
	internal void AddPlayer(PhotonPlayer pPlayer)
	{
		pPlayer.ID = ++this.lastActorNumber;
		this.Players.Add(pPlayer);
		if (this.MasterClientId == 0)
		{
			this.MasterClientId = pPlayer.ID;
		}
	}

	/// <summary>
	/// Removes the player; returns true when the master client changed to another player.
	/// </summary>
	internal bool RemovePlayer(PhotonPlayer pPlayer)
	{
		this.Players.Remove(pPlayer);
		if (pPlayer.ID != this.MasterClientId)
		{
			return false;
		}

		int tmpLowest = 0;
		foreach (PhotonPlayer tmpPlayer in this.Players)
		{
			if (tmpLowest == 0 || tmpPlayer.ID < tmpLowest)
			{
				tmpLowest = tmpPlayer.ID;
			}
		}

		this.MasterClientId = tmpLowest;
		return tmpLowest != 0;
	}

	#endregion
}
