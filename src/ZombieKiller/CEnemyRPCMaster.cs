/*
 * Sends enemy commands from the master client to the other clients over Photon and, per method,
 * can resend them until they are confirmed. Each Send method packs its payload and passes it to
 * SendRPC. SendRPC stamps an id, records it as the latest for that method and clears the method's
 * received flag. When confirmation is on, it also schedules CheckRPCConfirmation. Confirmations
 * come back through RPCConfirmation, which sets the flag only if the id is still the latest. The
 * check resends with the same id until the flag is set, a newer id replaces it, or CanSendRPC
 * turns false.
 */
using System;
using UnityEngine;
using SolvoTix;

namespace ZombieKiller
{
	public class CEnemyRPCMaster : CExtendedMonoBehaviour
	{
		private CEnemyBase enemy;

		private PhotonView photonView;

		/// <summary>
		/// Per-method switches for whether a call is tracked and resent; only set-move is on by
		/// default.
		/// </summary>
		[SerializeField]
		private bool setMoveNeedsConfirmation = true;

		[SerializeField]
		private bool debugRPC;

		[SerializeField]
		private bool prepareForAttackNeedsConfirmation;

		[SerializeField]
		private bool attackNeedsConfirmation;

		[SerializeField]
		private bool changeTargetNeedsConfirmation;

		[SerializeField]
		private bool changeStateNeedsConfirmation;

		[SerializeField]
		private bool updateHealthBarNeedsConfirmation;

		/// <summary>
		/// Set by RPCConfirmation when the latest id for a method is confirmed, and cleared by
		/// SendRPC on every send or resend.
		/// </summary>
		private bool setMoveRecieved;

		private bool prepareForAttackRecieved;

		private bool attackRecieved;

		private bool changeTargetRecieved;

		private bool changeStateRecieved;

		private bool updateHealthBarRecieved;

		/// <summary>
		/// Latest id sent per method; confirmations and checks for any other id are ignored.
		/// </summary>
		private int lastSetMoveId;

		private int lastPrepareForAttackId;

		private int lastAttackId;

		private int lastChangeTargetId;

		private int lastChangeStateId;

		private int lastUpdateHealthBarId;

		private const float CONFIRMATION_DELAY = 0.5f;

		public void Init(CEnemyBase pEnemy)
		{
			this.enemy = pEnemy;
			this.photonView = pEnemy.PhotonView;
		}

		/// <summary>
		/// Remote entry point called by the receiving side, with the method as an int. An unknown
		/// value logs an error and returns before any flag is touched.
		/// </summary>
		[PunRPC]
		public void RPCConfirmation(int pRPCMethod, int pRPCId)
		{
			EEnemyRPCMethod rpcMethod = (EEnemyRPCMethod)pRPCMethod;
			int lastId = pRPCId;
			switch (rpcMethod)
			{
			case EEnemyRPCMethod.ClientSetMove:
				lastId = this.lastSetMoveId;
				break;
			case EEnemyRPCMethod.ClientAttack:
				lastId = this.lastAttackId;
				break;
			case EEnemyRPCMethod.ClientChangeState:
				lastId = this.lastChangeStateId;
				break;
			case EEnemyRPCMethod.ClientChangeTarget:
				lastId = this.lastChangeTargetId;
				break;
			case EEnemyRPCMethod.ClientPrepareForAttack:
				lastId = this.lastPrepareForAttackId;
				break;
			case EEnemyRPCMethod.ClientUpdateHealthBar:
				lastId = this.lastUpdateHealthBarId;
				break;
			default:
				Debug.LogError(rpcMethod + " RPCConfirmation not handled!");
				return;
			}
			// A confirmation for an older id, e.g. 12 after 13 has been sent, leaves the flag
			// false, so the pending check for 13 still resends.
			if (pRPCId != lastId)
			{
				if (this.debugRPC)
				{
					Debug.Log(rpcMethod + " confirmed but with old id.");
				}
				return;
			}
			if (this.debugRPC)
			{
				Debug.Log(rpcMethod + " confirmed");
			}
			switch (rpcMethod)
			{
			case EEnemyRPCMethod.ClientSetMove:
				this.setMoveRecieved = true;
				break;
			case EEnemyRPCMethod.ClientAttack:
				this.attackRecieved = true;
				break;
			case EEnemyRPCMethod.ClientChangeState:
				this.changeStateRecieved = true;
				break;
			case EEnemyRPCMethod.ClientChangeTarget:
				this.changeTargetRecieved = true;
				break;
			case EEnemyRPCMethod.ClientPrepareForAttack:
				this.prepareForAttackRecieved = true;
				break;
			case EEnemyRPCMethod.ClientUpdateHealthBar:
				this.updateHealthBarRecieved = true;
				break;
			}
		}

