// Stand-in for Photon PUN (classic): the game server, run in-process on this machine (no PUN type of its own).
using System;
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;

/// <summary>
/// The in-process game server: the rooms of every game version, matchmaking, and the players in
/// them. The local client is the only real one; the internal "Remote" methods let a test act as
/// other clients (a room made by someone else, a player joining or leaving, their events and RPCs).
/// </summary>
internal static class PhotonLocalServer
{
	#region Constants

	/// <summary>
	/// The region the server answers the best-region ping with.
	/// </summary>
	internal const CloudRegionCode Region = CloudRegionCode.eu;

	internal const short ErrorGameIdAlreadyExists = 32766;
	internal const short ErrorGameFull = 32765;
	internal const short ErrorGameClosed = 32764;
	internal const short ErrorNoRandomMatchFound = 32760;
	internal const short ErrorGameDoesNotExist = 32758;

	#endregion

	#region Fields

	private static readonly List<PhotonRoomState> rooms = new List<PhotonRoomState>();

	#endregion

	#region Server

	internal static PhotonRoomState FindRoom(string pName, string pGameVersion)
	{
		return rooms.FirstOrDefault(pRoom => pRoom.Name == pName && pRoom.GameVersion == pGameVersion);
	}

	/// <summary>
	/// The oldest joinable, visible room of the version with the expected MaxPlayers (0: any)
	/// and all the expected custom properties.
	/// </summary>
	internal static PhotonRoomState FindRandomRoom(string pGameVersion, Hashtable pExpected, byte pExpectedMaxPlayers)
	{
		foreach (PhotonRoomState tmpRoom in rooms)
		{
			if (tmpRoom.GameVersion != pGameVersion || !tmpRoom.IsVisible || !tmpRoom.IsJoinable)
			{
				continue;
			}

			if (pExpectedMaxPlayers != 0 && tmpRoom.MaxPlayers != pExpectedMaxPlayers)
			{
				continue;
			}

			if (pExpected.All(pEntry => tmpRoom.Properties.ContainsKey(pEntry.Key) && ValuesEqual(tmpRoom.Properties[pEntry.Key], pEntry.Value)))
			{
				return tmpRoom;
			}
		}

		return null;
	}

	internal static PhotonRoomState CreateRoom(string pName, string pGameVersion, RoomOptions pOptions)
	{
		PhotonRoomState tmpRoom = new PhotonRoomState(pName, pGameVersion, pOptions);
		rooms.Add(tmpRoom);
		return tmpRoom;
	}

	/// <summary>
	/// Takes the player out of the room; an empty room is closed down. Returns true when the master changed.
	/// </summary>
	internal static bool RemovePlayer(PhotonRoomState pRoom, PhotonPlayer pPlayer)
	{
		bool tmpMasterSwitched = pRoom.RemovePlayer(pPlayer);
		if (pRoom.Players.Count == 0)
		{
			pRoom.IsRemoved = true;
			rooms.Remove(pRoom);
		}

		return tmpMasterSwitched;
	}

	internal static RoomInfo[] ListRooms(string pGameVersion)
	{
		return rooms.Where(pRoom => pRoom.GameVersion == pGameVersion && pRoom.IsVisible).Select(pRoom => new RoomInfo(pRoom)).ToArray();
	}

	internal static void Reset()
	{
		foreach (PhotonRoomState tmpRoom in rooms)
		{
			tmpRoom.IsRemoved = true;
		}

		rooms.Clear();
	}

	#endregion

	#region Remote clients (for tests)

	/// <summary>
	/// Another client creates a room of the local client's game version and waits in it as master.
	/// Returns the room's name (generated when pName is null), or null when the name is taken.
	/// </summary>
	internal static string RemoteCreateRoom(string pName, RoomOptions pOptions, string pNickName, Hashtable pPlayerProperties)
	{
		string tmpName = string.IsNullOrEmpty(pName) ? Guid.NewGuid().ToString() : pName;
		if (FindRoom(tmpName, PhotonNetwork.gameVersion) != null)
		{
			return null;
		}

		PhotonRoomState tmpRoom = CreateRoom(tmpName, PhotonNetwork.gameVersion, pOptions ?? new RoomOptions());
		tmpRoom.AddPlayer(NewRemotePlayer(pNickName, pPlayerProperties));
		NotifyLobby();
		return tmpName;
	}

	/// <summary>
	/// Another client joins the local client's room (OnPhotonPlayerConnected next frame).
	/// Returns its player, or null when the client is in no room or the room takes nobody more.
	/// </summary>
	internal static PhotonPlayer RemoteJoinRoom(string pNickName, Hashtable pPlayerProperties)
	{
		Room tmpRoom = PhotonNetwork.room;
		if (tmpRoom == null || !tmpRoom.state.IsJoinable)
		{
			return null;
		}

		PhotonPlayer tmpPlayer = NewRemotePlayer(pNickName, pPlayerProperties);
		tmpRoom.state.AddPlayer(tmpPlayer);
		PhotonNetwork.NotifyPlayerConnected(tmpPlayer);
		return tmpPlayer;
	}

