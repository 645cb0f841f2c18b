/*
 * Each instance is one quick-bar slot tied to a shop item id. Init sets the sprite and the count
 * text, then picks a click handler from the id and sets the first pressed state; the slot with id
 * None starts pressed. Every click handler goes through the same steps: it ignores the click if
 * this slot is already pressed or if the bar's shared quickBarEnabled flag is off, clears that
 * flag, lets every slot react through QuickbarWeaponSwitch, sends an RPC in multiplayer, and asks
 * the weapon controller to switch. The completion callback turns the flag back on, marks this slot
 * pressed and unpresses the others through EnableAllButOne. The sniper slot also shows, hides or
 * deactivates the sniper slider.
 */
using SolvoTix;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
#region

#endregion

namespace ZombieKiller {
	public class CQuickBarButton : MonoBehaviour {
		#region Public & Protected Variables

		#endregion

		#region Private Variables

		//Private values
		private CGameQuickBar quickBar {
			// The bar is read from the HUD on every access, so each handler uses whatever bar the
			// HUD holds when it is clicked.
			get { return CGameController.Instance.hud.gameQuickBar; }
		}

		[SerializeField]
		private Button button;
		/// <summary>
		/// This image is not serialized; Init takes it from the Image component on the same
		/// GameObject.
		/// </summary>
		private Image buttonBorderImage;
		[SerializeField]
		private Image buttonImage;
		[SerializeField]
		private Image buttonHighlight;

		[SerializeField]
		private Image textBg;
		[SerializeField]
		private Text textNumOfItems;

		protected bool isInitialized;


		/// <summary>
		/// This id picks the click handler, the equip sound and the sniper slider hooks. None marks
		/// the default weapon slot.
		/// </summary>
		private EShopItemID cacheShopItemID;
		/// <summary>
		/// The bar calls this through cachedButtonAction, so a key press runs the same handler as a
		/// click. It stays null for ids that SetOnClickAction has no case for, and the bar checks
		/// for null before using it.
		/// </summary>
		private Action _cachedButtonAction;

		[SerializeField]
		private GameObject standaloneKeyBlock;
		[SerializeField]
		private Text standaloneKeyText;
		private string standaloneKey;

		/// <summary>
		/// This is true while this slot's weapon is the selected one. The handlers return early on
		/// it, so clicking the selected slot again does nothing.
		/// </summary>
		private bool isPressed;
		/// <summary>
		/// RefreshButton sets this to false once the count reaches zero. PressedButton still runs
		/// the sniper hooks, but then it leaves the highlight, interactable state and isPressed
		/// unchanged.
		/// </summary>
		private bool buttonEnabled = true;
		#endregion

		#region Properties

		public Action cachedButtonAction {
			get { return this._cachedButtonAction; }
		}

		#endregion

		#region Unity Methods

		private void Awake() {
		}
		#endregion

		#region Overriden / Public Methods

		/// <summary>
		/// The order of steps matters here. SetOnClickAction calls EnableButton(true), which sets
		/// buttonEnabled and removes the highlight. The PressedButton call after it then applies
		/// the starting state: the default slot is highlighted and non-interactable, and item slots
		/// are interactable.
		/// </summary>
		public void Init(Sprite quickBarButtonSprite, EShopItemID shopItemId) {
			this.buttonBorderImage = this.gameObject.GetComponent<Image>();

			// The default slot has no item count, so its count background is hidden.
			if(shopItemId == EShopItemID.None) {
				this.textBg.gameObject.SetActive(false);
			}

			this.cacheShopItemID = shopItemId;

			this.gameObject.SetActive(true);
			this.buttonImage.sprite = quickBarButtonSprite;

			if(shopItemId == EShopItemID.None) {
				this.textNumOfItems.text = "0x";
			} else {
				this.textNumOfItems.text = CZombieKiller.Instance.ShopItemDataManager.GetPlayerShopItemData(this.cacheShopItemID).count + "x";
			}

			this.isInitialized = true;

			this.SetOnClickAction();
			if(shopItemId == EShopItemID.None) {
				this.PressedButton(true);
			} else {
				this.PressedButton(false);
			}

			if(CSolvoTix.Platform.IsStandalone()) {
				this.standaloneKeyBlock.SetActive(true);
			} else {
				this.standaloneKeyBlock.SetActive(false);
			}
		}

