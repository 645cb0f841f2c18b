using SolvoTix;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
#region

#endregion

namespace ZombieKiller {
	public class CGameQuickBar : MonoBehaviour {
		#region Public & Protected Variables

		#endregion

		#region Private Variables

		private bool _quickBarEnabled = true;

		private bool initializedQuickBar;

		private bool dontShowQuickBar;
		private bool canCheckButtonOrientation;

		// Private values
		private List<EShopItemID> listOfShopItemIds;

		[SerializeField]
		private RectTransform rectContent;

		[SerializeField]
		private RectTransform rectQuickBar;

		// Quickbar button prefab
		[SerializeField]
		private CQuickBarButton defaultQuickBarElement;

		[Space(10)]
		[SerializeField]
		private Image viewportImage;

		[SerializeField]
		private Image leftBorderImage;
		[SerializeField]
		private Image rightBorderImage;


		private int elementWidth = 126;
		private int elementHeight = 84;
		private int maxNumberOfElemBeforeSwipe = 5;

		[Space(10)]
		[SerializeField]
		private Sprite defaultSprite;

		private Dictionary<EShopItemID, CQuickBarButton> quickBarButtonsDictionary;
		private List<CQuickBarButton> quickBarButtonsList;

		#endregion

		#region Properties

		public bool quickBarEnabled {
			get { return _quickBarEnabled; }
			set { _quickBarEnabled = value; }
		}

		#endregion

		#region Unity Methods

		private void Awake() {
		}
		#endregion

		#region Overriden / Public Methods

		public void Init() {
			this.quickBarButtonsDictionary = new Dictionary<EShopItemID, CQuickBarButton>();
			this.quickBarButtonsList = new List<CQuickBarButton>();

			this.CreateQuickBarList();

			if(this.listOfShopItemIds.Count == 0) {
				//Turn off Quick Bar
				this.initializedQuickBar = true;
				this.dontShowQuickBar = true;
				this.rectQuickBar.gameObject.SetActive(false);
				return;
			}

			this.CalculateElementsSize();
			this.InitializeButtons(true);
			this.dontShowQuickBar = false;
			this.initializedQuickBar = true;
			this.canCheckButtonOrientation = true;
			this.CheckButtonsOrientation();
		}

		public void ShowQuickBar(bool pShow, float pFadeTime = 1f) {
			//Turn Viewport border color to 0.0f (invisible), Quickbar buttons to 0.0f (invisible)
			if(pShow) {
				LeanTween.value(this.gameObject, this.QuickBarElementsAlpha, 0.0f, 1.0f, pFadeTime);

				//Turn on Quickbar functionality
				this.quickBarEnabled = true;
			} else {
				LeanTween.value(this.gameObject, this.QuickBarElementsAlpha, 1.0f, 0.0f, pFadeTime);

				//Turn off Quickbar functionality
				this.quickBarEnabled = false;
			}

			if(this.gameObject.activeInHierarchy) {
				this.Timer(() => {
					if(!this.dontShowQuickBar) {
						this.rectQuickBar.gameObject.SetActive(pShow);
					}
				}, pFadeTime, true);
			}
		}

		public void CheckButtonsOrientation() {
			if(!this.canCheckButtonOrientation)
				return;

			if(CZombieKiller.Instance.settings.ControlOrientation == CGameSettings.EControlOrientation.Right) {//Ak k nemu chodi v lavo, zmenit na right
				//Apply Quickbar button changes (E.g. left/right orientation changes) for each element
				foreach(KeyValuePair<EShopItemID, CQuickBarButton> item in this.quickBarButtonsDictionary) {
					item.Value.gameObject.transform.localScale = new Vector3(-1, 1, 1);
				}
			} else {
				foreach(KeyValuePair<EShopItemID, CQuickBarButton> item in this.quickBarButtonsDictionary) {
					item.Value.gameObject.transform.localScale = new Vector3(1, 1, 1);
				}
			}
		}

		public void QuickbarWeaponSwitch() {
			foreach(KeyValuePair<EShopItemID, CQuickBarButton> item in this.quickBarButtonsDictionary) {
				item.Value.WeaponSwitch();
			}
		}

