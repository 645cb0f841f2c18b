using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
	/// <summary>
	/// The RPC that a caller names (with nameof) on the local player's PhotonView. On a receiving client the same
	/// view id belongs to the ghost of the sending player, so the call is carried out by that CGhost.
	/// </summary>
	public class CPlayerPhotonRPC : MonoBehaviour
	{
		#region RPC

		/// <summary>
		/// Damage that the sender's explosion did to an enemy. Only the master applies it, as CGhost does.
		/// </summary>
		[PunRPC]
		public void GhostExplosionDamage(int pDamage = 0, int pEnemyViewId = -1, string pPlayerName = "")
		{
			if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode && CSingleton<CZombieKiller>.Instance.photonController.IsMaster)
			{
				CSingleton<CGameController>.Instance.enemyManager.MultiplayerDamageEnemy(pEnemyViewId, pDamage, pPlayerName);
			}
		}

		#endregion
	}
}
