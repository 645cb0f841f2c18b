/*
 * Runs the Photon networking for a co-op game of at most two players. It connects, then either
 * searches for a random room or hosts and joins a private room named by a four-digit code. Once
 * the room is full it starts the shared game scene, then relays gameplay messages between clients
 * as raised events and exposes them as UnityEvents. The flags isMatching and wantJoin carry intent
 * across Photon's asynchronous callbacks: FindMatch and PlayWithFriend set them,
 * OnConnectedToMaster, OnJoinedLobby and OnReceivedRoomListUpdate act on them, and StartGame or
 * CancelMatchmaking clear them. Update runs a matching timer that gives up at a limit and checks
 * internet reachability every few seconds. It also fetches an online player count from a web
 * counter and falls back to an estimate based on the hour.
 */
using Photon;
using System.Collections;
using SolvoTix;
using UnityEngine;
using UnityEngine.Events;

namespace ZombieKiller
{
    public class CPhotonController : PunBehaviour
    {
        /// <summary>
        /// Room capacity for random joins and created rooms; it is also passed to the reward lookup
        /// in CreateRoom.
        /// </summary>
        private const int maxPlayers = 2;
        /// <summary>
        /// Seconds of random matchmaking before Update reports OnNotMatched and leaves.
        /// </summary>
        public const int maxMatchingTime = 50;
        /// <summary>
        /// Seconds a private room waits for a friend before Update reports OnNoFriendConnected and
        /// leaves.
        /// </summary>
        public const int maxFriendConnectTime = 120;
        public const int disconnectionDelay = 60;

        /// <summary>
        /// Raised-event codes that OnEvent switches on; both clients must use the same numbers for
        /// each message.
        /// </summary>
        private const int playerLoadedEventCode = 0;
        private const int enemySpawnedEventCode = 1;
        private const int enemyDiedEventCode = 2;
        private const int victoryEventCode = 3;
        private const int waveInfoEventCode = 4;
        private const int enemyHit = 5;
        private const int enemyHeadshoted = 6;

        /// <summary>
        /// Alphabet for private room codes: CreateRoom draws gameIdLength characters from it,
        /// giving codes such as "0427" out of 10,000 possibilities.
        /// </summary>
        private const string glyphs = "0123456789";
        private const int gameIdLength = 4;


        /// <summary>
        /// True while looking for a room (set by FindMatch and OnJoinedLobby). It enables the
        /// Update timer and the reconnect in OnDisconnectedFromPhoton, and CancelMatchmaking only
        /// resets state while it is set.
        /// </summary>
        private bool isMatching;
        /// <summary>
        /// Start of matching, in whole seconds of Time.time; matchingTime holds the last elapsed
        /// value reported, so OnMatchingTimeChanged fires once per second of change.
        /// </summary>
        private int matchingStartTime;
        private int matchingTime;

        /// <summary>
        /// Pending friend join, set by ConnectToFriend and consumed by the next room list update or
        /// by a failed join.
        /// </summary>
        private bool wantConnectToFriend;
        private string friendsGameId;

        /// <summary>
        /// Null for public rooms, which are created without a name; after joining it holds the
        /// actual room name.
        /// </summary>
        private string RoomName;
        /// <summary>
        /// JoinRoom does nothing unless this is set; it is cleared when the game starts or when the
        /// timer runs out.
        /// </summary>
        private bool wantJoin;

        /// <summary>
        /// Counts the local SetSceneLoaded call plus each playerLoaded event received;
        /// CheckLoadedPlayers compares it with the room's MaxPlayers.
        /// </summary>
        private int loadedPlayersCount;

        /// <summary>
        /// -1 means not in a room. OnJoinedRoom sets it from the player count at join time, so the
        /// creator gets 0 and the second player gets 1.
        /// </summary>
        private int playerRoomIndex = -1;

        #region EVENTS

        public UnityEvent OnConnected = new UnityEvent();
        public UnityEvent OnPhotonConnected = new UnityEvent();
        public UnityEvent OnDisconnected = new UnityEvent();
        public UnityEvent OnPhotonDisconnected = new UnityEvent();
        public MatchingTimeEvent OnMatchingTimeChanged = new MatchingTimeEvent();
        public class MatchingTimeEvent : UnityEvent<int> { }
        public UnityEvent OnNotMatched = new UnityEvent();
        public UnityEvent OnNoFriendConnected = new UnityEvent();
        public UnityEvent OnWrongRoomId = new UnityEvent();
        public UnityEvent OnFriendsMapLocked = new UnityEvent();
        public RoomCreatedEvent OnRoomCreated = new RoomCreatedEvent();
        public class RoomCreatedEvent : UnityEvent<string> { }
        public UnityEvent OnTeammateDisconnected = new UnityEvent();
        public UnityEvent OnAllPlayersLoaded = new UnityEvent();
        public UnityEvent OnVictory = new UnityEvent();