		public void EnableAllButOne(EShopItemID pValue) {

			foreach(KeyValuePair<EShopItemID, CQuickBarButton> item in this.quickBarButtonsDictionary) {
				if(item.Key == pValue) {
					continue;
				}
				item.Value.PressedButton(false);
			}
		}

		public int GetNumberOfButtons() {
			if(this.quickBarButtonsList == null) {
				return 0;
			}

			return this.quickBarButtonsList.Count;
		}

		public bool TryRefreshButtonWithID(EShopItemID pValue) {
			if(this.quickBarButtonsDictionary.ContainsKey(pValue)) {
				CQuickBarButton quickBarButton = null;
				this.quickBarButtonsDictionary.TryGetValue(pValue, out quickBarButton);
				if(quickBarButton != null) {
					quickBarButton.RefreshButton();
					return true;
				}
			}

			return false;
		}

		public bool TryPlayActionOfButtonWithID(EShopItemID pValue) {
			if(this.quickBarButtonsDictionary.ContainsKey(pValue)) {
				CQuickBarButton quickBarButton = null;
				this.quickBarButtonsDictionary.TryGetValue(pValue, out quickBarButton);
				if(quickBarButton != null) {
					quickBarButton.cachedButtonAction();
					return true;
				}
			}

			return false;
		}

		public void SetStandaloneInputKeyText(int pValue) {
			if(this.quickBarButtonsList[this.quickBarButtonsList.Count - 1 - pValue].cachedButtonAction != null) {
				this.quickBarButtonsList[this.quickBarButtonsList.Count - 1 - pValue].SetStandaloneItemKey((pValue + 1).ToString());
			}
		}

		public Action GetActionForButtonId(int pValue) {
			// Vypadni ak je to Level s typom Sniper alebo Bonus
			ELevelType levelType = CZombieKiller.Instance.levelController.GetLevelInfo(CZombieKiller.Instance.playerData.GetMapLevel()).levelType;
			if(levelType == ELevelType.Sniper || levelType == ELevelType.Bonus) {
				return () => { };
			}

			// Vypadni ak pValue < 0
			if(pValue < 0) {
				return () => { };
			}

			// Vypadni ak pValue > pocet poloziek vratane autogunu
			if(pValue > this.quickBarButtonsList.Count - 1) {
				return () => { };
			}

			// Invertpozicia je kvoli invertnutemu skupieniu pri multiplayeri
			if(this.quickBarButtonsList[(this.quickBarButtonsList.Count - 1) - pValue].cachedButtonAction != null) {
				return this.quickBarButtonsList[(this.quickBarButtonsList.Count - 1) - pValue].cachedButtonAction;
			}

			return () => { };
		}

		#endregion

		#region Private Methods
		/// <summary>
		/// Create Quickbar list used for displaying the quickbar buttons
		/// </summary>
		private void CreateQuickBarList() {
			this.listOfShopItemIds = new List<EShopItemID>();

			if(CZombieKiller.Instance.gameModeType == EGameModeType.TutorialGameMode) {
				return;
			}

			if(CZombieKiller.Instance.gameModeType == EGameModeType.SinglePlayerGameMode) {
				//Create list only with owned items allowed in this game mode
				for(int i = 0; i < CZombieKiller.Instance.configShopItems.Length; i++) {
					if(CZombieKiller.Instance.ShopItemDataManager.GetPlayerShopItemData(CZombieKiller.Instance.configShopItems[i].ShopItemID).count > 0 &&
						CZombieKiller.Instance.shopItemIds.Contains(CZombieKiller.Instance.configShopItems[i].ShopItemID)) {
						this.listOfShopItemIds.Add(CZombieKiller.Instance.configShopItems[i].ShopItemID);
					}
				}
			} else if(CZombieKiller.Instance.gameModeType == EGameModeType.MultiplayerGameMode) {
				for(int i = 0; i < CZombieKiller.Instance.configShopItems.Length; i++) {
					if(CZombieKiller.Instance.ShopItemDataManager.GetPlayerShopItemData(CZombieKiller.Instance.configShopItems[i].ShopItemID).count > 0 &&
						CZombieKiller.Instance.shopItemIdsMultiplayer.Contains(CZombieKiller.Instance.configShopItems[i].ShopItemID)) {
						this.listOfShopItemIds.Add(CZombieKiller.Instance.configShopItems[i].ShopItemID);
					}
				}
			}
		}
		/// <summary>
		/// Calculates Quickbar size (from "Default Quickbar Button" prefab width && amounts of element in list)
		/// Sets content size dynamically for specific amount of elements (+1 = shows only Elements + Default items
		/// </summary>
		private void CalculateElementsSize() {
			//Set content size for specific amount of items
			this.rectContent.sizeDelta = new Vector2(this.elementWidth * (this.listOfShopItemIds.Count + 1), this.rectContent.sizeDelta.y);

			//Set Quickbar size for specific amount of items ( maxNumberOfElemBeforeSwipe -  (count + default items) = offset based on missing items based on max * size of element )
			int calc = this.maxNumberOfElemBeforeSwipe - (this.listOfShopItemIds.Count + 1);
			if(calc < 0) {
				calc = 0;
			}

			this.rectQuickBar.offsetMin = new Vector2(this.rectQuickBar.offsetMin.x + calc * this.elementWidth, this.rectQuickBar.offsetMin.y);
		}

