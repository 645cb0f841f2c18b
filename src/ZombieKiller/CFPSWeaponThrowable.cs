using UnityEngine;
using UnityEngine.Events;
using SolvoTix;
using System;
using LPWAsset;
using Beebyte.Obfuscator;

namespace ZombieKiller
{
	 [RequireComponent(typeof(Animator))]
	public class CFPSWeaponThrowable : CFPSWeaponBase
	{
		#region Variables
		private CConfigPlayerWeaponThrowable			configWeapon;

		private float 									weaponSpread;
		private float 									weaponSpreadLevel;

		[SerializeField] bool 							useHoldAnim = false;

		[SerializeField]
		[Tooltip("Povinne! Reference to hold animation clip")]
		private AnimationClip 							holdAnimationClip;

		[SerializeField] bool 							useThrowAnim = false;

		[SerializeField]
		[Tooltip("Povinne! Reference to throw animation clip")]
		private AnimationClip 							throwAnimationClip;

		[SerializeField] bool 							useReloadAnim = false;

		[SerializeField]
		[Tooltip("Povinne! Reference to reload animation clip")]
		private AnimationClip 							reloadAnimationClip;

		[SerializeField]
		[Tooltip("Povinne! Refference to skinned mesh renderer of weapon")]
		private SkinnedMeshRenderer 					meshRendererWeapon;

		[SerializeField]
		[Tooltip("Povinne! Refference to skinned mesh renderer of player hands")]
		private SkinnedMeshRenderer 					meshRendererHands;

		[Header("Throw Region")]
		private LineRenderer							throwLineRenderer;
		private MeshRenderer							throwSphereMeshRenderer;
		private Vector3[]								bezierCurvePointsPositions = new Vector3[50];
		private int   									numPoints					= 50;
		private Vector3									initialThrowPosition;
		private Vector3									apexPointPosition;
		private Vector3									targetPosition;
		private float									timeToTarget;
		private float									additionalThrowTime;
		private float									grenadeThrowVectorTuneCoeff	= 50;
		private bool									enabledCurvedLRenderer;
		private float									apexCoeff					= 2;

		[Header("Spawn points")]
		[SerializeField]
		[Tooltip("Povinne! Place from where object will be thrown")]
		private Transform 								thrownSpawnpoint;

		private bool 									trajectoryAcquired;
		private float									mass;
		#endregion

		#region Public
        private int WeaponDamage
        {
            get
            {
                //is bomb and there is progressiveDamage, calculate damage multiplier for grenade
				if (progressiveDamage && weaponIsShopItem && configWeapon.shopItemID == EShopItemID.Grenade)
				{
					return CSingleton<CZombieKiller>.Instance.levelController.GetMapInfoForCurrentMap().grenadeDamageMultiplier * configWeapon.damage;
				}
				else
				{
					return configWeapon.damage;
				}
            }
        }
		#endregion

		#region MonoBehaviour

		void Update()
		{
			if (!weaponInitialized ||
				!weaponSwitchedOn) { return; }

			if (enabledCurvedLRenderer)
			{
				CheckThrowDestinationWithRaycast();
			}

			if (WeaponController.State == EWeaponState.Attacking &&
				Time.time > nextAttack)
			{
				SetAnimatorToDefault();
				nextAttack = Time.time + configWeapon.attackRate;
				Attack();
			}
		}

		public override void ActivateWeapon(bool pActivated)
		{
			if (pActivated)
			{
				gameObject.SetActive(true);
				SetInitialCrosshair();
				enabledCurvedLRenderer = true;
			}
			else
			{
				gameObject.SetActive(false);
				enabledCurvedLRenderer = false;
				throwSphereMeshRenderer.enabled = false;
				throwLineRenderer.enabled = false;
				trajectoryAcquired = false;
			}
		}

		[SkipRename]
		public void animation_OnThrow() //called from Animator
		{
			Throw();
			DecreaseNumberOfItems();

			//player has no new grenade, dismiss mesh renderer
			if (weaponIsShopItem)
			{
				int numberOfItems = CSingleton<CZombieKiller>.Instance.ShopItemDataManager.GetPlayerShopItemData(configWeapon.shopItemID).count;
				if (numberOfItems == 0)
				{
					meshRendererHands.enabled = false;
					meshRendererWeapon.enabled = false;
				}
			}

			if (!configWeapon.repeatOnHold)
			{
				SetIdle();
			}
		} 
		 