        /// <summary>
        /// The byte arrays passed to OnEnemyDied, OnEnemyWasHit, OnHeadshotEnemy and OnWaveInfoSent
        /// are ASCII text with '|' separators, built by the matching Set... and MasterUpdate...
        /// methods; listeners must parse them.
        /// </summary>
        public SpawnEnemyEvent OnSpawnEnemy = new SpawnEnemyEvent();
        public class SpawnEnemyEvent : UnityEvent<CEnemyManager.SpawnEnemyInfo> { }

        public WaveInfoEvent OnWaveInfoSent = new WaveInfoEvent();
        public class WaveInfoEvent : UnityEvent<byte[]> { }

        public EnemyDiedEvent OnEnemyDied = new EnemyDiedEvent();
        public class EnemyDiedEvent : UnityEvent<byte[]> { }

        public EnemyWasHit OnEnemyWasHit = new EnemyWasHit();
        public class EnemyWasHit : UnityEvent<byte[]> { }

        public HeadshotEnemy OnHeadshotEnemy = new HeadshotEnemy();
        public class HeadshotEnemy : UnityEvent<byte[]> { }

        #endregion
        /// <summary>
        /// Serves both as the filter for random joins and as the base properties of created rooms,
        /// so a joiner only matches rooms with the same map and private flag. Unless matchmaking is
        /// platform independent, the mobile flag is added too, which keeps mobile and non-mobile
        /// players apart. Each read builds a new Hashtable, so CreateRoom can add keys to its copy.
        /// </summary>
        ExitGames.Client.Photon.Hashtable WantedRoomProperties
        {
            get
            {
                ExitGames.Client.Photon.Hashtable wantedRoomProperties = new ExitGames.Client.Photon.Hashtable()
                {
                    { "map", CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer },
                    { "private", IsPlayingWithFriend }
                };

                if (!CScriptableSingleton<CConfigDebug>.Instance.platformIndependentMatchmaking)
                {
                    wantedRoomProperties.Add("mobilePlatform", CSolvoTix.Platform.IsMobile());
                }

                return wantedRoomProperties;
            }
        }

        public int PlayerRoomIndex
        {
            get { return playerRoomIndex; }
            private set { playerRoomIndex = value; }
        }

        public bool IsConnected
        {
            get { return PhotonNetwork.connected; }
        }

        public bool IsMaster
        {
            get { return PhotonNetwork.isMasterClient; }
        }

        public string Region
        {
            get
            {
                // Maps the connected cloud region to a translated label; any region not listed
                // here gives the "None" text.
                switch (PhotonNetwork.CloudRegion)
                {
                    case CloudRegionCode.eu: return CSingleton<CTranslation>.Instance.GetText("Multiplayer.Menu.Region.Europe");
                    case CloudRegionCode.us: return CSingleton<CTranslation>.Instance.GetText("Multiplayer.Menu.Region.USAEast");
                    case CloudRegionCode.asia: return CSingleton<CTranslation>.Instance.GetText("Multiplayer.Menu.Region.Asia");
                    case CloudRegionCode.jp: return CSingleton<CTranslation>.Instance.GetText("Multiplayer.Menu.Region.Japan");
                    case CloudRegionCode.au: return CSingleton<CTranslation>.Instance.GetText("Multiplayer.Menu.Region.Australia");
                    case CloudRegionCode.usw: return CSingleton<CTranslation>.Instance.GetText("Multiplayer.Menu.Region.USAWest");
                    case CloudRegionCode.sa: return CSingleton<CTranslation>.Instance.GetText("Multiplayer.Menu.Region.SouthAmerica");
                    case CloudRegionCode.cae: return CSingleton<CTranslation>.Instance.GetText("Multiplayer.Menu.Region.Canada");
                    case CloudRegionCode.kr: return CSingleton<CTranslation>.Instance.GetText("Multiplayer.Menu.Region.SouthKorea");
                    case CloudRegionCode.@in: return CSingleton<CTranslation>.Instance.GetText("Multiplayer.Menu.Region.India");
                    case CloudRegionCode.ru: return CSingleton<CTranslation>.Instance.GetText("Multiplayer.Menu.Region.Russia");
                    default: return CSingleton<CTranslation>.Instance.GetText("Multiplayer.Menu.Region.None");
                }
            }
        }

