// Stand-in for Photon PUN (classic): PhotonNetwork, the client API, talking to an in-process game server on this machine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ExitGames.Client.Photon;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The client: connection, lobby, matchmaking, rooms, events and RPCs. The game server is the
/// in-process <see cref="PhotonLocalServer"/>; its answers (the callbacks on every
/// Photon.PunBehaviour in the scene, events, RPCs via the server) arrive on later frames,
/// delivered by the hidden <see cref="PhotonHandler"/>.
/// </summary>
public static class PhotonNetwork
{
	#region Types

	public delegate void EventCallback(byte eventCode, object content, int senderId);

	#endregion

	#region Constants

	/// <summary>
	/// PlayerPrefs key of the region found by the last best-region ping.
	/// </summary>
	private const string BestRegionPrefsKey = "PUNCloudBestRegion";

	/// <summary>
	/// Room property that holds the master's scene when automaticallySyncScene is on.
	/// </summary>
	private const string CurrentSceneProperty = "curScn";

	#endregion

	#region Fields

	/// <summary>
	/// Called for every event received (a field, so callers may test it against null).
	/// </summary>
	public static EventCallback OnEventCall;

	/// <summary>
	/// True: after connecting (or leaving a room) the client enters the lobby instead of staying on the master server.
	/// </summary>
	public static bool autoJoinLobby = true;

	/// <summary>
	/// True: LoadLevel on the master makes the other clients of the room load the same scene.
	/// </summary>
	public static bool automaticallySyncScene;

	private static readonly PhotonPlayer localPlayer = new PhotonPlayer(true, -1, string.Empty);
	private static readonly Dictionary<int, PhotonView> photonViewList = new Dictionary<int, PhotonView>();
	private static readonly Queue<Action> pending = new Queue<Action>();
	private static PhotonHandler handler;
	private static int connectionEpoch;
	private static ClientState clientState = ClientState.PeerCreated;
	private static Room currentRoom;
	private static CloudRegionCode cloudRegion = CloudRegionCode.none;

	#endregion

	#region Properties

	public static string gameVersion { get; set; }

	public static ClientState connectionStateDetailed
	{
		get
		{
			CheckWorld();
			return clientState;
		}
		private set
		{
			clientState = value;
		}
	}

	/// <summary>
	/// True while connected to a server (also while authenticating or switching).
	/// </summary>
	public static bool connected
	{
		get
		{
			ClientState tmpState = connectionStateDetailed;
			return tmpState != ClientState.PeerCreated && tmpState != ClientState.Disconnected && tmpState != ClientState.ConnectingToNameServer;
		}
	}

	/// <summary>
	/// True when operations (join, create, leave...) may be called.
	/// </summary>
	public static bool connectedAndReady
	{
		get
		{
			ClientState tmpState = connectionStateDetailed;
			return tmpState == ClientState.ConnectedToMaster || tmpState == ClientState.JoinedLobby || tmpState == ClientState.Joined;
		}
	}

	public static bool insideLobby
	{
		get { return connectionStateDetailed == ClientState.JoinedLobby; }
	}

	public static bool inRoom
	{
		get { return connectionStateDetailed == ClientState.Joined && room != null; }
	}

	public static bool isMasterClient
	{
		get { return room != null && room.state.MasterClientId == localPlayer.ID; }
	}

	/// <summary>
	/// The room the client is in; null outside a room.
	/// </summary>
	public static Room room
	{
		get
		{
			CheckWorld();
			return currentRoom;
		}
		private set
		{
			currentRoom = value;
		}
	}

	/// <summary>
	/// The local player (ID -1 outside a room).
	/// </summary>
	public static PhotonPlayer player
	{
		get
		{
			CheckWorld();
			return localPlayer;
		}
	}

	public static string playerName
	{
		get { return player.NickName; }
		set { player.NickName = value; }
	}

	/// <summary>
	/// Every player in the room, the local one included, by ID; empty outside a room.
	/// </summary>
	public static PhotonPlayer[] playerList
	{
		get { return room != null ? room.state.Players.OrderBy(pPlayer => pPlayer.ID).ToArray() : new PhotonPlayer[0]; }
	}