		[SkipRename]
		public void animation_AfterThrow() //called from Animator
		{
			if (weaponIsShopItem)
			{
				int numberOfItems = CSingleton<CZombieKiller>.Instance.ShopItemDataManager.GetPlayerShopItemData(configWeapon.shopItemID).count;
				if (numberOfItems == 0)
				{
					meshRendererHands.enabled = false;
					meshRendererWeapon.enabled = false;

					CSingleton<CGameController>.Instance.hud.gameQuickBar.TryPlayActionOfButtonWithID(EShopItemID.None);
				}
			}
		}
		#endregion

		#region CFPSWeaponBase interface 
		public override void InitWeaponConfig(CConfigPlayerWeaponBase pWeaponConfig)
		{
			if (pWeaponConfig is CConfigPlayerWeaponThrowable)
			{
				this.configWeapon = (CConfigPlayerWeaponThrowable) pWeaponConfig;

				// base weapon init
				this.InitialCheck();

				this.progressiveDamage = this.configWeapon.progressiveDamage;
				this.weaponIsShopItem = this.configWeapon.isShopItem;
				this.mass = this.configWeapon.throwableItemRigidbody.mass;

				throwLineRenderer = CSingleton<CGameController>.Instance.playerController.lineRenderer;
				throwSphereMeshRenderer = CSingleton<CGameController>.Instance.playerController.throwableAimSphere.GetComponent<MeshRenderer>();
				throwLineRenderer.positionCount = numPoints;

				this.weaponSwitchedOn = true; //defalt weapon is switched on
				this.weaponInitialized = true; //flag-> weapon has finished initialization
			}
			else
			{
				CDebug.LogError("CFPSWeaponThrowable -> InitWeaponConfig failed-> config is not CConfigPlayerWeaponThrowable");
			}
		}

		public override void OnIdleActions()
		{

		}

		public override bool CanReload()
		{
			return false;
		}

		public override void StartReload()
		{

		}

		public override void CheckHudForWeaponType()
		{
			CSingleton<CGameController>.Instance.hud.AdjustHudForWeaponType(configWeapon.WeaponType, weaponIsShopItem, ELevelType.None);
		}

		public override void DoSwitchOn()
		{
			weaponSwitchedOn = true;

			SetAnimatorToDefault();
			animator.Play("Draw", -1, 0f);

			CheckHudForWeaponType();
		}

		public override void DoSwitchOff()
		{
			weaponSwitchedOn = false;
			SetAnimatorToDefault();

			animator.Play("SwitchOff", -1, 0f);
		}

		public override void OnGameEnd(bool pPlayerSurvived)
		{
			if (pPlayerSurvived)
			{
				SetAnimatorToDefault();
				animator.Play("Idle", -1, 0f);
				enabledCurvedLRenderer = false;

				throwLineRenderer.enabled = false;
				throwSphereMeshRenderer.enabled = false;
			}
			else
			{
				weaponSwitchedOn = false;
				SetAnimatorToDefault();
				animator.Play("Death", -1, 0f);
				enabledCurvedLRenderer = false;

				throwLineRenderer.enabled = false;
				throwSphereMeshRenderer.enabled = false;
			}
		}

		/// <summary>
		/// Not applicatble for this weapon, return false everytime
		/// </summary>
		/// <param name="pState"></param>
		/// <returns></returns>
		public override bool SetAiming(bool pState)
		{
			return false;
		}

		protected override void SetInitialCrosshair()
		{
            if (configWeapon.crosshair == ECrosshairType.None)
			{
				WeaponController.enabledCrosshair = false;
				CSingleton<CGameController>.Instance.hud.crosshair.SetVisibility(false);
			}
			else
			{
				WeaponController.enabledCrosshair = true;
				CSingleton<CGameController>.Instance.hud.crosshair.SetVisibility(true);
			}
		}
		#endregion

		#region Region: Class implementation ============================================================================
		private void InitialCheck()
		{
			CAssert.IsAssigned(thrownSpawnpoint);
			CAssert.IsAssigned(meshRendererHands);
			CAssert.IsAssigned(meshRendererWeapon);

			if (useHoldAnim)
			{
				CAssert.IsAssigned(holdAnimationClip);
			}

			if (useThrowAnim)
			{
				CAssert.IsAssigned(throwAnimationClip);
			}

			if (useReloadAnim)
			{
				CAssert.IsAssigned(reloadAnimationClip);
			}
		}