        /// <summary>
        /// Reads the other player's "userName" custom property, which OnConnectedToPhoton
        /// publishes. With at most two players, otherPlayers[0] is the only teammate; returns null
        /// when not in a room or when alone.
        /// </summary>
        public string TeammateName
        {
            get
            {
                if (PhotonNetwork.room != null)
                {
                    PhotonPlayer[] players = PhotonNetwork.otherPlayers;

                    if (players.Length > 0)
                    {
                        return players[0].CustomProperties["userName"].ToString();
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Set true by OnJoinedLobby and false by OnConnectedToMaster. It selects the friend
        /// timeout in Update and keeps OnApplicationPause from abandoning a private wait.
        /// </summary>
        public bool IsPlayingWithFriend { get; private set; }

        /// <summary>
        /// Meant to run before any connection. With lobby auto-join off, a plain connection stops
        /// at the master server. Scene sync lets the master's LoadLevel carry the other client
        /// along. The device identifier becomes the nickname, which the hit and death events send
        /// and noMatchmaking mode uses as the room name.
        /// </summary>
        public void Init()
        {
            PhotonNetwork.autoJoinLobby = false;
            PhotonNetwork.automaticallySyncScene = true;
            PhotonNetwork.playerName = SystemInfo.deviceUniqueIdentifier;
        }

        #region Events callbacks
        public override void OnDisconnectedFromPhoton()
        {
            // A drop during matching triggers a reconnect one second later; the UI event fires
            // either way.
            if (isMatching)
            {
                StartCoroutine(TryConnectToPhoton());
            }

            if (OnPhotonDisconnected != null)
            {
                OnPhotonDisconnected.Invoke();
            }
        }

        private IEnumerator TryConnectToPhoton()
        {
            yield return new WaitForSeconds(1);
            ConnectToPhoton();
        }

        private void ConnectToPhoton()
        {
            // The major version string is the game version Photon matches on, so clients with
            // different major versions never meet.
            PhotonNetwork.ConnectUsingSettings(CScriptableSingleton<CVersionAssetZK>.Instance.GetMajorVersion());
        }

        public override void OnConnectedToPhoton()
        {
            // Publishes the user name as soon as the client connects, so the teammate can read it
            // through TeammateName.
            ExitGames.Client.Photon.Hashtable customPropertiesForServices = new ExitGames.Client.Photon.Hashtable()
            {
                { "userName", CSingleton<CZombieKiller>.Instance.playerData.userName }
            };

            PhotonNetwork.SetPlayerCustomProperties(customPropertiesForServices);
        }

        /// <summary>
        /// Records the start for the Update timer and keeps the display awake while waiting. If not
        /// connected yet, it connects without the lobby, and OnConnectedToMaster then calls
        /// JoinRoom because wantJoin and isMatching are both set.
        /// </summary>
        public void FindMatch()
        {
            isMatching = true;
            matchingStartTime = (int)Time.time;
            wantJoin = true;
            CSingleton<CZombieKiller>.Instance.settings.EnableDisplayTimeout(false);

            if (!PhotonNetwork.connectedAndReady)
            {
                PhotonNetwork.autoJoinLobby = false;
                ConnectToPhoton();
            }
            else
            {
                JoinRoom();
            }
        }

        /// <summary>
        /// Friend play goes through the lobby because the room list is needed to look up or avoid
        /// codes. Connecting with auto-join on, or JoinLobby when already connected, leads to
        /// OnJoinedLobby (which starts the timer) and then OnReceivedRoomListUpdate.
        /// </summary>
        public void PlayWithFriend()
        {
            wantJoin = true;
            CSingleton<CZombieKiller>.Instance.settings.EnableDisplayTimeout(false);

            if (!PhotonNetwork.connectedAndReady)
            {
                PhotonNetwork.autoJoinLobby = true;
                ConnectToPhoton();
            }
            else
            {
                PhotonNetwork.JoinLobby();
            }
        }

        public void PlayWithFriendBack()
        {
            // Turning auto-join off before leaving makes the next connection stop at the master
            // server instead of the lobby.
            PhotonNetwork.autoJoinLobby = false;
            LeaveGame();
        }

        public override void OnJoinedLobby()
        {
            isMatching = true;
            matchingStartTime = (int)Time.time;

            IsPlayingWithFriend = true;
        }

        /// <summary>
        /// Runs on each lobby room list update and is ignored once in a room, so later updates
        /// don't create more rooms. With a pending friend code, it joins that room if its "map"
        /// property (lobby-visible because CreateRoom lists it) is unlocked locally. An unknown
        /// code or a locked map notifies the UI and hosts a new private room instead. With no
        /// pending code, it hosts a new private room.
        /// </summary>
        public override void OnReceivedRoomListUpdate()
        {
            if (PhotonNetwork.inRoom)
            {
                return;
            }

            if (wantConnectToFriend)
            {
                wantConnectToFriend = false;

                RoomInfo friendsRoom = GetRoom(friendsGameId);
                if (friendsRoom != null)
                {
                    if (CSingleton<CZombieKiller>.Instance.multiplayerArenas.IsMultiplayerLevelUnlocked((EMap)friendsRoom.CustomProperties["map"]))
                    {
                        PhotonNetwork.JoinRoom(friendsGameId);
                    }
                    else
                    {
                        if (OnFriendsMapLocked != null)
                        {
                            OnFriendsMapLocked.Invoke();
                        }

                        CreateRoom(true);
                    }
                }
                else
                {
                    if (OnWrongRoomId != null)
                    {
                        OnWrongRoomId.Invoke();
                    }

                    CreateRoom(true);
                }
            }
            else
            {
                CreateRoom(true);
            }
        }

        /// <summary>
        /// An empty code is rejected at once. Otherwise the code is stored and the client leaves
        /// its current room with lobby auto-join on, so it returns to the lobby and the next room
        /// list update does the lookup and join.
        /// </summary>
        public void ConnectToFriend(string friendsGameId)
        {
            if (string.IsNullOrEmpty(friendsGameId))
            {
                if (OnWrongRoomId != null)
                {
                    OnWrongRoomId.Invoke();
                }

                return;
            }

            wantConnectToFriend = true;
            this.friendsGameId = friendsGameId;

            PhotonNetwork.autoJoinLobby = true;
            PhotonNetwork.LeaveRoom();
        }

        /// <summary>
        /// Linear search by exact name through the room list Photon caches while in a lobby;
        /// returns null when the name is absent.
        /// </summary>
        private RoomInfo GetRoom(string roomName)
        {
            RoomInfo[] photonRooms = PhotonNetwork.GetRoomList();

            for (int i = 0; i < photonRooms.Length; i++)
            {
                if (photonRooms[i].Name.Equals(roomName))
                {
                    return photonRooms[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Reached on the first connection and again after leaving a room. It clears the friend
        /// flag and resumes random matchmaking only when FindMatch asked for it and the client is
        /// not already in a room.
        /// </summary>
        public override void OnConnectedToMaster()
        {
            if (!PhotonNetwork.connectedAndReady)
            {
                return;
            }

            IsPlayingWithFriend = false;

            if (OnPhotonConnected != null)
            {
                OnPhotonConnected.Invoke();
            }

            if (!PhotonNetwork.inRoom
                && wantJoin
                && isMatching)
            {
                JoinRoom();
            }
        }

        /// <summary>
        /// Only friend joins are handled here: the pending code is dropped, the UI is told the id
        /// was wrong, and the friend flow restarts, which ends with hosting a new private room.
        /// </summary>
        public override void OnPhotonJoinRoomFailed(object[] codeAndMsg)
        {
            if (wantConnectToFriend)
            {
                wantConnectToFriend = false;
                friendsGameId = null;

                if (OnWrongRoomId != null)
                {
                    OnWrongRoomId.Invoke();
                }

                PlayWithFriend();
            }
        }

        /// <summary>
        /// Guards against joining twice. With the debug noMatchmaking setting it skips the search
        /// and creates a one-player room. Otherwise it joins a random room matching
        /// WantedRoomProperties; if that fails, OnPhotonRandomJoinFailed creates a public room.
        /// </summary>
        private void JoinRoom()
        {
            if (PhotonNetwork.inRoom || !wantJoin)
            {
                return;
            }

            if (CScriptableSingleton<CConfigDebug>.Instance.noMatchmaking)
            {
                CreateRoom(false);
            }
            else
            {
                PhotonNetwork.JoinRandomRoom(WantedRoomProperties, maxPlayers);
            }
        }

        public override void OnPhotonRandomJoinFailed(object[] codeAndMsg)
        {
            CreateRoom();
        }

        /// <summary>
        /// Private rooms get a random four-digit code, redrawn until no listed room has that name;
        /// public rooms are sent with a null name. OnRoomCreated receives the name before the
        /// request is sent, null for public rooms. The creator picks the wave config and reward now
        /// and stores them both locally and as room properties, and joiners copy them in
        /// OnJoinedRoom, so both clients play the same waves for the same reward.
        /// </summary>
        private void CreateRoom(bool privateRoom = false)
        {
            RoomName = null;
            if (privateRoom)
            {
                do
                {
                    // Reset on each draw because the loop appends with +=; appending a char to
                    // null starts from empty text.
                    RoomName = null;
                    for (int i = 0; i < gameIdLength; i++)
                    {
                        RoomName += glyphs[Random.Range(0, glyphs.Length)];
                    }
                }
                while (GetRoom(RoomName) != null);
            }

            if (OnRoomCreated != null)
            {
                OnRoomCreated.Invoke(RoomName);
            }

            RoomOptions roomOptions = new RoomOptions();

            // Listing these keys for the lobby lets random joins filter on them and lets
            // OnReceivedRoomListUpdate read a friend's map.
            if (!CScriptableSingleton<CConfigDebug>.Instance.platformIndependentMatchmaking)
            {
                roomOptions.CustomRoomPropertiesForLobby = new string[] { "map", "private", "mobilePlatform" };
            }
            else
            {
                roomOptions.CustomRoomPropertiesForLobby = new string[] { "map", "private" };
            }

            ExitGames.Client.Photon.Hashtable wantedRoomProperties = WantedRoomProperties;
            CSingleton<CZombieKiller>.Instance.cachedLevelIDOfMultiplayer = CSingleton<CZombieKiller>.Instance.levelController.GetRandomMultiplayerArenaWaveConfigID(EMap.None);
            wantedRoomProperties["enemyWaveConfigId"] = CSingleton<CZombieKiller>.Instance.cachedLevelIDOfMultiplayer;
            CSingleton<CZombieKiller>.Instance.cachedMultiplayerLevelReward = CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetMultiplayerReward(maxPlayers);
            wantedRoomProperties["baseReward"] = CSingleton<CZombieKiller>.Instance.cachedMultiplayerLevelReward;

            roomOptions.CustomRoomProperties = wantedRoomProperties;
            // noMatchmaking makes a one-player room named after the device name; it is full at
            // once, so OnJoinedRoom starts the game right away.
            roomOptions.MaxPlayers = (byte)(CScriptableSingleton<CConfigDebug>.Instance.noMatchmaking ? 1 : maxPlayers);
            roomOptions.IsVisible = true;
            PhotonNetwork.CreateRoom(CScriptableSingleton<CConfigDebug>.Instance.noMatchmaking ? PhotonNetwork.playerName : RoomName, roomOptions, TypedLobby.Default);
        }

        public override void OnPhotonCreateRoomFailed(object[] codeAndMsg)
        {
            // A failed create ends the matching state and restores the display timeout through
            // CancelMatchmaking.
            CancelMatchmaking();
        }

        /// <summary>
        /// The index comes from the count at join: the creator sees 1 and gets index 0, the joiner
        /// sees 2 and gets index 1. A non-master copies map, wave config and reward from the room
        /// properties. The event handler is subscribed here and removed in OnLeftRoom. The game
        /// starts if this join filled the room.
        /// </summary>
        public override void OnJoinedRoom()
        {
            RoomName = PhotonNetwork.room.Name;
            PlayerRoomIndex = PhotonNetwork.room.PlayerCount - 1;
            loadedPlayersCount = 0;
            if (!IsMaster)
            {
                CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer = (EMap)PhotonNetwork.room.CustomProperties["map"];
                CSingleton<CZombieKiller>.Instance.cachedLevelIDOfMultiplayer = (int)PhotonNetwork.room.CustomProperties["enemyWaveConfigId"];
                CSingleton<CZombieKiller>.Instance.cachedMultiplayerLevelReward = (int)PhotonNetwork.room.CustomProperties["baseReward"];
            }

            PhotonNetwork.OnEventCall += OnEvent;

            if (PhotonNetwork.room.PlayerCount == PhotonNetwork.room.MaxPlayers)
            {
                StartGame();
            }
        }

        public override void OnPhotonPlayerConnected(PhotonPlayer other)
        {
            // On the creator's side, the second player's arrival fills the room and starts the
            // game.
            if (PhotonNetwork.room.PlayerCount == PhotonNetwork.room.MaxPlayers)
            {
                StartGame();
            }
        }

        /// <summary>
        /// Runs on both clients: it stops matching, restores the display timeout, vibrates and
        /// switches the UI.
        /// </summary>
        private void StartGame()
        {
            isMatching = false;
            wantJoin = false;
            CSingleton<CZombieKiller>.Instance.settings.EnableDisplayTimeout(true);

            Handheld.Vibrate();
            CSingleton<CZombieKiller>.Instance.OnCloseGunSelectToGame();

            //VERY IMPORTANT, without this Photon will try to join a random after a second chance play --> returns null and doesn't start the game!
            PhotonNetwork.autoJoinLobby = false;

            // Success is logged only outside the lobby, so only random matches are reported.
            if (!PhotonNetwork.insideLobby)
            {
                CSingleton<CGoogleAnalyticsZK>.Instance.LogMultiplayerMatchmaking(PhotonNetwork.CloudRegion, CGoogleAnalyticsZK.EMatchmaking.Success, CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer);
            }

            CSingleton<CZombieKiller>.Instance.multiplayerStatistics.ResetStats();

            // Only the master closes the room to further joins and loads the scene;
            // automaticallySyncScene from Init brings the other client into it.
            if (PhotonNetwork.isMasterClient)
            {
                PhotonNetwork.room.IsOpen = false;
                PhotonNetwork.LoadLevel(CScriptableSingleton<CConfigGame>.Instance.mainGameSceneName);
            }
        }

        /// <summary>
        /// Each client calls this once its scene has loaded. It counts itself and tells the others.
        /// Trace for two players: the local count goes to 1, the peer's event raises it to 2, and 2
        /// equals MaxPlayers, so OnAllPlayersLoaded fires, whichever arrives first.
        /// </summary>
        public void SetSceneLoaded()
        {
            loadedPlayersCount++;
            PhotonNetwork.RaiseEvent(playerLoadedEventCode, null, true, null);
            CheckLoadedPlayers();
        }

        public void SetEnemySpawned(CEnemyManager.SpawnEnemyInfo spawnEnemyInfo)
        {
            // Each field is cast to a byte, so only 0–255 survive the trip; for example, photonId
            // 300 arrives as 44. The order must match the decode in OnEvent.
            byte[] content = new byte[]
            {
                (byte)spawnEnemyInfo.enemyType, (byte)spawnEnemyInfo.waveIndex, (byte)spawnEnemyInfo.spawnPointIndex, (byte)spawnEnemyInfo.targetIndex, (byte) spawnEnemyInfo.photonId
            };

            // No options means only the other clients receive this, reliably.
            PhotonNetwork.RaiseEvent(enemySpawnedEventCode, content, true, null);
        }

        public void SetEnemyDied(CEnemyBase enemy, string pPlayerName = "", bool pCommitedSuicide = false)
        {
            string playerName = pPlayerName;
            if (string.IsNullOrEmpty(playerName))
            {
                playerName = PhotonNetwork.player.NickName;
            }
            // Payload "viewID|name|bool", for example "101|abc|False". An empty name defaults to
            // the local nickname. Sending to All makes the sender handle its own report through
            // OnEvent, the same path as the remote client.
            byte[] content = System.Text.Encoding.ASCII.GetBytes(enemy.PhotonView.viewID + "|" + playerName + "|" + pCommitedSuicide);
            RaiseEventOptions options = new RaiseEventOptions { Receivers = ReceiverGroup.All };
            PhotonNetwork.RaiseEvent(enemyDiedEventCode, content, true, options);
        }

        public void SetEnemyWasHit(int pNumberOfTimes)
        {
            // Payload "nickname|count", for example "abc|3", also delivered to the sender.
            byte[] content = System.Text.Encoding.ASCII.GetBytes(PhotonNetwork.player.NickName + "|" + pNumberOfTimes);
            RaiseEventOptions options = new RaiseEventOptions { Receivers = ReceiverGroup.All };
            PhotonNetwork.RaiseEvent(enemyHit, content, true, options);
        }

        public void SetHeadshotEnemy()
        {
            byte[] content = System.Text.Encoding.ASCII.GetBytes(PhotonNetwork.player.NickName);
            RaiseEventOptions options = new RaiseEventOptions { Receivers = ReceiverGroup.All };
            PhotonNetwork.RaiseEvent(enemyHeadshoted, content, true, options);
        }

        public void SetVictory()
        {
            // Default options deliver this only to the other clients, so OnVictory fires on
            // receivers only.
            PhotonNetwork.RaiseEvent(victoryEventCode, null, true, null);
        }

        /// <summary>
        /// Dispatches incoming raised events by code; unknown codes are ignored. Spawn data is
        /// rebuilt from the five bytes in the order SetEnemySpawned wrote them.
        /// </summary>
        private void OnEvent(byte eventCode, object content, int senderId)
        {
            switch (eventCode)
            {
                case playerLoadedEventCode:
                    loadedPlayersCount++;
                    CheckLoadedPlayers();
                    break;
                case enemySpawnedEventCode:
                    if (OnSpawnEnemy != null)
                    {
                        byte[] spawnInfo = (byte[])content;
                        OnSpawnEnemy.Invoke(new CEnemyManager.SpawnEnemyInfo((EEnemyType)spawnInfo[0], spawnInfo[1], spawnInfo[2], spawnInfo[3], spawnInfo[4]));
                    }
                    break;
                case enemyDiedEventCode:
                    if (OnEnemyDied != null)
                    {
                        OnEnemyDied.Invoke((byte[])content);
                    }
                    break;
                case victoryEventCode:
                    if (OnVictory != null)
                    {
                        OnVictory.Invoke();
                    }
                    break;
                case waveInfoEventCode:
                    if (OnWaveInfoSent != null)
                    {
                        OnWaveInfoSent.Invoke((byte[])content);
                    }
                    break;
                case enemyHit:
                    if (OnEnemyWasHit != null)
                    {
                        OnEnemyWasHit.Invoke((byte[])content);
                    }
                    break;
                case enemyHeadshoted:
                    if (OnHeadshotEnemy != null)
                    {
                        OnHeadshotEnemy.Invoke((byte[])content);
                    }
                    break;
            }
        }

        /// <summary>
        /// Fires only when the count equals MaxPlayers exactly, and only while in a room.
        /// </summary>
        private void CheckLoadedPlayers()
        {
            if (PhotonNetwork.room != null
                && loadedPlayersCount == PhotonNetwork.room.MaxPlayers
                && OnAllPlayersLoaded != null)
            {
                OnAllPlayersLoaded.Invoke();
            }
        }
        #endregion

        #region Outter events
        /// <summary>
        /// Clears the room state before leaving, drops the saved region preference and ends
        /// matching. OnLeftRoom later calls CancelMatchmaking again, which does nothing if matching
        /// has already ended.
        /// </summary>
        public void LeaveGame()
        {
            if (PhotonNetwork.inRoom)
            {
                RoomName = null;
                PlayerRoomIndex = -1;
                loadedPlayersCount = 0;

                PhotonNetwork.LeaveRoom();
            }

            ResetCloudBestRegionPrefs();

            CancelMatchmaking();
        }
        public void ResetCloudBestRegionPrefs() {
            // Deletes the preference saved under this key so it isn't reused next time; this runs
            // on leaving a game and on quitting.
            PlayerPrefs.DeleteKey("PUNCloudBestRegion");
        }

        public override void OnLeftRoom()
        {
            // Unsubscribing here pairs with the subscription in OnJoinedRoom, so rejoining doesn't
            // deliver each event twice.
            CancelMatchmaking();

            if (PhotonNetwork.OnEventCall != null)
            {
                PhotonNetwork.OnEventCall -= OnEvent;
            }
        }

        /// <summary>
        /// Acts only while matching. After StartGame clears isMatching, this does nothing and
        /// LeaveGame resets the room fields itself.
        /// </summary>
        private void CancelMatchmaking()
        {
            if (isMatching)
            {
                isMatching = false;
                RoomName = null;
                PlayerRoomIndex = -1;
                loadedPlayersCount = 0;
                CSingleton<CZombieKiller>.Instance.settings.EnableDisplayTimeout(true);
            }
        }
        #endregion Outter events

        #region Connection Status
        public override void OnConnectionFail(DisconnectCause cause)
        {
            // Logs a disconnect failure only during a random search; reconnecting is left to
            // OnDisconnectedFromPhoton.
            if (isMatching && !PhotonNetwork.insideLobby)
            {
                CSingleton<CGoogleAnalyticsZK>.Instance.LogMultiplayerMatchmaking(PhotonNetwork.CloudRegion, CGoogleAnalyticsZK.EMatchmaking.Failed, CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer, CGoogleAnalyticsZK.EMatchmakingFailReason.Disconnect);
            }
        }

        public override void OnPhotonPlayerDisconnected(PhotonPlayer other)
        {
            // In a two-player room any other player leaving is the teammate, so the UI is told
            // directly.
            if (OnTeammateDisconnected != null)
            {
                OnTeammateDisconnected.Invoke();
            }
        }

        public override void OnPhotonMaxCccuReached()
        {
            CSingleton<CGoogleAnalyticsZK>.Instance.LogMaxCcuReached();
        }

        public void MasterUpdateWaveAndEnemyCountInfo(int pWaveIndex, int pWaveCount, int pEnemyKilled, int pTotalEnemyCount)
        {
            // Only the master sends, and only in multiplayer mode. The payload is
            // "wave|waves|killed|total", for example "2|5|14|40", and goes to the other clients
            // through OnWaveInfoSent.
            if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode && CSingleton<CZombieKiller>.Instance.photonController.IsMaster)
            {
                byte[] content = System.Text.Encoding.ASCII.GetBytes(pWaveIndex + "|" + pWaveCount + "|" + pEnemyKilled + "|" + pTotalEnemyCount);

                PhotonNetwork.RaiseEvent(waveInfoEventCode, content, true, null);
            }
        }
        #endregion Connection Status

        #region Online Status
        /// <summary>
        /// Starts false and changes only inside CheckConnectivity, together with the OnConnected or
        /// OnDisconnected event.
        /// </summary>
        bool isOnline;
        public bool IsOnline
        {
            get
            {
                return isOnline;
            }
        }

        const int ONLINE_CONNECTION_CHECK_TIME = 3;

        /// <summary>
        /// The per-call callbacks run on every check, while OnConnected and OnDisconnected fire
        /// only when the state changes, for example after a false-to-true transition.
        /// </summary>
        public void CheckConnectivity(System.Action pOnlineAction = null, System.Action pOfflineAction = null)
        {
            StartCoroutine(CheckInternetConnection((isConnected) =>
            {
                if (isConnected)
                {
                    if (pOnlineAction != null)
                    {
                        pOnlineAction();
                    }

                    if (!isOnline && OnConnected != null)
                    {
                        isOnline = true;
                        OnConnected.Invoke();
                    }
                }
                else
                {
                    if (pOfflineAction != null)
                    {
                        pOfflineAction();
                    }

                    if (isOnline && OnDisconnected != null)
                    {
                        isOnline = false;
                        OnDisconnected.Invoke();
                    }
                }
            }));
        }
        #endregion Online Status

        private void OnApplicationQuit()
        {
            ResetCloudBestRegionPrefs();
        }

        private void OnApplicationPause(bool pause)
        {
            // Pausing during a random search abandons it, disconnects and reports no match; a
            // private-room wait survives pausing.
            if (pause && !IsPlayingWithFriend && isMatching)
            {
                LeaveGame();
                Disconnect();

                if (OnNotMatched != null)
                {
                    OnNotMatched.Invoke();
                }
            }
        }

        public void Disconnect()
        {
            if (PhotonNetwork.connectedAndReady)
            {
                PhotonNetwork.Disconnect();
            }
        }

        /// <summary>
        /// Starts above the three-second interval so the first Update checks connectivity at once.
        /// </summary>
        float onlineCheckTimer = 100;

        private void Update()
        {
            onlineCheckTimer += Time.deltaTime;
            if (onlineCheckTimer >= ONLINE_CONNECTION_CHECK_TIME)
            {
                onlineCheckTimer = 0;
                CheckConnectivity();
            }

            if (!isMatching)
            {
                return;
            }

            // Elapsed time is measured in whole seconds. For example, a start at 12 and a
            // Time.time of 62.4 give 50, which ends a random search; a friend wait lasts until
            // 120.
            if (matchingTime != (int)Time.time - matchingStartTime)
            {
                matchingTime = (int)Time.time - matchingStartTime;

                if (OnMatchingTimeChanged != null)
                {
                    OnMatchingTimeChanged.Invoke(matchingTime);
                }

                if ((IsPlayingWithFriend && matchingTime >= maxFriendConnectTime)
                 || (!IsPlayingWithFriend && matchingTime >= maxMatchingTime))
                {
                    if (!IsPlayingWithFriend)
                    {
                        CSingleton<CGoogleAnalyticsZK>.Instance.LogMultiplayerMatchmaking(PhotonNetwork.CloudRegion, CGoogleAnalyticsZK.EMatchmaking.Failed, CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer, CGoogleAnalyticsZK.EMatchmakingFailReason.Timeout);
                    }

                    if (IsPlayingWithFriend)
                    {
                        if (OnNoFriendConnected != null)
                        {
                            OnNoFriendConnected.Invoke();
                        }
                    }
                    else
                    {
                        if (OnNotMatched != null)
                        {
                            OnNotMatched.Invoke();
                        }
                    }

                    // Clearing wantJoin before leaving stops a later master connection from
                    // joining again through JoinRoom.
                    wantJoin = false;
                    LeaveGame();
                }
            }
        }

        private IEnumerator CheckInternetConnection(System.Action<bool> action)
        {
            // Any request error counts as offline; the request is disposed after the callback.
            WWW www = new WWW("http://google.com");
            yield return www;
            if (www.error != null)
            {
                action(false);
            }
            else
            {
                action(true);
            }
            www.Dispose();
        }

        public void GetOnlinePlayersCount(System.Action<int> OnGetCount)
        {
                StartCoroutine(GetOnlinePlayersCountCoroutine(OnGetCount));
        }

        /// <summary>
        /// Starts from the hourly estimate and replaces it with the server's number when the
        /// request succeeds and the text parses; a parse failure keeps the estimate. The callback
        /// runs only while the main menu and its multiplayer menu exist.
        /// </summary>
        IEnumerator GetOnlinePlayersCountCoroutine(System.Action<int> OnGetCount)
        {
            WWW www = new WWW("https://counter.example/photoncounter/playersCount.php");
            int playersCount = FakeOnlinePlayersCount;

            yield return www;
            if (string.IsNullOrEmpty(www.error))
            {
                try
                {
                    playersCount = int.Parse(www.text);
                }
                catch { }
            }

            if (!CSingleton<CMainMenuController>.IsNull && CSingleton<CMainMenuController>.Instance.multiplayerMenuController != null && OnGetCount != null)
            {
                OnGetCount.Invoke(playersCount);
            }
        }

        int FakeOnlinePlayersCount
        {
            get
            {
                // Base by local hour: 0–3 gives 5, 4–5 gives 15, 6–16 gives 30, 17–19 gives 20,
                // 20–23 gives 10. Integer Random.Range(-5, 5) adds -5 to 4, so at 18:00 the result
                // is 15 to 24.
                int result = 30;
                int pacificTime = System.DateTime.Now.Hour; //~ x hour earlier is PST

                if (pacificTime < 4)
                {
                    result = 5;
                }
                else if (pacificTime < 6)
                {
                    result = 15;
                }
                else if (pacificTime < 17)
                {
                    result = 30;
                }
                else if (pacificTime < 20)
                {
                    result = 20;
                }
                else
                {
                    result = 10;
                }

                return result + Random.Range(-5, 5);
            }
        }
    }
}