	/// <summary>
	/// The other players in the room, by ID; empty outside a room.
	/// </summary>
	public static PhotonPlayer[] otherPlayers
	{
		get { return playerList.Where(pPlayer => !pPlayer.IsLocal).ToArray(); }
	}

	/// <summary>
	/// The region the client is connected to; none when not connected.
	/// </summary>
	public static CloudRegionCode CloudRegion
	{
		get
		{
			CheckWorld();
			return cloudRegion;
		}
		private set
		{
			cloudRegion = value;
		}
	}

	#endregion

	#region Connection

	/// <summary>
	/// Connects to the best region's master server (the in-process server). Next frame:
	/// OnConnectedToPhoton; the frame after: OnConnectedToMaster, or OnJoinedLobby then
	/// OnReceivedRoomListUpdate when autoJoinLobby is on. Only clients of the same game version meet.
	/// </summary>
	public static bool ConnectUsingSettings(string pGameVersion)
	{
		CheckWorld();
		if (connectionStateDetailed != ClientState.PeerCreated && connectionStateDetailed != ClientState.Disconnected)
		{
			Debug.LogWarning("ConnectUsingSettings() failed. Can only connect while in state 'Disconnected'. Current state: " + connectionStateDetailed);
			return false;
		}

		gameVersion = pGameVersion;
		connectionStateDetailed = ClientState.ConnectingToNameServer;
		int tmpEpoch = connectionEpoch;
		Schedule(() =>
		{
			if (tmpEpoch != connectionEpoch)
			{
				return;
			}

			CloudRegion = BestRegion();
			connectionStateDetailed = ClientState.Authenticating;
			SendCallback(pBehaviour => pBehaviour.OnConnectedToPhoton());
			Schedule(() =>
			{
				if (tmpEpoch == connectionEpoch && connectionStateDetailed == ClientState.Authenticating)
				{
					ArriveOnMaster();
				}
			});
		});
		return true;
	}

	/// <summary>
	/// Leaves the room (OnLeftRoom) and the server (OnDisconnectedFromPhoton) on the next frame.
	/// </summary>
	public static void Disconnect()
	{
		CheckWorld();
		if (connectionStateDetailed == ClientState.PeerCreated || connectionStateDetailed == ClientState.Disconnected)
		{
			return;
		}

		connectionEpoch++;
		connectionStateDetailed = ClientState.Disconnecting;
		int tmpEpoch = connectionEpoch;
		Schedule(() =>
		{
			if (tmpEpoch == connectionEpoch)
			{
				EndConnection(null);
			}
		});
	}

	#endregion

	#region Lobby

	/// <summary>
	/// From the master server into the lobby: OnJoinedLobby, then OnReceivedRoomListUpdate.
	/// </summary>
	public static bool JoinLobby()
	{
		CheckWorld();
		if (connectionStateDetailed != ClientState.ConnectedToMaster)
		{
			Debug.LogWarning("JoinLobby() failed. Client is not on the master server (state: " + connectionStateDetailed + ").");
			return false;
		}

		connectionStateDetailed = ClientState.JoiningLobby;
		Schedule(() =>
		{
			if (connectionStateDetailed == ClientState.JoiningLobby)
			{
				EnterLobby();
			}
		});
		return true;
	}

	/// <summary>
	/// The visible rooms of this game version, as the lobby lists them.
	/// </summary>
	public static RoomInfo[] GetRoomList()
	{
		if (!connected || inRoom)
		{
			return new RoomInfo[0];
		}

		return PhotonLocalServer.ListRooms(gameVersion);
	}

	#endregion

	#region Matchmaking