		public void SendSetMove(float pValue, float pTime)
		{
			object[] pParams = new object[2] { pValue, pTime };
			this.SendRPC(EEnemyRPCMethod.ClientSetMove, pParams, this.setMoveNeedsConfirmation);
		}

		public void SendPrepareForAttack()
		{
			object[] pParams = new object[0];
			this.SendRPC(EEnemyRPCMethod.ClientPrepareForAttack, pParams, this.prepareForAttackNeedsConfirmation);
		}

		public void SendAttack(bool pAuto, bool pUseNormalAttack)
		{
			object[] pParams = new object[2] { pAuto, pUseNormalAttack };
			this.SendRPC(EEnemyRPCMethod.ClientAttack, pParams, this.attackNeedsConfirmation);
		}

		public void SendChangeTarget(Vector3 pTargetPosition, bool pIsWalkPoint, float pTargetOffset)
		{
			object[] pParams = new object[3] { pTargetPosition, pIsWalkPoint, pTargetOffset };
			this.SendRPC(EEnemyRPCMethod.ClientChangeTarget, pParams, this.changeTargetNeedsConfirmation);
		}

		public void SendChangeState(bool pValue)
		{
			object[] pParams = new object[1] { pValue };
			this.SendRPC(EEnemyRPCMethod.ClientChangeState, pParams, this.changeStateNeedsConfirmation);
		}

		public void SendUpdateHealthBar(float pHealthPercentage)
		{
			object[] pParams = new object[1] { pHealthPercentage };
			this.SendRPC(EEnemyRPCMethod.ClientUpdateHealthBar, pParams, this.updateHealthBarNeedsConfirmation);
		}