		private void InitializeButtons(bool pReverseOrder) {
			if(pReverseOrder) {
				this.AddButtonsFromList(false);
				this.AddDefaultButton();
			} else {
				this.AddDefaultButton();
				this.AddButtonsFromList(true);
			}
		}

		private void AddDefaultButton() {
			//Instantiate button & parent to content
			CQuickBarButton quickBarButton = Instantiate(this.defaultQuickBarElement, this.rectContent);

			//Init quickbar element (set button image & Shop Item ID)
			quickBarButton.Init(this.defaultSprite, EShopItemID.None);

			//Add to Dictionary with Key = ShopItemID.None & Value = CQuickBarButton class
			this.quickBarButtonsDictionary.Add(EShopItemID.None, quickBarButton);

			//Add to List without Key
			this.quickBarButtonsList.Add(quickBarButton);
		}

		private void AddButtonsFromList(bool pAscOrder) {
			CQuickBarButton elementButton;

			if(pAscOrder) {
				for(int i = 0; i < this.listOfShopItemIds.Count; i++) {
					//Instantiate button & parent to content
					elementButton = Instantiate(this.defaultQuickBarElement, this.rectContent);

					//Init quickbar element (set button image & Shop Item ID)
					elementButton.Init(CZombieKiller.Instance.ShopItemDataManager.configShopItemsDic[this.listOfShopItemIds[i]].quickBarButtonSprite, this.listOfShopItemIds[i]);

					//Add to Dictionary with Key = ShopItemID & Value = CQuickBarButton class
					this.quickBarButtonsDictionary.Add(this.listOfShopItemIds[i], elementButton);

					//Add to List without Key
					this.quickBarButtonsList.Add(elementButton);
				}
			} else {
				for(int i = this.listOfShopItemIds.Count - 1; i >= 0; i--) {
					//Instantiate button & parent to content
					elementButton = Instantiate(this.defaultQuickBarElement, this.rectContent);

					//Init quickbar element (set button image & Shop Item ID)
					elementButton.Init(CZombieKiller.Instance.ShopItemDataManager.configShopItemsDic[this.listOfShopItemIds[i]].quickBarButtonSprite, this.listOfShopItemIds[i]);

					//Add to Dictionary with Key = ShopItemID & Value = CQuickBarButton class
					this.quickBarButtonsDictionary.Add(this.listOfShopItemIds[i], elementButton);

					//Add to List without Key
					this.quickBarButtonsList.Add(elementButton);
				}
			}
		}
		#endregion

		#region Callbacks

		private void QuickBarElementsAlpha(float pValue) {
			this.viewportImage.color = new Color(this.viewportImage.color.r, this.viewportImage.color.g, this.viewportImage.color.b, pValue);

			this.leftBorderImage.color = new Color(this.leftBorderImage.color.r, this.leftBorderImage.color.g, this.leftBorderImage.color.b, pValue);
			this.rightBorderImage.color = new Color(this.rightBorderImage.color.r, this.rightBorderImage.color.g, this.rightBorderImage.color.b, pValue);
		}
		#endregion
	}
}