	/// <summary>
	/// Creates a room (a generated name when pRoomName is null) and joins it as master client:
	/// OnCreatedRoom then OnJoinedRoom, or OnPhotonCreateRoomFailed when the name is taken.
	/// </summary>
	public static bool CreateRoom(string pRoomName, RoomOptions pRoomOptions, TypedLobby pTypedLobby)
	{
		CheckWorld();
		if (!CheckReadyForMatchmaking("CreateRoom"))
		{
			return false;
		}

		RoomOptions tmpOptions = pRoomOptions ?? new RoomOptions();
		string tmpVersion = gameVersion;
		ClientState tmpReturnState = StartJoining();
		Schedule(() =>
		{
			if (connectionStateDetailed != ClientState.Joining)
			{
				return;
			}

			string tmpName = string.IsNullOrEmpty(pRoomName) ? Guid.NewGuid().ToString() : pRoomName;
			if (PhotonLocalServer.FindRoom(tmpName, tmpVersion) != null)
			{
				FailJoining(tmpReturnState, pBehaviour => pBehaviour.OnPhotonCreateRoomFailed(new object[] { PhotonLocalServer.ErrorGameIdAlreadyExists, "A game with the specified id already exist." }));
				return;
			}

			EnterRoom(PhotonLocalServer.CreateRoom(tmpName, tmpVersion, tmpOptions), true);
		});
		return true;
	}

	/// <summary>
	/// Joins the named room: OnJoinedRoom, or OnPhotonJoinRoomFailed when it does not exist, is closed or full.
	/// </summary>
	public static bool JoinRoom(string pRoomName)
	{
		CheckWorld();
		if (!CheckReadyForMatchmaking("JoinRoom"))
		{
			return false;
		}

		string tmpVersion = gameVersion;
		ClientState tmpReturnState = StartJoining();
		Schedule(() =>
		{
			if (connectionStateDetailed != ClientState.Joining)
			{
				return;
			}

			PhotonRoomState tmpRoom = PhotonLocalServer.FindRoom(pRoomName, tmpVersion);
			object[] tmpError = null;
			if (tmpRoom == null)
			{
				tmpError = new object[] { PhotonLocalServer.ErrorGameDoesNotExist, "Game does not exist" };
			}
			else if (!tmpRoom.IsOpen)
			{
				tmpError = new object[] { PhotonLocalServer.ErrorGameClosed, "Game closed" };
			}
			else if (!tmpRoom.IsJoinable)
			{
				tmpError = new object[] { PhotonLocalServer.ErrorGameFull, "Game full" };
			}

			if (tmpError != null)
			{
				FailJoining(tmpReturnState, pBehaviour => pBehaviour.OnPhotonJoinRoomFailed(tmpError));
				return;
			}

			EnterRoom(tmpRoom, false);
		});
		return true;
	}

	/// <summary>
	/// Joins a random open, visible room of this game version whose custom properties hold all
	/// the expected ones and whose MaxPlayers is pExpectedMaxPlayers (0: any): OnJoinedRoom, or
	/// OnPhotonRandomJoinFailed when there is none.
	/// </summary>
	public static bool JoinRandomRoom(Hashtable pExpectedCustomRoomProperties, byte pExpectedMaxPlayers)
	{
		CheckWorld();
		if (!CheckReadyForMatchmaking("JoinRandomRoom"))
		{
			return false;
		}

		Hashtable tmpExpected = pExpectedCustomRoomProperties != null ? (Hashtable)pExpectedCustomRoomProperties.Clone() : new Hashtable();
		string tmpVersion = gameVersion;
		ClientState tmpReturnState = StartJoining();
		Schedule(() =>
		{
			if (connectionStateDetailed != ClientState.Joining)
			{
				return;
			}

			PhotonRoomState tmpRoom = PhotonLocalServer.FindRandomRoom(tmpVersion, tmpExpected, pExpectedMaxPlayers);
			if (tmpRoom == null)
			{
				FailJoining(tmpReturnState, pBehaviour => pBehaviour.OnPhotonRandomJoinFailed(new object[] { PhotonLocalServer.ErrorNoRandomMatchFound, "No match found" }));
				return;
			}

			EnterRoom(tmpRoom, false);
		});
		return true;
	}

	/// <summary>
	/// Leaves the room: OnLeftRoom next frame, then back on the master server (OnConnectedToMaster,
	/// or OnJoinedLobby and OnReceivedRoomListUpdate when autoJoinLobby is on).
	/// </summary>
	public static bool LeaveRoom()
	{
		CheckWorld();
		if (!inRoom)
		{
			Debug.LogWarning("PhotonNetwork.LeaveRoom() failed. The client is not in a room (state: " + connectionStateDetailed + ").");
			return false;
		}

		connectionStateDetailed = ClientState.Leaving;
		Schedule(() =>
		{
			if (connectionStateDetailed != ClientState.Leaving)
			{
				return;
			}

			LeaveServerRoom();
			connectionStateDetailed = ClientState.ConnectingToMasterserver;
			SendCallback(pBehaviour => pBehaviour.OnLeftRoom());
			Schedule(() =>
			{
				if (connectionStateDetailed == ClientState.ConnectingToMasterserver)
				{
					ArriveOnMaster();
				}
			});
		});
		return true;
	}

