using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using SolvoTix;
using Sample;

namespace ZombieKiller
{
	public class CGhost : CHitHandler
	{
		bool initialized = false;
		/// <summary>
		/// Stays -1 until Init stores the room index.
		/// </summary>
		int uniqueGhostRoomIndex = -1;

		public int UniqueGhostRoomIndex {
			get {
				return uniqueGhostRoomIndex;
			}
		}

		[SerializeField] Transform weaponsHolder;

		[SerializeField] PhotonView ghostPhotonView;
		/// <summary>
		/// Maps each weapon id to its instantiated ghost weapon. It is filled once by
		/// PrepareGhostWeapons, and each id can appear only once because Dictionary.Add rejects a
		/// repeated key.
		/// </summary>
		Dictionary<EWeaponId, CTPSGhostWeaponBase> ghostWeapons = new Dictionary<EWeaponId, CTPSGhostWeaponBase>();
		CTPSGhostWeaponBase currentGhostWeapon;
		public PhotonView GhostPhotonView {
			get {
				return ghostPhotonView;
			}
			set {
				ghostPhotonView = value;
			}
		}

		EWeaponId baseWeaponId;
		/// <summary>
		/// Keeps the pending delayed weapon swap so that OnDestroy can stop it.
		/// </summary>
		IEnumerator switchWeaponCoroutine;

		[SerializeField] Transform head;

		[SerializeField] private CPlayerName playerName;

		void Awake() {
			CAssert.IsAssigned(weaponsHolder);
			CAssert.IsAssigned(ghostPhotonView);
			CAssert.IsAssigned(playerName);
		}

		public void Init(int pGhostIndex, string playerName) {
			uniqueGhostRoomIndex = pGhostIndex;
			
			initialized = true;
			// The view id is derived from the room index with the same call CPlayerObject uses for
			// its own view. RPCs the teammate sends from their player view therefore land on this
			// ghost.
			GhostPhotonView.viewID = CPhotonIdManager.GetPlayerId(pGhostIndex);
			this.playerName.PlayerName = playerName;
			PrepareGhostWeapons();
		}

		public void RotateGhost(Vector3 pRotation) {
			gameObject.transform.localEulerAngles = pRotation;
		}

		[PunRPC]
		public void RecieveHitMultiplayer(int pDamage, bool pShowPainHud, bool pShowShake) {
			// Damage addressed to the teammate's view is applied to this client's own player. The
			// source is null because no attacker transform is sent.
			CSingleton<CGameController>.Instance.playerController.healthController.RecieveHit(pDamage, null, pShowPainHud, pShowShake);
		}

		[PunRPC]
		public void SyncPlayerHealth(int pHealth, float pTimestamp) {
			// The master sends this from OnHealthChanged with its Time.time, and SetHealth drops
			// any value older than the last one received.
			CSingleton<CGameController>.Instance.playerController.healthController.SetHealth(pHealth, pTimestamp);
		}

		[PunRPC]
		public void AddPlayerHealth(int pHealthIncrement) {
			// A non-master sends this from AddHealth, so the master applies the same increment and
			// then broadcasts the resulting absolute value through SetHealth.
			CSingleton<CGameController>.Instance.playerController.healthController.AddHealth(pHealthIncrement);
		}

		[PunRPC]
		public void SwayWithMeleeWeapon() {
			// Replayed actions are skipped while the current weapon's object is inactive.
			if (currentGhostWeapon.gameObject.activeSelf) {
				currentGhostWeapon.SwayWithMeleeWeapon();
			}
		}

		[PunRPC]
		public void GhostAttack(Vector3 pRayOrigin = default(Vector3), Vector3 pDirectionalVector = default(Vector3), int pDamage = 0, int pEnemyViewId = -1, string pPlayerName = "", bool pIsHeadshot = false) {
			if (currentGhostWeapon.gameObject.activeSelf) {
				currentGhostWeapon.Attack (pRayOrigin, pDirectionalVector, pDamage, pEnemyViewId, pPlayerName, false);
			}
		}

		[PunRPC]
		public void GhostReload() {
			if (currentGhostWeapon.gameObject.activeSelf) {
				currentGhostWeapon.Reload();
			}
		}

		[PunRPC]
		public void GhostUseItem() {
			if (currentGhostWeapon.gameObject.activeSelf) {
				currentGhostWeapon.UseItem ();
			}
		}

		[PunRPC]
		public void GhostSwitchToItemWithID(EWeaponId pWeaponID) {
			EWeaponId pWeaponId = pWeaponID;
			// None means "back to the arena's base weapon".
			if (pWeaponId == EWeaponId.None) {
				pWeaponId = baseWeaponId;
			}

			if (ghostWeapons.ContainsKey(pWeaponId)) {
				CTPSGhostWeaponBase tmpWeapon = null;
				ghostWeapons.TryGetValue(pWeaponId, out tmpWeapon);
				if (tmpWeapon != null) {
					// When a weapon is showing, it is switched off first, and the swap to
					// tmpWeapon, which the lambda captures, happens 0.5 s later through Timer.
					// With no weapon showing, the new one is switched on and shown at once.
					if (currentGhostWeapon.gameObject.activeSelf) {
						currentGhostWeapon.SwitchOff();
						switchWeaponCoroutine = this.Timer(() => {
							currentGhostWeapon.gameObject.SetActive(false);
							currentGhostWeapon = tmpWeapon;
							currentGhostWeapon.gameObject.SetActive(true);
							currentGhostWeapon.SwitchOn();
						}, 0.5f);
					} else {
						currentGhostWeapon = tmpWeapon;
						currentGhostWeapon.SwitchOn ();
						currentGhostWeapon.gameObject.SetActive (true);
					}
				}
			}
		}

