/*
 * Places the local player at a map spawn point. In multiplayer it also gives the player's
 * PhotonView an id derived from the room index, takes ownership of it, and creates a ghost at
 * every other spawn point. The multiplayer wheelchair prop is hidden in the tutorial.
 */
using UnityEngine;
using SolvoTix;

namespace ZombieKiller {
	public class CPlayerObject : MonoBehaviour {
		[SerializeField] PhotonView playerPhotonView;

		[Header("Scene player wheelchair prob")]
		[SerializeField] GameObject playersMultiplayerWheelChair;

		public PhotonView PlayerPhotonView {
			get {
				return playerPhotonView;
			}
			set {
				playerPhotonView = value;
			}
		}

		void Awake() {
			CAssert.IsAssigned(playerPhotonView);
			CAssert.IsAssigned(playersMultiplayerWheelChair);

			if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.TutorialGameMode) {
				playersMultiplayerWheelChair.SetActive(false);
			}
		}

		public void SetPlayerObjectPosition(int pPlayerIndex = 0) {
			Transform[] playerSpawnPoints = CSingleton<CGameController>.Instance.mapController.playerSpawnPoint;
			if (playerSpawnPoints == null || CSingleton<CGameController>.Instance.mapController.playerSpawnPoint.Length == 0) {
				Debug.LogError("Player spawnpoints undefined : null");
				return;
			}

			if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode) {
				if (pPlayerIndex == -1) {
					Debug.LogError("Players room index is not set and its multiplayer mode : -1");
					return;
				}

				// The room index selects the spawn point directly; a null or destroyed point fails
				// the Unity object check and is skipped.
				if (playerSpawnPoints.Length > 0 && playerSpawnPoints[pPlayerIndex]) {
					transform.position = playerSpawnPoints[pPlayerIndex].position;
					transform.rotation = playerSpawnPoints[pPlayerIndex].rotation;

					// Uses the same id function as CGhost.Init, so the ghost for this index on the
					// other client shares this view's id.
					playerPhotonView.viewID = CPhotonIdManager.GetPlayerId(pPlayerIndex);
					playerPhotonView.TransferOwnership(PhotonNetwork.player.ID);
				}

				// Every other non-null spawn point gets a ghost with its own index, all named
				// TeammateName. With two points and index 1, one ghost is created at point 0 with
				// index 0.
				if (playerSpawnPoints.Length > 1) {
					for (int i = 0; i < playerSpawnPoints.Length; i++) {
						if (playerSpawnPoints[i] && i != pPlayerIndex) {
							CSingleton<CGameController>.Instance.ghostController.AddGhost(playerSpawnPoints[i], i, CSingleton<CZombieKiller>.Instance.photonController.TeammateName);
						}
					}
				}
			} else {
				// Outside multiplayer the first spawn point is always used.
				if (playerSpawnPoints.Length > 0) {
					transform.position = playerSpawnPoints[0].position;
					transform.rotation = playerSpawnPoints[0].rotation;
				}
			}
		}
	}
}
