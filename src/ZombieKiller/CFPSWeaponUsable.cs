/*
 * Usable-item weapon, currently acting only for a first-aid kit. Update runs once InitWeaponConfig
 * has set its flags. It waits for Attacking and the attackRate cooldown, and only if CanUseItem
 * passes does UseItem send the multiplayer RPC and trigger the "Attack" animation at scaled speed.
 * The Animator then calls animation_OnUse, which heals and spends one item, and later
 * animation_AfterUse, which hides hands and item and clears the quick bar once the count hits
 * zero. Healing and the item count therefore change only through these animation events, not in
 * Update.
 */
using UnityEngine;
using SolvoTix;
using Beebyte.Obfuscator;

namespace ZombieKiller
{
	[RequireComponent(typeof(Animator))]

	public class CFPSWeaponUsable : CFPSWeaponBase
	{
		#region Variables 
		/// <summary>
		/// Set only by InitWeaponConfig; every other member reads it, so they need that call first.
		/// </summary>
		private CConfigPlayerWeaponUsable configWeapon;
		private int effectNumber { get { return configWeapon.effectNumber; } }
		/// <summary>
		/// These flags decide whether InitialCheck requires the matching clip; unflagged clips may
		/// stay null and count as 0 s in EffectsOfItemUse.
		/// </summary>
		[SerializeField] bool useUseItemAnim = false;

		[SerializeField]
		[Tooltip("Povinne! Reference to useItem animation clip")]
		private AnimationClip useAnimationClip;

		[SerializeField] bool useDrawItemAnim = false;

		[SerializeField]
		[Tooltip("Povinne! Reference to draw Item animation clip")]
		private AnimationClip drawAnimationClip;

		[SerializeField]
		[Tooltip("Povinne! Refference to usable Weapon object")]
		private GameObject usableWeaponReference;

		[SerializeField]
		[Tooltip("Povinne! Refference to skinned mesh renderer of player hands")]
		private SkinnedMeshRenderer meshRendererHands;

		#endregion 

		#region MonoBehaviour

		void Update()
		{
			if (!weaponInitialized ||
				!weaponSwitchedOn) { return; }

			if (WeaponController.State == EWeaponState.Attacking &&
				Time.time > nextAttack)
			{
				SetAnimatorToDefault();
				nextAttack = Time.time + configWeapon.attackRate;
				// When healing is not possible, no animation or item use happens, but the cooldown
				// is still consumed.
				if (CanUseItem())
				{
					UseItem();
				}
				// Runs even when nothing was used, so a blocked use still returns to Idle unless
				// repeatOnHold.
				ActionAfterUse();
			}
		}

		public override void ActivateWeapon(bool pActivated)
		{
			if (pActivated)
			{
				gameObject.SetActive(true);
				SetInitialCrosshair();
			}
			else
			{
				gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// SkipRename keeps this name as written, since the Animator event looks the method up by
		/// name.
		/// </summary>
		[SkipRename]
		public void animation_OnUse() //called from Animator
		{
			Use();
			DecreaseNumberOfItems();
			// SetIdle is reached here and also through ActionAfterUse in Update.
			if (!configWeapon.repeatOnHold)
			{
				SetIdle();
			}
		}
		[SkipRename]
		public void animation_AfterUse() //called from Animator
		{
			if (weaponIsShopItem)
			{
				int numberOfItems = CSingleton<CZombieKiller>.Instance.ShopItemDataManager.GetPlayerShopItemData(configWeapon.shopItemID).count;
				// At zero the hands and item are hidden and the quick bar is asked to act on None.
				if (numberOfItems == 0)
				{
					meshRendererHands.enabled = false;
					usableWeaponReference.SetActive(false);

					CSingleton<CGameController>.Instance.hud.gameQuickBar.TryPlayActionOfButtonWithID(EShopItemID.None);
				}
			}
		}
		#endregion

		#region CFPSWeaponBase interface
		public override void InitWeaponConfig(CConfigPlayerWeaponBase pWeaponConfig)
		{
			if (pWeaponConfig is CConfigPlayerWeaponUsable)
			{
				this.configWeapon = (CConfigPlayerWeaponUsable) pWeaponConfig;

				// base weapon init
				this.InitialCheck();

				this.weaponIsShopItem = this.configWeapon.isShopItem;

				this.weaponSwitchedOn = true; //defalt weapon is switched on
				this.weaponInitialized = true; //flag-> weapon has finished initialization
			}
			else
			{
				CDebug.LogError("CFPSWeaponUsable -> InitWeaponConfig failed-> config is not CConfigPlayerWeaponUsable");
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
			}
			else
			{
				weaponSwitchedOn = false;
				SetAnimatorToDefault();
				animator.Play("Death", -1, 0f);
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
			CAssert.IsAssigned(meshRendererHands);
			CAssert.IsAssigned(usableWeaponReference);

			if (useUseItemAnim)
			{
				CAssert.IsAssigned(useAnimationClip);
			}

			if (useDrawItemAnim)
			{
				CAssert.IsAssigned(drawAnimationClip);
			}
		}

		private void ActionAfterUse()
		{
			if (!configWeapon.repeatOnHold)
			{
				SetIdle();
			}
		}

		private bool CanUseItem()
		{
			// Only FirstAidKid can pass; every other item returns false, so Update never uses it.
			if (configWeapon.shopItemID == EShopItemID.FirstAidKid)
			{
				return CSingleton<CGameController>.Instance.playerController.healthController.CanHealPlayer();
			}

			return false;
		}

		private void Use()
		{
			// Health rises by configWeapon.effectNumber, the same value the effectNumber property
			// exposes.
			if (weaponIsShopItem && configWeapon.shopItemID == EShopItemID.FirstAidKid)
			{
				CSingleton<CGameController>.Instance.playerController.healthController.AddHealth(configWeapon.effectNumber);

				#region [Sound] Item Use
				CSingleton<CZombieKiller>.Instance.soundManager.PlayPlayerSound2D(EGamePlayerSounds.UseFirstAid, 1);
				#endregion [Sound] Item Use
			}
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

		private void UseItem()
		{
			if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
			{
				CSingleton<CGameController>.Instance.playerObject.PlayerPhotonView.RPC("GhostUseItem", PhotonTargets.Others);
			}
			EffectsOfItemUse();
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
		/// Plays use animation
		/// </summary>
		private void EffectsOfItemUse()
		{

			animator.SetTrigger("Attack");
			// Speed fits the draw and use clips into attackRate with a 1.05 factor, e.g. 0.5 s
			// plus 1.0 s over attackRate 1.5 gives 1.05. Missing clips add 0 s.
			animator.speed = 1.05f * (((drawAnimationClip ? drawAnimationClip.length : 0f) + (useAnimationClip ? useAnimationClip.length : 0f)) / configWeapon.attackRate);
		}

		void OnDestroy()
		{

		}
		#endregion
	}
}
