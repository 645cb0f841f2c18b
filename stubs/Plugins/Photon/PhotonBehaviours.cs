// Stand-in for Photon PUN (classic): Photon.MonoBehaviour and Photon.PunBehaviour, the bases of networked scripts.
namespace Photon
{
	/// <summary>
	/// The MonoBehaviour that PUN's networked scripts derive from.
	/// </summary>
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
	}

	/// <summary>
	/// A MonoBehaviour with the PUN callbacks as virtual methods to override. PhotonNetwork calls
	/// them on every PunBehaviour in the scene, on the frame after the server answered.
	/// </summary>
	public class PunBehaviour : MonoBehaviour
	{
		#region Connection

		/// <summary>
		/// The client reached the server; it still has to be authenticated before operations.
		/// </summary>
		public virtual void OnConnectedToPhoton()
		{
		}

		/// <summary>
		/// The client is on the master server and ready for matchmaking (only when autoJoinLobby is false).
		/// </summary>
		public virtual void OnConnectedToMaster()
		{
		}

		public virtual void OnDisconnectedFromPhoton()
		{
		}

		/// <summary>
		/// An established connection was lost; OnDisconnectedFromPhoton follows.
		/// </summary>
		public virtual void OnConnectionFail(DisconnectCause cause)
		{
		}

		/// <summary>
		/// The app's limit of concurrent users was reached (the in-process server has none).
		/// </summary>
		public virtual void OnPhotonMaxCccuReached()
		{
		}

		#endregion

		#region Lobby

		public virtual void OnJoinedLobby()
		{
		}

		/// <summary>
		/// The lobby's room list (PhotonNetwork.GetRoomList) changed.
		/// </summary>
		public virtual void OnReceivedRoomListUpdate()
		{
		}

		#endregion

		#region Rooms

		public virtual void OnCreatedRoom()
		{
		}

		public virtual void OnJoinedRoom()
		{
		}

		public virtual void OnLeftRoom()
		{
		}

		/// <summary>
		/// codeAndMsg: the error code (short) and message (string).
		/// </summary>
		public virtual void OnPhotonCreateRoomFailed(object[] codeAndMsg)
		{
		}

		/// <summary>
		/// codeAndMsg: the error code (short) and message (string).
		/// </summary>
		public virtual void OnPhotonJoinRoomFailed(object[] codeAndMsg)
		{
		}

		/// <summary>
		/// codeAndMsg: the error code (short) and message (string).
		/// </summary>
		public virtual void OnPhotonRandomJoinFailed(object[] codeAndMsg)
		{
		}

		public virtual void OnPhotonPlayerConnected(PhotonPlayer newPlayer)
		{
		}

		public virtual void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer)
		{
		}

		public virtual void OnMasterClientSwitched(PhotonPlayer newMasterClient)
		{
		}

		#endregion
	}
}
