using System;
using UnityEngine;
using SolvoTix;

namespace ZombieKiller
{
	public class CEnemyRPCMaster : CExtendedMonoBehaviour
	{
		private CEnemyBase enemy;

		private PhotonView photonView;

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

		private bool setMoveRecieved;

		private bool prepareForAttackRecieved;

		private bool attackRecieved;

		private bool changeTargetRecieved;

		private bool changeStateRecieved;

		private bool updateHealthBarRecieved;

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

		[PunRPC]
		public void RPCConfirmation(int pRPCMethod, int pRPCId)
		{
			EEnemyRPCMethod eEnemyRPCMethod = (EEnemyRPCMethod)pRPCMethod;
			int num = pRPCId;
			switch (eEnemyRPCMethod)
			{
			case EEnemyRPCMethod.ClientSetMove:
				num = this.lastSetMoveId;
				break;
			case EEnemyRPCMethod.ClientAttack:
				num = this.lastAttackId;
				break;
			case EEnemyRPCMethod.ClientChangeState:
				num = this.lastChangeStateId;
				break;
			case EEnemyRPCMethod.ClientChangeTarget:
				num = this.lastChangeTargetId;
				break;
			case EEnemyRPCMethod.ClientPrepareForAttack:
				num = this.lastPrepareForAttackId;
				break;
			case EEnemyRPCMethod.ClientUpdateHealthBar:
				num = this.lastUpdateHealthBarId;
				break;
			default:
				Debug.LogError(eEnemyRPCMethod + " RPCConfirmation not handled!");
				return;
			}
			if (pRPCId != num)
			{
				if (this.debugRPC)
				{
					Debug.Log(eEnemyRPCMethod + " confirmed but with old id.");
				}
				return;
			}
			if (this.debugRPC)
			{
				Debug.Log(eEnemyRPCMethod + " confirmed");
			}
			switch (eEnemyRPCMethod)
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
			object[] array = pParams;
			string text = pMethod.ToString();
			int assignedId = ((pRPCId == -1) ? CRPCIdManager.GetRPCId(text) : pRPCId);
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
			Array.Resize(ref array, array.Length + 2);
			array[array.Length - 2] = assignedId;
			array[array.Length - 1] = pNeedsConfirmation;
			if (pNeedsConfirmation)
			{
				this.Timer(delegate
				{
					CheckRPCConfirmation(pMethod, pParams, assignedId);
				}, 0.5f);
			}
			this.photonView.RPC(text, PhotonTargets.Others, array);
		}

		private void CheckRPCConfirmation(EEnemyRPCMethod pRpcMethod, object[] pParams, int pId)
		{
			if (this.debugRPC)
			{
				Debug.Log("CheckRPCConfirmation " + pRpcMethod + " with id: " + pId);
			}
			int num = pId;
			bool flag = true;
			switch (pRpcMethod)
			{
			case EEnemyRPCMethod.ClientSetMove:
				num = this.lastSetMoveId;
				flag = this.setMoveRecieved;
				break;
			case EEnemyRPCMethod.ClientAttack:
				flag = this.attackRecieved;
				num = this.lastAttackId;
				break;
			case EEnemyRPCMethod.ClientChangeState:
				flag = this.changeStateRecieved;
				num = this.lastChangeStateId;
				break;
			case EEnemyRPCMethod.ClientChangeTarget:
				flag = this.changeTargetRecieved;
				num = this.lastChangeTargetId;
				break;
			case EEnemyRPCMethod.ClientPrepareForAttack:
				flag = this.prepareForAttackRecieved;
				num = this.lastPrepareForAttackId;
				break;
			case EEnemyRPCMethod.ClientUpdateHealthBar:
				flag = this.updateHealthBarRecieved;
				num = this.lastUpdateHealthBarId;
				break;
			default:
				Debug.LogError(pRpcMethod + " CheckRPCConfirmation not handled!");
				return;
			}
			if (pId != num)
			{
				if (this.debugRPC)
				{
					Debug.Log(pRpcMethod + " but last id is: " + num + " . No need to resend.");
				}
			}
			else if (!flag)
			{
				if (this.debugRPC)
				{
					Debug.Log("recievedFlag = false. Resend.");
				}
				this.SendRPC(pRpcMethod, pParams, true, pId);
			}
		}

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
