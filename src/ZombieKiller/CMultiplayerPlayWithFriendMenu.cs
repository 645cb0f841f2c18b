/*
 * Runs the connecting screen for a game with a friend: it shows the room id, a countdown and the
 * player count, and takes the friend's game id. Awake subscribes to photon controller events so a
 * created room fills in the id, matching time updates the countdown, a friend never joining sends
 * the player back, and map-locked or wrong-id replies re-enable the buttons that
 * button_ConnectToFriend disables.
 */
using SolvoTix;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller {
	public class CMultiplayerPlayWithFriendMenu : CMenuBaseZK {
		[SerializeField]
		private Text playersCount;
		[SerializeField]
		private CMultiplayerMenuController multiplayerMenuController;
		[SerializeField]
		private Text gameId;
		[SerializeField]
		private Text timerText;
		[SerializeField]
		private InputField friendsGameId;
		[SerializeField]
		private Button backButton;
		[SerializeField]
		private Button connectButton;

		private void Awake() {
			CAssert.IsAssigned(playersCount);
			CAssert.IsAssigned(multiplayerMenuController);
			CAssert.IsAssigned(gameId);
			CAssert.IsAssigned(timerText);
			CAssert.IsAssigned(friendsGameId);
			CAssert.IsAssigned(backButton);
			CAssert.IsAssigned(connectButton);

			CSingleton<CZombieKiller>.Instance.photonController.OnRoomCreated.AddListener(SetGameID);
			CSingleton<CZombieKiller>.Instance.photonController.OnMatchingTimeChanged.AddListener(SetTimerText);
			CSingleton<CZombieKiller>.Instance.photonController.OnNoFriendConnected.AddListener(OnNoFriendConnected);
			CSingleton<CZombieKiller>.Instance.photonController.OnFriendsMapLocked.AddListener(EnableButtons);
			CSingleton<CZombieKiller>.Instance.photonController.OnWrongRoomId.AddListener(EnableButtons);
		}

		public override bool OnBeforeActivate() {
			playersCount.text = multiplayerMenuController.actualNumberOfPlayers.ToString();
			return base.OnBeforeActivate();
		}

		public void button_BackToMultiplayerMenu() {
			// Backing out tells photon, returns the game mode to single player and schedules a
			// delayed disconnect, which button_GoToMultiplayerPlayWithFriendMenu can cancel if the
			// player comes straight back.
			CSingleton<CZombieKiller>.Instance.photonController.PlayWithFriendBack();
			CSingleton<CZombieKiller>.Instance.gameModeType = EGameModeType.SinglePlayerGameMode;
			multiplayerMenuController.DisconnectAfterDelay();
			CSingleton<CMainMenuController>.Instance.menuManager.CloseMenu(EMenu.MP_Connecting, true, true);
			CSingleton<CMainMenuController>.Instance.menuManager.OpenMenu(EMenu.MP_FindFriend, false, true, true);
		}
		public void button_GoToMultiplayerPlayWithFriendMenu() {
			// Clears the shown id and resets the countdown to 120s before the screen opens.
			SetGameID(null);
			SetTimerText(0);
			multiplayerMenuController.CancelDisconnectTimer();
			CSingleton<CMainMenuController>.Instance.menuManager.CloseMenu(EMenu.MP_FindFriend, true, true);
			CSingleton<CMainMenuController>.Instance.menuManager.OpenMenu(EMenu.MP_Connecting, false, true, true);
		}
		public void button_ConnectToFriend() {
			// Both buttons stay disabled until photon reports a locked map or a wrong room id.
			backButton.interactable = false;
			connectButton.interactable = false;
			CSingleton<CZombieKiller>.Instance.photonController.ConnectToFriend(friendsGameId.text);
		}

		private void SetGameID(string gameId) {
			this.gameId.text = gameId;
		}

		private void SetTimerText(int time) {
			// Counts down from 120 seconds of matching; 45 seconds elapsed shows "75s".
			timerText.text = (120 - time).ToString() + "s";
		}

		private void OnNoFriendConnected() {
			// No friend joining takes the same path as pressing back.
			button_BackToMultiplayerMenu();
		}

		private void EnableButtons() {
			backButton.interactable = true;
			connectButton.interactable = true;
		}
	}
}