	/// <summary>
	/// Another client leaves its room (in the local client's room: OnPhotonPlayerDisconnected,
	/// and OnMasterClientSwitched when it was the master).
	/// </summary>
	internal static void RemoteLeaveRoom(PhotonPlayer pPlayer)
	{
		PhotonRoomState tmpRoom = rooms.FirstOrDefault(pRoom => pRoom.Players.Contains(pPlayer));
		if (tmpRoom == null || pPlayer.IsLocal)
		{
			return;
		}

		bool tmpMasterSwitched = RemovePlayer(tmpRoom, pPlayer);
		if (PhotonNetwork.room != null && PhotonNetwork.room.state == tmpRoom)
		{
			PhotonNetwork.NotifyPlayerDisconnected(pPlayer, tmpMasterSwitched);
		}
		else
		{
			NotifyLobby();
		}
	}

	/// <summary>
	/// Another player of the local client's room raises an event that reaches this client (next frame).
	/// </summary>
	internal static void RemoteRaiseEvent(PhotonPlayer pSender, byte pEventCode, object pEventContent)
	{
		if (IsInLocalRoom(pSender))
		{
			PhotonNetwork.DeliverEvent(pEventCode, pEventContent, pSender.ID);
		}
	}

	/// <summary>
	/// Another player of the local client's room sends an RPC to the view with that id (runs next frame).
	/// </summary>
	internal static void RemoteRPC(PhotonPlayer pSender, int pViewId, string pMethodName, params object[] pParameters)
	{
		if (!IsInLocalRoom(pSender))
		{
			return;
		}

		PhotonNetwork.Schedule(() =>
		{
			PhotonView tmpView = PhotonNetwork.GetPhotonView(pViewId);
			if (tmpView == null)
			{
				UnityEngine.Debug.LogWarning("Received RPC \"" + pMethodName + "\" for viewID " + pViewId + " but this PhotonView does not exist!");
				return;
			}

			if (PhotonNetwork.inRoom)
			{
				PhotonNetwork.ExecuteRpc(tmpView, pMethodName, pParameters);
			}
		});
	}

	/// <summary>
	/// The master of the local client's room (another player) loads a scene; with
	/// automaticallySyncScene the local client loads it too (next frame).
	/// </summary>
	internal static void RemoteLoadLevel(PhotonPlayer pMaster, string pLevelName)
	{
		if (!IsInLocalRoom(pMaster) || PhotonNetwork.room.state.MasterClientId != pMaster.ID)
		{
			return;
		}

		PhotonNetwork.room.state.Properties["curScn"] = pLevelName;
		PhotonNetwork.NotifyMasterLoadedLevel(pLevelName);
	}

	/// <summary>
	/// The connection to the server is lost (OnConnectionFail, then OnDisconnectedFromPhoton; next frame).
	/// </summary>
	internal static void DropConnection(DisconnectCause pCause)
	{
		PhotonNetwork.FailConnection(pCause);
	}

	#endregion

	#region Private methods

	private static PhotonPlayer NewRemotePlayer(string pNickName, Hashtable pPlayerProperties)
	{
		PhotonPlayer tmpPlayer = new PhotonPlayer(false, 0, pNickName);
		tmpPlayer.SetCustomProperties(pPlayerProperties);
		return tmpPlayer;
	}

	private static bool IsInLocalRoom(PhotonPlayer pPlayer)
	{
		return pPlayer != null && !pPlayer.IsLocal && PhotonNetwork.room != null && PhotonNetwork.room.state.Players.Contains(pPlayer);
	}

	/// <summary>
	/// A client in the lobby hears that the room list changed (next frame).
	/// </summary>
	private static void NotifyLobby()
	{
		if (PhotonNetwork.insideLobby)
		{
			PhotonNetwork.Schedule(() =>
			{
				if (PhotonNetwork.insideLobby)
				{
					PhotonNetwork.SendCallback(pBehaviour => pBehaviour.OnReceivedRoomListUpdate());
				}
			});
		}
	}

	/// <summary>
	/// Property values compare as the wire sends them: enums and integers by number, the rest with Equals.
	/// </summary>
	private static bool ValuesEqual(object pLeft, object pRight)
	{
		if (pLeft == null || pRight == null)
		{
			return pLeft == null && pRight == null;
		}

		if (IsIntegral(pLeft) && IsIntegral(pRight))
		{
			return Convert.ToInt64(pLeft) == Convert.ToInt64(pRight);
		}

		return pLeft.Equals(pRight);
	}

	private static bool IsIntegral(object pValue)
	{
		return pValue is Enum || pValue is byte || pValue is sbyte || pValue is short || pValue is ushort || pValue is int || pValue is uint || pValue is long;
	}

	#endregion
}
