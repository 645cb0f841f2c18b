// Stand-in for Photon PUN (classic): PhotonHandler, the hidden object whose frames deliver the server's answers.
using UnityEngine;

/// <summary>
/// Created by PhotonNetwork on first use and kept across scenes. Each frame it delivers what the
/// in-process server answered on the frames before (callbacks, events, RPCs). When it is
/// destroyed (a fresh world), the client is reset to a new, unconnected one.
/// </summary>
public class PhotonHandler : MonoBehaviour
{
	#region Unity methods

	private void Update()
	{
		PhotonNetwork.RunPending();
	}

	private void OnDestroy()
	{
		PhotonNetwork.ResetState();
	}

	#endregion
}