	#endregion

	#region Players, scenes and events

	/// <summary>
	/// Merges properties into the local player's (a key set to null is removed); the room's players see them.
	/// </summary>
	public static void SetPlayerCustomProperties(Hashtable pCustomProperties)
	{
		CheckWorld();
		localPlayer.SetCustomProperties(pCustomProperties);
	}

	/// <summary>
	/// Loads the scene. On the master with automaticallySyncScene, the room's players load it too.
	/// </summary>
	public static void LoadLevel(string pLevelName)
	{
		CheckWorld();
		if (automaticallySyncScene && isMasterClient)
		{
			room.state.Properties[CurrentSceneProperty] = pLevelName;
		}

		SceneManager.LoadScene(pLevelName);
	}

	/// <summary>
	/// Sends an event to the room. The sender's own OnEventCall gets it (next frame) only when the
	/// receivers include it: ReceiverGroup.All, or MasterClient on the master. No options: the others only.
	/// </summary>
	public static bool RaiseEvent(byte pEventCode, object pEventContent, bool pSendReliable, RaiseEventOptions pOptions)
	{
		CheckWorld();
		if (!inRoom || pEventCode >= 200)
		{
			Debug.LogWarning("RaiseEvent() failed. Your event is not being sent! Check if your are in a Room and the eventCode is below 200.");
			return false;
		}

		ReceiverGroup tmpReceivers = pOptions != null ? pOptions.Receivers : ReceiverGroup.Others;
		bool tmpToSelf = tmpReceivers == ReceiverGroup.All || (tmpReceivers == ReceiverGroup.MasterClient && isMasterClient);
		if (tmpToSelf)
		{
			DeliverEvent(pEventCode, pEventContent, localPlayer.ID);
		}

		return true;
	}

	#endregion

	#region Internal: delivery

	/// <summary>
	/// Runs pStep on a later frame (the next handler Update).
	/// </summary>
	internal static void Schedule(Action pStep)
	{
		EnsureHandler();
		pending.Enqueue(pStep);
	}

	/// <summary>
	/// Runs the steps queued before this frame; steps they queue wait for the next frame.
	/// </summary>
	internal static void RunPending()
	{
		for (int tmpCount = pending.Count; tmpCount > 0 && pending.Count > 0; tmpCount--)
		{
			Action tmpStep = pending.Dequeue();
			try
			{
				tmpStep();
			}
			catch (Exception tmpException)
			{
				Debug.LogException(tmpException);
			}
		}
	}

	/// <summary>
	/// Calls a callback on every Photon.PunBehaviour in the scene.
	/// </summary>
	internal static void SendCallback(Action<Photon.PunBehaviour> pCallback)
	{
		foreach (Photon.PunBehaviour tmpBehaviour in UnityEngine.Object.FindObjectsOfType<Photon.PunBehaviour>())
		{
			if (tmpBehaviour == null)
			{
				continue;
			}

			try
			{
				pCallback(tmpBehaviour);
			}
			catch (Exception tmpException)
			{
				Debug.LogException(tmpException);
			}
		}
	}

	/// <summary>
	/// Delivers an event to OnEventCall on the next frame, if the client is still in the room.
	/// </summary>
	internal static void DeliverEvent(byte pEventCode, object pEventContent, int pSenderId)
	{
		Room tmpRoom = room;
		Schedule(() =>
		{
			if (room == tmpRoom && inRoom && OnEventCall != null)
			{
				OnEventCall(pEventCode, pEventContent, pSenderId);
			}
		});
	}

	/// <summary>
	/// The server's view of a remote player joining the client's room: OnPhotonPlayerConnected next frame.
	/// </summary>
	internal static void NotifyPlayerConnected(PhotonPlayer pPlayer)
	{
		Room tmpRoom = room;
		Schedule(() =>
		{
			if (room == tmpRoom && inRoom)
			{
				SendCallback(pBehaviour => pBehaviour.OnPhotonPlayerConnected(pPlayer));
			}
		});
	}

