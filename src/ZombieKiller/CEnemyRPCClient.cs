/*
 * Receives enemy commands sent by the master client over Photon and applies them to the local copy
 * of the enemy. Each handler keeps its own last-applied id and drops any call whose id is not
 * above it. It applies the rest only while the enemy's GameObject is active, except the health bar
 * update, which always applies. When the sender asks for confirmation, the handler answers through
 * SendRPCConfirmation even for a dropped call, so the sender stops resending. Init must run before
 * any RPC arrives, because confirmations go through the stored PhotonView.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CEnemyRPCClient : CExtendedMonoBehaviour
	{
		private CEnemyBase enemy;

		private PhotonView photonView;

		[SerializeField]
		private bool debugRPC;

		/// <summary>
		/// Per-method ids of the last applied call. They start at 0, so an id of 0 or below is
		/// never applied.
		/// </summary>
		private int lastPrepareForAttackId;

		private int lastAttackId;

		private int lastChangeTargetId;

		private int lastSetMoveId;

		private int lastChangeStateId;

		private int lastUpdateHealhBarId;

		/// <summary>
		/// Caches the enemy and its PhotonView, which every handler below uses.
		/// </summary>
		public void Init(CEnemyBase pEnemy)
		{
			this.enemy = pEnemy;
			this.photonView = pEnemy.PhotonView;
		}

		/// <summary>
		/// Parameters arrive as the sender's payload followed by the id and the confirmation flag,
		/// so this order must match what the sending side appends. Example: with last id 7, a late
		/// call with id 6 is ignored but is still confirmed if asked.
		/// </summary>
		[PunRPC]
		public void ClientSetMove(float pValue, float pTime, int pRPCId, bool pNeedsConfirmation = false)
		{
			if (this.lastSetMoveId >= pRPCId)
			{
				if (pNeedsConfirmation)
				{
					this.SendRPCConfirmation(EEnemyRPCMethod.ClientSetMove, pRPCId);
				}
				return;
			}
			this.lastSetMoveId = pRPCId;
			if (this.enemy.gameObject.activeSelf)
			{
				this.enemy.movementController.SetMove(pValue, pTime, true);
			}
			if (pNeedsConfirmation)
			{
				this.SendRPCConfirmation(EEnemyRPCMethod.ClientSetMove, pRPCId);
			}
		}

		[PunRPC]
		public void ClientPrepareForAttack(int pRPCId, bool pNeedsConfirmation = false)
		{
			if (this.lastPrepareForAttackId >= pRPCId)
			{
				if (pNeedsConfirmation)
				{
					this.SendRPCConfirmation(EEnemyRPCMethod.ClientPrepareForAttack, pRPCId);
				}
				return;
			}
			this.lastPrepareForAttackId = pRPCId;
			if (this.enemy.gameObject.activeSelf)
			{
				this.enemy.PrepareForAttack();
			}
			if (pNeedsConfirmation)
			{
				this.SendRPCConfirmation(EEnemyRPCMethod.ClientPrepareForAttack, pRPCId);
			}
		}

		[PunRPC]
		public void ClientAttack(bool pAuto, bool pUseNormalAttack, int pRPCId, bool pNeedsConfirmation = false)
		{
			if (this.lastAttackId >= pRPCId)
			{
				if (pNeedsConfirmation)
				{
					this.SendRPCConfirmation(EEnemyRPCMethod.ClientAttack, pRPCId);
				}
				return;
			}
			this.lastAttackId = pRPCId;
			if (this.enemy.gameObject.activeSelf)
			{
				this.enemy.useNormalAttack = pUseNormalAttack;
				this.enemy.Attack(pAuto);
			}
			if (pNeedsConfirmation)
			{
				this.SendRPCConfirmation(EEnemyRPCMethod.ClientAttack, pRPCId);
			}
		}

		[PunRPC]
		public void ClientChangeTarget(Vector3 pTargetPosition, bool pIsWalkPoint, float pTargetOffset, int pRPCId, bool pNeedsConfirmation = false)
		{
			if (this.lastChangeTargetId >= pRPCId)
			{
				if (pNeedsConfirmation)
				{
					this.SendRPCConfirmation(EEnemyRPCMethod.ClientChangeTarget, pRPCId);
				}
				return;
			}
			this.lastChangeTargetId = pRPCId;
			if (this.enemy.gameObject.activeSelf)
			{
				this.enemy.movementController.GhostChangeTarget(pTargetPosition, pIsWalkPoint, pTargetOffset);
			}
			if (pNeedsConfirmation)
			{
				this.SendRPCConfirmation(EEnemyRPCMethod.ClientChangeTarget, pRPCId);
			}
		}

		[PunRPC]
		public void ClientChangeState(bool pValue, int pRPCId, bool pNeedsConfirmation = false)
		{
			if (this.lastChangeStateId >= pRPCId)
			{
				if (pNeedsConfirmation)
				{
					this.SendRPCConfirmation(EEnemyRPCMethod.ClientChangeState, pRPCId);
				}
				return;
			}
			this.lastChangeStateId = pRPCId;
			if (this.enemy.gameObject.activeSelf)
			{
				this.enemy.movementController.ChangeState(pValue, 0.5f);
			}
			if (pNeedsConfirmation)
			{
				this.SendRPCConfirmation(EEnemyRPCMethod.ClientChangeState, pRPCId);
			}
		}

		/// <summary>
		/// Unlike the other handlers, this one is not gated on the GameObject being active.
		/// </summary>
		[PunRPC]
		public void ClientUpdateHealthBar(float pHealthPercentage, int pRPCId, bool pNeedsConfirmation = false)
		{
			if (this.lastUpdateHealhBarId >= pRPCId)
			{
				if (pNeedsConfirmation)
				{
					this.SendRPCConfirmation(EEnemyRPCMethod.ClientUpdateHealthBar, pRPCId);
				}
				return;
			}
			this.lastUpdateHealhBarId = pRPCId;
			this.enemy.damageHandler.healthBar.UpdateHealthBar(pHealthPercentage);
			if (pNeedsConfirmation)
			{
				this.SendRPCConfirmation(EEnemyRPCMethod.ClientUpdateHealthBar, pRPCId);
			}
		}

		/// <summary>
		/// Calls RPCConfirmation on the other clients with the method as its int value and the id;
		/// the receiver compares that id with the latest one it sent.
		/// </summary>
		private void SendRPCConfirmation(EEnemyRPCMethod pRPCMethod, int pRPCId)
		{
			if (this.debugRPC)
			{
				Debug.Log("SendRPCConfirmation " + pRPCMethod + " with id: " + pRPCId);
			}
			this.photonView.RPC("RPCConfirmation", PhotonTargets.Others, new object[2]
			{
				(int)pRPCMethod,
				pRPCId
			});
		}
	}
}
