// Stand-in for Photon PUN (classic): PhotonView, the network identity of a GameObject and its RPCs.
using UnityEngine;

/// <summary>
/// Gives its GameObject a network id (viewID; 0 means not networked) under which RPCs reach the
/// [PunRPC] methods of the components beside it.
/// </summary>
public class PhotonView : Photon.MonoBehaviour
{
	#region Fields

	/// <summary>
	/// True once the view went through Awake.
	/// </summary>
	public bool didAwake;

	/// <summary>
	/// Actor number of the owner; 0 for a scene object (owned by the master client).
	/// </summary>
	public int ownerId;

	[SerializeField]
	private int viewIdField;

	#endregion

	#region Properties

	/// <summary>
	/// The network id; setting it lists the view under the new id (and drops the old one).
	/// </summary>
	public int viewID
	{
		get { return this.viewIdField; }
		set
		{
			if (this.viewIdField == value)
			{
				return;
			}

			PhotonNetwork.UnregisterPhotonView(this, this.viewIdField);
			this.viewIdField = value;
			PhotonNetwork.RegisterPhotonView(this);
		}
	}

	#endregion

	#region Unity methods

	private void Awake()
	{
		this.didAwake = true;
		PhotonNetwork.RegisterPhotonView(this);
	}

	private void OnDestroy()
	{
		PhotonNetwork.UnregisterPhotonView(this, this.viewIdField);
	}

	#endregion

	#region Public methods

	public void TransferOwnership(int pNewOwnerId)
	{
		this.ownerId = pNewOwnerId;
	}

	/// <summary>
	/// Calls the [PunRPC] method pMethodName on the components of this view's GameObject on the
	/// target clients. All and AllBuffered run it here at once, AllViaServer on the next frame,
	/// MasterClient here when this client is the master; Others and OthersBuffered not here.
	/// </summary>
	public void RPC(string pMethodName, PhotonTargets pTarget, params object[] pParameters)
	{
		if (!PhotonNetwork.inRoom)
		{
			Debug.LogWarning("RPCs can only be sent in rooms. Call of \"" + pMethodName + "\" is not sent.");
			return;
		}

		if (this.viewIdField == 0)
		{
			Debug.LogError("Illegal view ID: " + this.viewIdField + " method: " + pMethodName + " GO: " + this.gameObject.name);
			return;
		}

		switch (pTarget)
		{
			case PhotonTargets.All:
			case PhotonTargets.AllBuffered:
				PhotonNetwork.ExecuteRpc(this, pMethodName, pParameters);
				break;
			case PhotonTargets.AllViaServer:
			case PhotonTargets.AllBufferedViaServer:
				int tmpViewId = this.viewIdField;
				PhotonNetwork.Schedule(() =>
				{
					PhotonView tmpView = PhotonNetwork.GetPhotonView(tmpViewId);
					if (tmpView != null && PhotonNetwork.inRoom)
					{
						PhotonNetwork.ExecuteRpc(tmpView, pMethodName, pParameters);
					}
				});
				break;
			case PhotonTargets.MasterClient:
				if (PhotonNetwork.isMasterClient)
				{
					PhotonNetwork.ExecuteRpc(this, pMethodName, pParameters);
				}

				break;
		}
	}

	#endregion
}