	/// <summary>
	/// A remote player left the client's room: OnPhotonPlayerDisconnected, and OnMasterClientSwitched when the master changed.
	/// </summary>
	internal static void NotifyPlayerDisconnected(PhotonPlayer pPlayer, bool pMasterSwitched)
	{
		Room tmpRoom = room;
		Schedule(() =>
		{
			if (room != tmpRoom || !inRoom)
			{
				return;
			}

			SendCallback(pBehaviour => pBehaviour.OnPhotonPlayerDisconnected(pPlayer));
			if (pMasterSwitched)
			{
				PhotonPlayer tmpMaster = room.state.Players.FirstOrDefault(pOther => pOther.ID == room.state.MasterClientId);
				SendCallback(pBehaviour => pBehaviour.OnMasterClientSwitched(tmpMaster));
			}
		});
	}

	/// <summary>
	/// The master of the client's room loaded a scene: with automaticallySyncScene, load it here too (next frame).
	/// </summary>
	internal static void NotifyMasterLoadedLevel(string pLevelName)
	{
		Room tmpRoom = room;
		Schedule(() =>
		{
			if (room == tmpRoom && inRoom && automaticallySyncScene && !isMasterClient)
			{
				SceneManager.LoadScene(pLevelName);
			}
		});
	}

	/// <summary>
	/// The connection is lost: OnConnectionFail, then OnLeftRoom when in a room, then OnDisconnectedFromPhoton.
	/// </summary>
	internal static void FailConnection(DisconnectCause pCause)
	{
		if (connectionStateDetailed == ClientState.PeerCreated || connectionStateDetailed == ClientState.Disconnected)
		{
			return;
		}

		connectionEpoch++;
		int tmpEpoch = connectionEpoch;
		Schedule(() =>
		{
			if (tmpEpoch == connectionEpoch)
			{
				EndConnection(pCause);
			}
		});
	}

	/// <summary>
	/// A fresh world (the hidden handler was destroyed): no connection, no room, no views, nothing
	/// pending, no event listener. The settings (playerName, gameVersion, autoJoinLobby,
	/// automaticallySyncScene) stay: the game sets them again as it starts.
	/// </summary>
	internal static void ResetState()
	{
		handler = null;
		connectionEpoch++;
		pending.Clear();
		photonViewList.Clear();
		PhotonLocalServer.Reset();
		room = null;
		localPlayer.ID = -1;
		localPlayer.CustomProperties.Clear();
		connectionStateDetailed = ClientState.PeerCreated;
		CloudRegion = CloudRegionCode.none;
		OnEventCall = null;
	}

	#endregion

	#region Internal: views and RPCs

	/// <summary>
	/// Lists the view under its viewID (0: not networked).
	/// </summary>
	internal static void RegisterPhotonView(PhotonView pView)
	{
		if (pView.viewID == 0)
		{
			return;
		}

		CheckWorld();
		EnsureHandler();
		PhotonView tmpListed;
		if (photonViewList.TryGetValue(pView.viewID, out tmpListed) && tmpListed != null && tmpListed != pView && tmpListed.gameObject != pView.gameObject)
		{
			Debug.LogWarning("PhotonView ID duplicate found: " + pView.viewID + ". New: " + pView.gameObject.name + " old: " + tmpListed.gameObject.name + ". The new one takes the ID.");
		}

		photonViewList[pView.viewID] = pView;
	}

	internal static void UnregisterPhotonView(PhotonView pView, int pViewId)
	{
		PhotonView tmpListed;
		if (pViewId != 0 && photonViewList.TryGetValue(pViewId, out tmpListed) && ReferenceEquals(tmpListed, pView))
		{
			photonViewList.Remove(pViewId);
		}
	}

	/// <summary>
	/// The live view listed under the ID, or null.
	/// </summary>
	internal static PhotonView GetPhotonView(int pViewId)
	{
		PhotonView tmpView;
		return photonViewList.TryGetValue(pViewId, out tmpView) && tmpView != null ? tmpView : null;
	}