		/// <summary>
		/// The sniper hooks run before the buttonEnabled check, so they fire even on a disabled
		/// slot. A pressed slot shows the highlight and is made non-interactable until another
		/// slot's switch unpresses it.
		/// </summary>
		public void PressedButton(bool pPressed) {
			if(pPressed) {
				this.OnButtonPressed();
			} else {
				this.OnButtonUnpressed();
			}

			if(!this.buttonEnabled)
				return;

			this.ShowButtonChosenHighlight(pPressed);
			this.SetInteractable(!pPressed);
			this.isPressed = pPressed;
		}

		/// <summary>
		/// The bar's SetStandaloneInputKeyText passes a one-based key label here, for example "1"
		/// for index 0.
		/// </summary>
		public void SetStandaloneItemKey(string pInputKey) {
			this.standaloneKey = pInputKey;
			this.standaloneKeyText.text = this.standaloneKey;
		}

		/// <summary>
		/// The count is read again from player data. At zero the button is disabled, which dims it
		/// to alpha 0.6 and blocks clicks.
		/// </summary>
		public void RefreshButton() {
			if(this.cacheShopItemID != EShopItemID.None) {
				int itemCount = CZombieKiller.Instance.ShopItemDataManager.GetPlayerShopItemData(this.cacheShopItemID).count;
				this.textNumOfItems.text = itemCount + "x";

				if(itemCount == 0) {
					this.EnableButton(false);
				}
			}
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Each handler is stored as the cached action and also added as a click listener. Any
		/// other id gets neither, so it keeps a null action and buttonEnabled keeps its field
		/// default of true.
		/// </summary>
		private void SetOnClickAction() {
			switch(this.cacheShopItemID) {
				case EShopItemID.None:
				this.EnableButton(true);
				this._cachedButtonAction = this.ShowDefaultWeapon;
				this.button.onClick.AddListener(this.ShowDefaultWeapon);
				break;
				case EShopItemID.FirstAidKid:
				this.EnableButton(true);
				this._cachedButtonAction = this.UseFirstAidKit;
				this.button.onClick.AddListener(this.UseFirstAidKit);
				break;
				case EShopItemID.Grenade:
				this.EnableButton(true);
				this._cachedButtonAction = this.ShowGrenade;
				this.button.onClick.AddListener(this.ShowGrenade);
				break;
				case EShopItemID.SniperAmmo:
				this.EnableButton(true);
				this._cachedButtonAction = this.ShowSniperWeapon;
				this.button.onClick.AddListener(this.ShowSniperWeapon);
				break;
				case EShopItemID.Knife:
				this.EnableButton(true);
				this._cachedButtonAction = this.ShowKnifeWeapon;
				this.button.onClick.AddListener(this.ShowKnifeWeapon);
				break;
			}
		}

		/// <summary>
		/// In multiplayer, other clients get the chosen weapon id through a Photon RPC. In other
		/// modes nothing is sent.
		/// </summary>
		private void SendSwitchWeaponRpc(EWeaponId pWeaponId) {
			if(CZombieKiller.Instance.gameModeType == EGameModeType.MultiplayerGameMode) { //v pripade multiplayeru posli RPC
				CGameController.Instance.playerObject.PlayerPhotonView.RPC("GhostSwitchToItemWithID",
						PhotonTargets.Others, pWeaponId);
			}
		}

		#region Handle Button Press Event

		/// <summary>
		/// Default weapon == switch to primary weapon
		/// </summary>
		private void ShowDefaultWeapon() {
			// There are two guards. The first skips a slot that is already selected. The second is
			// the bar-wide flag, which blocks a new switch on any slot while a switch is still
			// running.
			if(this.isPressed) {
				return;
			}

			if(!this.quickBar.quickBarEnabled) {
				return;
			}

			// The flag is cleared before the switch starts, and it is set again only in the
			// completion callback below.
			this.quickBar.quickBarEnabled = false;

			this.PlayBeforePressSoundEffects();
			// This runs WeaponSwitch on every slot before the switch, so the sniper slot can hide
			// its slider even when another slot was clicked.
			this.quickBar.QuickbarWeaponSwitch();
			this.SendSwitchWeaponRpc(EWeaponId.None);

			// Index 0 is the default weapon. The callback runs after the switch, marks this slot
			// pressed, and then unpresses every other slot.
			CGameController.Instance.playerController.weaponController.SwitchToWeapon(0, () => {
				this.quickBar.quickBarEnabled = true;
				this.PressedButton(true);
				this.quickBar.EnableAllButOne(EShopItemID.None);
				this.PlayAfterPressSoundEffects(this.cacheShopItemID);
			});
		}

		/// <summary>
		/// This follows the same flow as ShowDefaultWeapon, using the first aid kit index and
		/// FirstAidKid as the key that EnableAllButOne skips.
		/// </summary>
		private void UseFirstAidKit() {
			if(this.isPressed) {
				return;
			}

			if(!this.quickBar.quickBarEnabled) {
				return;
			}

			this.quickBar.quickBarEnabled = false;

			this.PlayBeforePressSoundEffects();
			this.quickBar.QuickbarWeaponSwitch();
			this.SendSwitchWeaponRpc(EWeaponId.FirstAidKit);

			CGameController.Instance.playerController.weaponController.SwitchToWeapon(CGameController.Instance.playerController.weaponController.firstAidKitIndex, () => {
				this.quickBar.quickBarEnabled = true;

				this.PressedButton(true);
				this.quickBar.EnableAllButOne(EShopItemID.FirstAidKid);
				this.PlayAfterPressSoundEffects(this.cacheShopItemID);
			});
		}

		private void ShowGrenade() {
			if(this.isPressed) {
				return;
			}

			if(!this.quickBar.quickBarEnabled) {
				return;
			}

			this.quickBar.quickBarEnabled = false;

			this.PlayBeforePressSoundEffects();
			this.quickBar.QuickbarWeaponSwitch();
			this.SendSwitchWeaponRpc(EWeaponId.Grenade);

			CGameController.Instance.playerController.weaponController.SwitchToWeapon(CGameController.Instance.playerController.weaponController.grenadeWeaponIndex, () => {
				this.quickBar.quickBarEnabled = true;

				this.PressedButton(true);
				this.quickBar.EnableAllButOne(EShopItemID.Grenade);
				this.PlayAfterPressSoundEffects(this.cacheShopItemID);
			});
		}

		private void ShowSniperWeapon() {
			if(this.isPressed) {
				return;
			}

			if(!this.quickBar.quickBarEnabled) {
				return;
			}

			this.quickBar.quickBarEnabled = false;
			this.PlayBeforePressSoundEffects();
			this.quickBar.QuickbarWeaponSwitch();
			this.SendSwitchWeaponRpc(EWeaponId.SniperSwissZFKar);

			// The key that stays pressed is SniperAmmo, which is this slot's id. Its
			// OnButtonPressed hook then turns on the sniper slider.
			CGameController.Instance.playerController.weaponController.SwitchToWeapon(CGameController.Instance.playerController.weaponController.sniperWeaponIndex, () => {
				this.quickBar.quickBarEnabled = true;

				this.PressedButton(true);
				this.quickBar.EnableAllButOne(EShopItemID.SniperAmmo);
				this.PlayAfterPressSoundEffects(this.cacheShopItemID);
			});
		}

		private void ShowKnifeWeapon() {
			if(this.isPressed) {
				return;
			}

			if(!this.quickBar.quickBarEnabled) {
				return;
			}

			this.quickBar.quickBarEnabled = false;

			this.PlayBeforePressSoundEffects();
			this.quickBar.QuickbarWeaponSwitch();
			this.SendSwitchWeaponRpc(EWeaponId.Knife);

			CGameController.Instance.playerController.weaponController.SwitchToWeapon(CGameController.Instance.playerController.weaponController.knifeIndex, ()=> {
				this.quickBar.quickBarEnabled = true;

				this.PressedButton(true);
				this.quickBar.EnableAllButOne(EShopItemID.Knife);
				this.PlayAfterPressSoundEffects(this.cacheShopItemID);
			});
		}

		/// <summary>
		/// Play sound effects globally before button is considered pressed + played anim
		/// </summary>
		private void PlayBeforePressSoundEffects() {
			CZombieKiller.Instance.soundManager.PlayMenuSound2D(EMenuSound.StandartButton, 1f);
		}

		/// <summary>
		/// Play sound effects globally after button is considered pressed + played anim
		/// </summary>
		/// <param name="pValue">What type of shop item</param>
		private void PlayAfterPressSoundEffects(EShopItemID pValue) {
			// First aid, grenade and knife slots play EquipItem. The default slot, the sniper slot
			// and any other id play EquipGun.
			switch(pValue) {
				case EShopItemID.FirstAidKid:
				CZombieKiller.Instance.soundManager.PlayPlayerSound2D(EGamePlayerSounds.EquipItem, 1f);
				break;
				case EShopItemID.Grenade:
				CZombieKiller.Instance.soundManager.PlayPlayerSound2D(EGamePlayerSounds.EquipItem, 1f);
				break;
				case EShopItemID.None:
				CZombieKiller.Instance.soundManager.PlayPlayerSound2D(EGamePlayerSounds.EquipGun, 1f);
				break;
				case EShopItemID.SniperAmmo:
				CZombieKiller.Instance.soundManager.PlayPlayerSound2D(EGamePlayerSounds.EquipGun, 1f);
				break;
				case EShopItemID.Knife:
				CZombieKiller.Instance.soundManager.PlayPlayerSound2D(EGamePlayerSounds.EquipItem, 1f);
				break;
				default:
				CZombieKiller.Instance.soundManager.PlayPlayerSound2D(EGamePlayerSounds.EquipGun, 1f);
				break;
			}
		}

		#endregion

		/// <summary>
		/// The highlight is removed whether enabling or disabling. Disabling dims the item image,
		/// count background and count text to alpha 0.6, and isPressed is left unchanged.
		/// </summary>
		private void EnableButton(bool pEnable) {
			this.buttonEnabled = pEnable;
			this.button.interactable = pEnable;
			this.ShowButtonChosenHighlight(false);

			if(pEnable) {
				this.SetAlphaForElements(1f);
			} else {
				this.SetAlphaForElements(0.6f);
			}
		}

		private void SetAlphaForElements(float pValue) {
			this.buttonImage.color = new Color(this.buttonImage.color.r, this.buttonImage.color.g, this.buttonImage.color.b, pValue);
			this.textBg.color = new Color(this.textBg.color.r, this.textBg.color.g, this.textBg.color.b, pValue);
			this.textNumOfItems.color = new Color(this.textNumOfItems.color.r, this.textNumOfItems.color.g, this.textNumOfItems.color.b, pValue);
		}

		private void ShowButtonChosenHighlight(bool pShowHighlight) {
			this.buttonHighlight.enabled = pShowHighlight;
		}

		private void SetInteractable(bool pInteractable) {
			this.button.interactable = pInteractable;
		}

		/// <summary>
		/// When ShopItemID's specific weapon got switched (not on Press as in PressedButton, when it gets thrown )
		/// </summary>
		public void WeaponSwitch() {
			// QuickbarWeaponSwitch calls this for each slot at the start of every switch. Only the
			// sniper slot acts: it disables the slider, which resets the slider value to 0 and the
			// weapon sensitivity to 1.
			this.OnBeforeButtonUnpressed();
		}

		private void OnBeforeButtonUnpressed() {
			if(this.cacheShopItemID == EShopItemID.SniperAmmo) {
				CGameController.Instance.hud.sniperModeSliderController.EnableSlider(false, true);
			}
		}

		/// <summary>
		/// When the sniper slot is unpressed, the whole slider GameObject is deactivated, not just
		/// faded.
		/// </summary>
		private void OnButtonUnpressed() {
			if(this.cacheShopItemID == EShopItemID.SniperAmmo) {
				CGameController.Instance.hud.sniperModeSliderController.Deactivate();
			}
		}

		private void OnButtonPressed() {
			if(this.cacheShopItemID == EShopItemID.SniperAmmo) {
				// On standalone the slider is turned on with alpha 0, so it stays active but
				// invisible. On other platforms it is shown.
				if(CSolvoTix.Platform.IsStandalone()) {
					CGameController.Instance.hud.sniperModeSliderController.EnableSlider(true, false);
				} else {
					CGameController.Instance.hud.sniperModeSliderController.EnableSlider(true);
				}
			}
		}
		#endregion
	}
}