		private void DecreaseNumberOfItems()
		{
			if (weaponIsShopItem && configWeapon.shopItemID != EShopItemID.None)
			{
				// Decrease item count
				// Can enable infinity fire rate if needed
				if (!CScriptableSingleton<CConfigDebug>.Instance.infinityAmmo)
				{
					CSingleton<CZombieKiller>.Instance.ShopItemDataManager.UseShopItem(configWeapon.shopItemID);
				}

				// Refresh hud display
				CSingleton<CGameController>.Instance.hud.gameQuickBar.TryRefreshButtonWithID(configWeapon.shopItemID);
			}
		}

		/// <summary>
		/// Calls spawner for items 
		/// </summary>
		private void Throw()
		{
			#region [Sound] Throw item sound
			CSingleton<CZombieKiller>.Instance.soundManager.PlayPlayerSound2D(EGamePlayerSounds.ThrowItem, 1);
			#endregion [Sound] Throw item sound

			GameObject throwableInstance = CSingleton<CZombieKiller>.Instance.poolManager.Throwables.Get<CThrowablePoolId>((int)EThrowable.Grenade, true).gameObject;
            throwableInstance.transform.position = thrownSpawnpoint.position;
			throwableInstance.transform.rotation = UnityEngine.Random.rotation;

			// Setup grenade parameters.
			if (weaponIsShopItem && configWeapon.shopItemID == EShopItemID.Grenade)
			{
				throwableInstance.GetComponent<CGrenade>().InitializeGrenade(this.WeaponDamage,
					configWeapon.groundContactExplosionTime,
					configWeapon.hitForce,
					configWeapon.hitForceItems,
					CSingleton<CZombieKiller>.Instance.gameModeType != EGameModeType.MultiplayerGameMode || CSingleton<CZombieKiller>.Instance.photonController.IsMaster,
					true);
			}

			throwableInstance.SetActive(true);

			Vector3 throwVector = GetThrowVectorWithForce();

			throwableInstance.GetComponent<Rigidbody>().AddForce(throwVector);
		}

		/// <summary>
		/// Set Idle state from animator,  to prevent ping-pong effect
		/// </summary>
		private void SetIdle()
		{
			CSingleton<CGameController>.Instance.playerController.weaponController.SetState(EWeaponState.Idle, false);
		}

		private void SetAnimatorToDefault()
		{
			animator.speed = 1;
		}

		private void Attack()
		{
			if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
			{
				CSingleton<CGameController>.Instance.playerObject.PlayerPhotonView.RPC("GhostThrow",
																					PhotonTargets.Others,
																					new object[] { targetPosition });
			}
			EffectsOfAttack();
		}

		/// <summary>
		/// Plays animation 
		/// </summary>
		private void EffectsOfAttack()
		{
			animator.SetTrigger("Throw");
			float holdLength = holdAnimationClip != null ? holdAnimationClip.length : 0f;
			float throwLength = throwAnimationClip != null ? throwAnimationClip.length : 0f;
			float reloadLength = reloadAnimationClip != null ? reloadAnimationClip.length : 0f;
			animator.speed = 1 * ((holdLength + throwLength + reloadLength) / configWeapon.attackRate);
		}

		void OnDestroy()
		{

		}
		#endregion

		#region Region: Throwable Calculations ==========================================================================

		private void CheckThrowDestinationWithRaycast()
		{
			if (!weaponInitialized) { return; }

			initialThrowPosition = thrownSpawnpoint.position;

			Vector3			cameraCenter					= CSingleton<CGameController>.Instance.fpsCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0f));
			Vector3			fwd 							= transform.forward;	//get the camera "forward" to align the gun to the point he is looking	
			Quaternion		quaternionRot					= Quaternion.LookRotation(fwd);
			Vector3			direction						= quaternionRot * Vector3.forward;
            RaycastHit		hit;

			if (Physics.Raycast(cameraCenter, direction, out hit, configWeapon.weaponRange))
			{
				targetPosition = hit.point;
			}
			else
			{
				Vector3 destination = cameraCenter + direction * configWeapon.weaponRange; 
				targetPosition = new Vector3(destination.x, 0, destination.z);
			}

			CalculateApexPoint();
			CalculateAdditionalThrowTime();

			timeToTarget = (Vector3.Distance(initialThrowPosition, targetPosition) / 15f ) + additionalThrowTime;

			DrawQuadraticCurve();
			trajectoryAcquired = true;

