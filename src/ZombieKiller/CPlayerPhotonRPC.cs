using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
	/// <summary>
	/// The RPCs that the local player's PhotonView sends to the other players (callers name them with nameof).
	/// It sits beside the player's PhotonView; on a receiving client the same view id belongs to the ghost of the
	/// sending player, so each call is carried out by the CGhost with that view id.
	/// </summary>
	public class CPlayerPhotonRPC : MonoBehaviour
	{
		#region Private members

		private PhotonView playerPhotonView;

		#endregion

		#region MonoBehaviour

		private void Awake()
		{
			this.playerPhotonView = this.GetComponent<PhotonView>();
		}

		#endregion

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

		/// <summary>
		/// The sender switched to another weapon or item: the ghost that stands for it does the same.
		/// </summary>
		[PunRPC]
		public void GhostSwitchToItemWithID(EWeaponId pWeaponID)
		{
			CGhost tmpGhost = this.GetSenderGhost();
			if (tmpGhost != null)
			{
				tmpGhost.GhostSwitchToItemWithID(pWeaponID);
			}
		}

		#endregion

		#region Private methods

		/// <summary>
		/// The ghost of this view id on this client; null in single player or when no ghost has this id.
		/// </summary>
		private CGhost GetSenderGhost()
		{
			if (this.playerPhotonView == null || CSingleton<CGameController>.IsNull || CSingleton<CGameController>.Instance.ghostController == null)
			{
				return null;
			}
			return CSingleton<CGameController>.Instance.ghostController.GetGhostWithViewId(this.playerPhotonView.viewID);
		}

		#endregion
	}
}