	/// <summary>
	/// Calls the [PunRPC] method of that name on every component of the view's GameObject whose
	/// parameters take the arguments (an enum parameter also takes its integer value).
	/// </summary>
	internal static void ExecuteRpc(PhotonView pView, string pMethodName, object[] pArguments)
	{
		object[] tmpArguments = pArguments ?? new object[0];
		bool tmpFound = false;
		foreach (UnityEngine.MonoBehaviour tmpBehaviour in pView.GetComponents<UnityEngine.MonoBehaviour>())
		{
			if (tmpBehaviour == null)
			{
				continue;
			}

			object[] tmpCallArguments;
			MethodInfo tmpMethod = FindRpcMethod(tmpBehaviour.GetType(), pMethodName, tmpArguments, out tmpCallArguments);
			if (tmpMethod == null)
			{
				continue;
			}

			tmpFound = true;
			try
			{
				tmpMethod.Invoke(tmpBehaviour, tmpCallArguments);
			}
			catch (TargetInvocationException tmpException)
			{
				Debug.LogException(tmpException.InnerException ?? tmpException);
			}
		}

		if (!tmpFound)
		{
			Debug.LogError("PhotonView with ID " + pView.viewID + " has no method \"" + pMethodName + "\" marked with the [PunRPC] property that takes the arguments (" + string.Join(", ", tmpArguments.Select(pArgument => pArgument == null ? "null" : pArgument.GetType().Name)) + ").");
		}
	}

	#endregion

	#region Private methods

	/// <summary>
	/// A handler destroyed without its OnDestroy means a fresh world: the client starts anew.
	/// </summary>
	private static void CheckWorld()
	{
		if (!ReferenceEquals(handler, null) && handler == null)
		{
			ResetState();
		}
	}

	private static void EnsureHandler()
	{
		if (handler == null)
		{
			GameObject tmpHolder = new GameObject("PhotonMono");
			tmpHolder.hideFlags = HideFlags.HideAndDontSave;
			UnityEngine.Object.DontDestroyOnLoad(tmpHolder);
			handler = tmpHolder.AddComponent<PhotonHandler>();
		}
	}

	private static CloudRegionCode BestRegion()
	{
		CloudRegionCode tmpRegion;
		string tmpSaved = PlayerPrefs.GetString(BestRegionPrefsKey, string.Empty);
		if (!string.IsNullOrEmpty(tmpSaved) && Enum.TryParse(tmpSaved, out tmpRegion) && tmpRegion != CloudRegionCode.none)
		{
			return tmpRegion;
		}

		tmpRegion = PhotonLocalServer.Region;
		PlayerPrefs.SetString(BestRegionPrefsKey, tmpRegion.ToString());
		return tmpRegion;
	}

	/// <summary>
	/// On the master server: into the lobby when autoJoinLobby is on, else OnConnectedToMaster.
	/// </summary>
	private static void ArriveOnMaster()
	{
		if (autoJoinLobby)
		{
			EnterLobby();
		}
		else
		{
			connectionStateDetailed = ClientState.ConnectedToMaster;
			SendCallback(pBehaviour => pBehaviour.OnConnectedToMaster());
		}
	}

	private static void EnterLobby()
	{
		connectionStateDetailed = ClientState.JoinedLobby;
		SendCallback(pBehaviour => pBehaviour.OnJoinedLobby());
		Schedule(() =>
		{
			if (connectionStateDetailed == ClientState.JoinedLobby)
			{
				SendCallback(pBehaviour => pBehaviour.OnReceivedRoomListUpdate());
			}
		});
	}

	private static bool CheckReadyForMatchmaking(string pOperation)
	{
		if (connectionStateDetailed == ClientState.ConnectedToMaster || connectionStateDetailed == ClientState.JoinedLobby)
		{
			return true;
		}

		Debug.LogError(pOperation + " failed. Client is not on Master Server or not yet ready to call operations (state: " + connectionStateDetailed + "). Wait for callback: OnJoinedLobby or OnConnectedToMaster.");
		return false;
	}

	/// <summary>
	/// Marks the client as joining; returns the state to go back to if the join fails.
	/// </summary>
	private static ClientState StartJoining()
	{
		ClientState tmpReturnState = connectionStateDetailed;
		connectionStateDetailed = ClientState.Joining;
		return tmpReturnState;
	}