			if (enabledCurvedLRenderer && !throwLineRenderer.enabled)
			{
				throwLineRenderer.enabled = true;
				throwSphereMeshRenderer.enabled = true;
			}

			throwSphereMeshRenderer.gameObject.transform.position = targetPosition;
		}


		private void CalculateAdditionalThrowTime()
		{
			float xAxisCameraRotation = CSingleton<CGameController>.Instance.playerController.GetFirstPersonCharacterTransform().localEulerAngles.x;

			if (xAxisCameraRotation < 270 )
			{
				additionalThrowTime = 0;
				return;
			}

			if (xAxisCameraRotation > 340 )
			{
				additionalThrowTime = 0;
				return;
			}

			additionalThrowTime = CUtilsZK.ScaleValueToNewRange(340, 270, 0, 4, xAxisCameraRotation);
		}

		/// <summary>
		/// Calculates the position of apex point for the en route to target with non-linear effect
		/// </summary>
		private void CalculateApexPoint()
		{
			Vector3 apexPoint;
			apexPoint.x = (initialThrowPosition.x + targetPosition.x) / apexCoeff;

			float y = (initialThrowPosition.y + targetPosition.y / 5) / apexCoeff;
			apexPoint.y = y * (timeToTarget + Mathf.Pow(timeToTarget, 4) / 30) * 2.9f; //tuned to acquire the shape of desired curve

			apexPoint.z = (initialThrowPosition.z + targetPosition.z) / apexCoeff;
			apexPointPosition = apexPoint;
		}


		/// <summary>
		/// Calculates the point on desired quadratic bezier curve. Var t is dependend on chosen number of indexes for
		/// rendering the curve.
		/// </summary>
		/// <param name="t"> Float number for selecting desired point on the curve. Obtained from number of points</param>
		/// <param name="p0"> Initial point of the curve. In this case the beggining of the throw</param>
		/// <param name="p1"> Control point of the curve, which is the same as apex.Controler point, which define the shape of the curve </param>
		/// <param name="p2"> Final point of the curve. In this case the targeted position on surface </param>
		/// <returns> Returns vector3 position for defined point in world space for maked position </returns>
		private Vector3 CalculateQuadraticBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
		{
			float u = 1f - t;
			float tt = t * t;
			float uu = u * u;
			Vector3 p = uu * p0; //first term
			p += 2f * u * t * p1; //second term
			p += tt * p2; //third term
			return p;
		}

		/// <summary>
		/// Draws desired quadratic bezier curve based on number of points
		/// </summary>
		private void DrawQuadraticCurve()
		{
			for (int i = 1; i < numPoints + 1; i++)
			{
				float t = i / (float)numPoints;
				bezierCurvePointsPositions[i - 1] = CalculateQuadraticBezierPoint(t, initialThrowPosition, apexPointPosition, targetPosition);
			}

			bezierCurvePointsPositions[0] = initialThrowPosition;
			throwLineRenderer.SetPositions(bezierCurvePointsPositions);
		}

		/// <summary>
		/// Returns float vector of throw direction
		/// </summary>
		/// <returns></returns>
		private Vector3 GetThrowVectorWithForce()
		{
			return GetThrowVector(initialThrowPosition, targetPosition, timeToTarget) * grenadeThrowVectorTuneCoeff * mass;
		}

		/// <summary>
		/// Calculates Throw vector from two points, time to target and static units coefficients for simple hit. Source: Wikipedia
		/// </summary>
		/// <param name="pOrigin"> Origin position of throwable </param>
		/// <param name="pTarget"> Destination position where throwable stops midway </param>
		/// <param name="pTimeToTarget"> Time in seconds until throwable hits with force on target </param>
		/// <returns> Vector3 direction vector of throw to target  </returns>
		private Vector3 GetThrowVector(Vector3 pOrigin, Vector3 pTarget, float pTimeToTarget)
		{
			Vector3 toTarget = pTarget - pOrigin;
			Vector3 listlistToTargetXZ = toTarget;
			listlistToTargetXZ.y = 0;

			float y = toTarget.y;
			float xz = listlistToTargetXZ.magnitude;

			float timeToTarget = pTimeToTarget;

			float vy = y / timeToTarget + 0.5f * Physics.gravity.magnitude * timeToTarget;
			float vxz = xz / timeToTarget;

			Vector3 result = listlistToTargetXZ.normalized;
			result *= vxz;
			result.y = vy;
			return result;
		}
		#endregion Region: Throwable Calculations

	}
}