		[PunRPC]
		public void GhostAimOn (bool pEnableAim) {
			currentGhostWeapon.Aim (pEnableAim);
		}

		[PunRPC]
		public void GhostThrow (Vector3 pTargetPosition) {
			currentGhostWeapon.Throw (pTargetPosition);
		}

		[PunRPC]
		public void GhostExplosionDamage(int pDamage = 0, int pEnemyViewId = -1, string pPlayerName = "") {
			// Only the master applies explosion damage to enemies, so each hit is counted a single
			// time across clients.
			if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode && CSingleton<CZombieKiller>.Instance.photonController.IsMaster) {
				CSingleton<CGameController>.Instance.enemyManager.MultiplayerDamageEnemy(pEnemyViewId, pDamage, pPlayerName);
			}
		}

		void OnDestroy() {
			if (switchWeaponCoroutine != null) {
				StopCoroutine(switchWeaponCoroutine);
			}
		}

		/// <summary>
		/// The base weapon comes from the arena config of the cached multiplayer map. Every config
		/// with a ghost prefab path is instantiated under weaponsHolder, aligned with it at unit
		/// local scale. The base weapon stays active and becomes current, while shop weapons start
		/// inactive until a switch selects them. Configs with an empty path are left out of
		/// ghostWeapons.
		/// </summary>
		public void PrepareGhostWeapons() {
			// try to set the base weapon
			baseWeaponId = CSingleton <CZombieKiller>.Instance.multiplayerArenas.GetMultiplayerArenaConfig(CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer).requiredWeaponToPlay;
			CConfigPlayerWeaponBase tmpWeaponConfig = CSingleton<CZombieKiller>.Instance.weaponDataManager.configPlayerWeaponDic[baseWeaponId];

			string weaponGhostPath = tmpWeaponConfig.prefabPathGhostWeapon;
			if (!string.IsNullOrEmpty(weaponGhostPath)) {
				GameObject weaponPrefab = Instantiate(Resources.Load(weaponGhostPath) as GameObject);
				if (weaponPrefab != null) {
					weaponPrefab.transform.SetParent(weaponsHolder);
					weaponPrefab.transform.rotation = weaponsHolder.rotation;
					weaponPrefab.transform.position = weaponsHolder.position;
					weaponPrefab.transform.localScale = Vector3.one;

					currentGhostWeapon = weaponPrefab.GetComponent<CTPSGhostWeaponBase>();
					ghostWeapons.Add(baseWeaponId, currentGhostWeapon);
					currentGhostWeapon.InitWeaponConfig(tmpWeaponConfig);
				}
			}


			EWeaponId[] shopItemWeaponIds = CSingleton<CZombieKiller>.Instance.weaponIdsForShopItemsMultiplayer;

			foreach (EWeaponId item in shopItemWeaponIds) {
				tmpWeaponConfig = CSingleton<CZombieKiller>.Instance.weaponDataManager.configPlayerWeaponDic[item];
				weaponGhostPath = tmpWeaponConfig.prefabPathGhostWeapon;
				if (!string.IsNullOrEmpty(weaponGhostPath)) {
					GameObject weaponPrefab = Instantiate(Resources.Load(weaponGhostPath) as GameObject);
					if (weaponPrefab != null) {
						weaponPrefab.transform.SetParent(weaponsHolder);
						weaponPrefab.transform.rotation = weaponsHolder.rotation;
						weaponPrefab.transform.position = weaponsHolder.position;
						weaponPrefab.transform.localScale = Vector3.one;

						CTPSGhostWeaponBase weaponAccesibleController = weaponPrefab.GetComponent<CTPSGhostWeaponBase>();
						ghostWeapons.Add(item, weaponAccesibleController);
						weaponAccesibleController.InitWeaponConfig(tmpWeaponConfig);
						// Shop weapons stay hidden until GhostSwitchToItemWithID activates them.
						weaponAccesibleController.gameObject.SetActive(false);
					}
				}
			}
		}

		/// <summary>
		/// Hits on the ghost are ignored; damage reaches the real player through the RPCs above.
		/// </summary>
		public override void RecieveHit(int pDamage, Transform pSource, bool pShowPainHud = true, bool pShowShake = true, bool pApplyDamage = true) {
		}

		public override Transform GetHitTransform() {
			return head;
		}

		public override Vector3 GetPositionInfrontOf(float pDistance) {
			// pDistance is unused; the head position is returned whatever the distance.
			return GetHitTransform().position;
		}
	}

}