	private static void FailJoining(ClientState pReturnState, Action<Photon.PunBehaviour> pCallback)
	{
		connectionStateDetailed = pReturnState;
		SendCallback(pCallback);
	}

	/// <summary>
	/// The local player enters the room: OnCreatedRoom (when it made it) and OnJoinedRoom.
	/// With automaticallySyncScene, a joiner loads the master's scene.
	/// </summary>
	private static void EnterRoom(PhotonRoomState pRoom, bool pCreated)
	{
		pRoom.AddPlayer(localPlayer);
		room = new Room(pRoom);
		connectionStateDetailed = ClientState.Joined;

		if (pCreated)
		{
			SendCallback(pBehaviour => pBehaviour.OnCreatedRoom());
		}

		SendCallback(pBehaviour => pBehaviour.OnJoinedRoom());

		string tmpScene = pRoom.Properties[CurrentSceneProperty] as string;
		if (automaticallySyncScene && !isMasterClient && !string.IsNullOrEmpty(tmpScene) && room != null && room.state == pRoom && SceneManager.GetActiveScene().name != tmpScene)
		{
			SceneManager.LoadScene(tmpScene);
		}
	}

	/// <summary>
	/// The server drops the local player from its room; the client has no room any more.
	/// </summary>
	private static void LeaveServerRoom()
	{
		if (room != null)
		{
			PhotonLocalServer.RemovePlayer(room.state, localPlayer);
		}

		room = null;
		localPlayer.ID = -1;
	}

	/// <summary>
	/// Ends the connection: OnConnectionFail when pCause is given (still in the room and the region), then OnLeftRoom when in a room,
	/// then OnDisconnectedFromPhoton.
	/// </summary>
	private static void EndConnection(DisconnectCause? pCause)
	{
		if (pCause.HasValue)
		{
			SendCallback(pBehaviour => pBehaviour.OnConnectionFail(pCause.Value));
		}

		bool tmpWasInRoom = room != null;
		LeaveServerRoom();
		connectionStateDetailed = ClientState.Disconnected;
		CloudRegion = CloudRegionCode.none;

		if (tmpWasInRoom)
		{
			SendCallback(pBehaviour => pBehaviour.OnLeftRoom());
		}

		SendCallback(pBehaviour => pBehaviour.OnDisconnectedFromPhoton());
	}

	private static MethodInfo FindRpcMethod(Type pType, string pMethodName, object[] pArguments, out object[] pCallArguments)
	{
		for (Type tmpType = pType; tmpType != null && tmpType != typeof(UnityEngine.MonoBehaviour); tmpType = tmpType.BaseType)
		{
			foreach (MethodInfo tmpMethod in tmpType.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (tmpMethod.Name != pMethodName || !tmpMethod.IsDefined(typeof(PunRPC), true))
				{
					continue;
				}

				ParameterInfo[] tmpParameters = tmpMethod.GetParameters();
				if (tmpParameters.Length != pArguments.Length)
				{
					continue;
				}

				object[] tmpCallArguments = new object[pArguments.Length];
				bool tmpMatches = true;
				for (int i = 0; i < tmpParameters.Length && tmpMatches; i++)
				{
					tmpMatches = TryConvertArgument(pArguments[i], tmpParameters[i].ParameterType, out tmpCallArguments[i]);
				}

				if (tmpMatches)
				{
					pCallArguments = tmpCallArguments;
					return tmpMethod;
				}
			}
		}

		pCallArguments = null;
		return null;
	}

	private static bool TryConvertArgument(object pArgument, Type pParameterType, out object pConverted)
	{
		pConverted = pArgument;
		if (pArgument == null)
		{
			return !pParameterType.IsValueType || Nullable.GetUnderlyingType(pParameterType) != null;
		}

		if (pParameterType.IsInstanceOfType(pArgument))
		{
			return true;
		}

		if (pParameterType.IsEnum && (pArgument is byte || pArgument is short || pArgument is int || pArgument is long))
		{
			pConverted = Enum.ToObject(pParameterType, pArgument);
			return true;
		}

		return false;
	}

	#endregion
}