		/// <summary>
		/// pRPCId is -1 for a fresh send, which draws a new id from CRPCIdManager. A resend passes
		/// its old id, so the receiver treats a duplicate arrival as already applied and only
		/// confirms it.
		/// </summary>
		private void SendRPC(EEnemyRPCMethod pMethod, object[] pParams, bool pNeedsConfirmation, int pRPCId = -1)
		{
			if (!this.CanSendRPC())
			{
				return;
			}
			if (this.debugRPC)
			{
				Debug.Log("Send " + pMethod + ". params count = " + pParams.Length);
			}
			object[] sentParams = pParams;
			// The enum name is used as the remote method name, so each value must match the name
			// of a receiving handler.
			string methodName = pMethod.ToString();
			int assignedId = ((pRPCId == -1) ? CRPCIdManager.GetRPCId(methodName) : pRPCId);
			switch (pMethod)
			{
			case EEnemyRPCMethod.ClientSetMove:
				this.setMoveRecieved = false;
				this.lastSetMoveId = assignedId;
				break;
			case EEnemyRPCMethod.ClientAttack:
				this.attackRecieved = false;
				this.lastAttackId = assignedId;
				break;
			case EEnemyRPCMethod.ClientChangeState:
				this.changeStateRecieved = false;
				this.lastChangeStateId = assignedId;
				break;
			case EEnemyRPCMethod.ClientChangeTarget:
				this.changeTargetRecieved = false;
				this.lastChangeTargetId = assignedId;
				break;
			case EEnemyRPCMethod.ClientPrepareForAttack:
				this.prepareForAttackRecieved = false;
				this.lastPrepareForAttackId = assignedId;
				break;
			case EEnemyRPCMethod.ClientUpdateHealthBar:
				this.updateHealthBarRecieved = false;
				this.lastUpdateHealthBarId = assignedId;
				break;
			default:
				Debug.LogError(pMethod + " SendRPC not handled!");
				return;
			}
			// Array.Resize copies into a new array, so pParams stays the bare payload and a resend
			// can append the id and flag again without doubling them. Example: set-move sends
			// [value, time, id, flag].
			Array.Resize(ref sentParams, sentParams.Length + 2);
			sentParams[sentParams.Length - 2] = assignedId;
			sentParams[sentParams.Length - 1] = pNeedsConfirmation;
			// The check is scheduled before the send, and each resend schedules another, so checks
			// repeat every 0.5 seconds until the call is settled.
			if (pNeedsConfirmation)
			{
				this.Timer(delegate
				{
					CheckRPCConfirmation(pMethod, pParams, assignedId);
				}, CONFIRMATION_DELAY);
			}
			this.photonView.RPC(methodName, PhotonTargets.Others, sentParams);
		}

		private void CheckRPCConfirmation(EEnemyRPCMethod pRpcMethod, object[] pParams, int pId)
		{
			if (this.debugRPC)
			{
				Debug.Log("CheckRPCConfirmation " + pRpcMethod + " with id: " + pId);
			}
			int lastId = pId;
			bool received = true;
			switch (pRpcMethod)
			{
			case EEnemyRPCMethod.ClientSetMove:
				lastId = this.lastSetMoveId;
				received = this.setMoveRecieved;
				break;
			case EEnemyRPCMethod.ClientAttack:
				received = this.attackRecieved;
				lastId = this.lastAttackId;
				break;
			case EEnemyRPCMethod.ClientChangeState:
				received = this.changeStateRecieved;
				lastId = this.lastChangeStateId;
				break;
			case EEnemyRPCMethod.ClientChangeTarget:
				received = this.changeTargetRecieved;
				lastId = this.lastChangeTargetId;
				break;
			case EEnemyRPCMethod.ClientPrepareForAttack:
				received = this.prepareForAttackRecieved;
				lastId = this.lastPrepareForAttackId;
				break;
			case EEnemyRPCMethod.ClientUpdateHealthBar:
				received = this.updateHealthBarRecieved;
				lastId = this.lastUpdateHealthBarId;
				break;
			default:
				Debug.LogError(pRpcMethod + " CheckRPCConfirmation not handled!");
				return;
			}
			// A newer call of the same method has replaced this one, and that call's own check
			// handles delivery.
			if (pId != lastId)
			{
				if (this.debugRPC)
				{
					Debug.Log(pRpcMethod + " but last id is: " + lastId + " . No need to resend.");
				}
			}
			else if (!received)
			{
				if (this.debugRPC)
				{
					Debug.Log("recievedFlag = false. Resend.");
				}
				// Resends with confirmation forced on and the same id, which clears the received
				// flag again and schedules the next check.
				this.SendRPC(pRpcMethod, pParams, true, pId);
			}
		}

		/// <summary>
		/// No RPC goes out for dummy or dead enemies, after the game ends, or without a PhotonView
		/// holding a nonzero view id. A pending check then stops resending, because SendRPC returns
		/// early.
		/// </summary>
		private bool CanSendRPC()
		{
			if (this.enemy.isDummy || !this.enemy.isAlive || CSingleton<CGameController>.Instance.GameEnded || this.photonView == null || this.photonView.viewID == 0)
			{
				return false;
			}
			return true;
		}
	}
}
