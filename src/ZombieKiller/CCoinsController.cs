/*
 * Keeps the player's coin total, which lives on the CZombieKiller singleton, in step with two
 * on-screen counters and with any OnChangeCoins listeners. Spending and adding both animate the
 * two texts from the old total to the new one, write the result back through SetCoins and then
 * raise OnChangeCoins. Coins can also be parked in a bank in player prefs through the static
 * AddCoinsToBank. Each time the menu opens, ReInit redraws the texts and clears firstUpdateRun, so
 * the next Update moves any banked coins into the total once.
 */
using SolvoTix;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller {
	/// <summary>
	/// Skript spravujici veskery chod a zobrazovani mincí ve hre.
	/// </summary>
	public class CCoinsController : CExtendedMonoBehaviour {
		[Tooltip("Povinne. Nutne dat referenci na zobrazovani textu.")]
		[SerializeField]
		private Text
			textCoinsGunSelect;

		[Tooltip("Povinne. Nutne dat referenci na zobrazovani textu.")]
		[SerializeField]
		private Text
			textCoinsShop;

		[Tooltip("Reference na sve menu.")]
		[SerializeField]
		private CMenuBase
			menuBase;

		[SerializeField]
		private Button
			GunSelectCoinsButton;

		[SerializeField]
		private Button
			ShopCoinsButton;

		public System.Action OnChangeCoins;

		#region Awake
		void Awake() {
			CAssert.IsAssigned(GunSelectCoinsButton);
			CAssert.IsAssigned(ShopCoinsButton);
			// Subscribing here refreshes texts and buttons on every menu open, and the direct
			// ReInit call makes them correct before the first open.
			menuBase.OnMenuOpen += ReInit;
			ReInit();
		}
		#endregion
		private void ReInit() {
			Init();
			// Clearing the flag makes the next Update run FirstFrame again, so coins banked while
			// the menu was closed are collected on each reopen.
			firstUpdateRun = false;
		}

		private bool firstUpdateRun = false;

		private void Start() {
		}

		//Nasledujici kod zde stoji pouze pro zpetou kompatibilitu
		//.NET nedovoluje null pro INT,proto musel byt vytvoren tento workaround
		private void FirstFrame() {
			ObscuredInt tBankCoins = CPlayerPrefsX.GetInt(CPlayerPrefsInfo.C_COINS_BANK, 0);
			if (tBankCoins > 0) {
				// The bank is zeroed before AddCoins so the same coins cannot be added twice; e.g.
				// bank 50, total 100 gives bank 0, total 150, logged as FromBank.
				CPlayerPrefsX.SetInt(CPlayerPrefsInfo.C_COINS_BANK, 0);
				AddCoins(tBankCoins, ETypeOfAddCoins.FromBank);
			}
		}

		private void Update() {
			if (!firstUpdateRun) {
				FirstFrame();
				firstUpdateRun = true;
			}
		}

		/// <summary>
		/// Deducts only when the total covers the cost: total 100 and cost 100 returns true and
		/// leaves 0, cost 101 returns false and changes nothing. The debug buyAllow flag returns
		/// true without deducting or animating.
		/// </summary>
		public bool SpendCoins(int pCoins) {
			if (CScriptableSingleton<CConfigDebug>.Instance.buyAllow) {
				return true;
			}

			if (pCoins <= CSingleton<CZombieKiller>.Instance.GetCoins()) {
				// Both animations read the old total before SetCoins changes it.
				CMenuEffect.AnimateNumber(textCoinsGunSelect, (int)CSingleton<CZombieKiller>.Instance.GetCoins(), (int)CSingleton<CZombieKiller>.Instance.GetCoins() - pCoins, 1);
				CMenuEffect.AnimateNumber(textCoinsShop, (int)CSingleton<CZombieKiller>.Instance.GetCoins(), (int)CSingleton<CZombieKiller>.Instance.GetCoins() - pCoins, 1);
				CSingleton<CZombieKiller>.Instance.SetCoins(CSingleton<CZombieKiller>.Instance.GetCoins() - pCoins);
				if (OnChangeCoins != null) {
					OnChangeCoins();
				} else {
					CDebug.LogError("OnChangeCoins is null !!");
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Same test as SpendCoins, including the buyAllow shortcut, but nothing is changed.
		/// </summary>
		public bool IsHaveCoins(int pCoins) {
			if (CScriptableSingleton<CConfigDebug>.Instance.buyAllow) {
				return true;
			}
			if (pCoins <= CSingleton<CZombieKiller>.Instance.GetCoins()) {
				return true;
			}
			return false;
		}

		public void AddCoins(int pCoins, ETypeOfAddCoins pTypeOfAdd = ETypeOfAddCoins.None) {
			CMenuEffect.AnimateNumber(textCoinsGunSelect, (int)CSingleton<CZombieKiller>.Instance.GetCoins(), (int)CSingleton<CZombieKiller>.Instance.GetCoins() + pCoins, 1);
			CMenuEffect.AnimateNumber(textCoinsShop, (int)CSingleton<CZombieKiller>.Instance.GetCoins(), (int)CSingleton<CZombieKiller>.Instance.GetCoins() + pCoins, 1);

			CSingleton<CZombieKiller>.Instance.SetCoins(CSingleton<CZombieKiller>.Instance.GetCoins() + pCoins);
			CSingleton<CGoogleAnalyticsZK>.Instance.LogAddCoins(pTypeOfAdd, pCoins);
			if (OnChangeCoins != null) {
				OnChangeCoins();
			} else {
				CDebug.LogError("OnChangeCoins is null !!");
			}

			// A running count of every coin ever added through AddCoins, kept in player prefs;
			// spending never lowers it.
			int tCompleteCoins = CPlayerPrefsX.GetInt("GameBalancing_CompleteCoins", 0);
			tCompleteCoins += pCoins;
			CPlayerPrefsX.SetInt("GameBalancing_CompleteCoins", tCompleteCoins);
		}

		/// <summary>
		/// Static, so callers without an instance can use it; it only changes the stored bank, and
		/// the coins reach the total and the texts when FirstFrame next runs.
		/// </summary>
		public static void AddCoinsToBank(int pCoins) {
			int tBankCoins = CPlayerPrefsX.GetInt(CPlayerPrefsInfo.C_COINS_BANK, 0);
			tBankCoins += pCoins;
			CPlayerPrefsX.SetInt(CPlayerPrefsInfo.C_COINS_BANK, tBankCoins);
		}

		/// <summary>
		/// Zobrazení hodnoty mincí do Textu.
		/// </summary>
		private void Init() {
			textCoinsGunSelect.text = CMenuEffect.GetNumber(CSingleton<CZombieKiller>.Instance.GetCoins(), "{0:#,0}");
			textCoinsShop.text = CMenuEffect.GetNumber(CSingleton<CZombieKiller>.Instance.GetCoins(), "{0:#,0}");
			// The buttons beside the counters are shown only on mobile platforms.
			if (CSolvoTix.Platform.IsMobile()) {
				GunSelectCoinsButton.gameObject.SetActive(true);
				ShopCoinsButton.gameObject.SetActive(true);
			} else {
				GunSelectCoinsButton.gameObject.SetActive(false);
				ShopCoinsButton.gameObject.SetActive(false);
			}
		}
	}
}
