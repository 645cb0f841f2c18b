/*
 * Manages the player's shop item stock on top of a CPlayerData instance, using a lookup of item
 * configs built once from CZombieKiller's config array. Purchases, free grants and item use all go
 * through UpdateShopItemData, which adds to the stored count and overwrites the timing fields.
 * Those callers then log analytics or refresh the main menu shop. GetShopItemsFromString rebuilds
 * the dictionary from save text and fills in any configured item the text lacks.
 */
using UnityEngine;
using SolvoTix;
using System.Collections.Generic;
using System;

namespace ZombieKiller
{
	public class CPlayerShopItemDataManager
	{
		CPlayerData playerData;
		public Dictionary<EShopItemID, CConfigShopItemBase> configShopItemsDic = new Dictionary<EShopItemID, CConfigShopItemBase>(); // It should be only public for the "Shop" canvas, to generate shop items in play mode
		public CPlayerShopItemDataManager(CPlayerData pPlayerData)
		{
			playerData = pPlayerData;
			// Dictionary.Add throws if two configs share a ShopItemID.
			for (int i = 0; i < CZombieKiller.Instance.configShopItems.Length; i++)
				configShopItemsDic.Add(CZombieKiller.Instance.configShopItems[i].ShopItemID, CZombieKiller.Instance.configShopItems[i]);
		}

		/// <summary>
		/// First time create all things
		/// </summary>
		public void ResetGame()
		{
			for (int i = 0; i < CZombieKiller.Instance.configShopItems.Length; i++)
				playerData.shopItems.Add(CZombieKiller.Instance.configShopItems[i].ShopItemID, new CPlayerShopItemData(0));
		}

		public CPlayerShopItemData GetPlayerShopItemData(EShopItemID pShopItemId)
		{
			if (playerData.shopItems.Count == 0 || !playerData.shopItems.ContainsKey(pShopItemId))
			{
				Debug.LogError("KeyNotFoundException ERROR - " + "TODO:FIX " + playerData.shopItems);
			}

			return playerData.shopItems[pShopItemId];
		}

		public CConfigShopItemBase GetShopItemConfig(EShopItemID pShopItemId)
		{
			CConfigShopItemBase cachedConfig;
			configShopItemsDic.TryGetValue(pShopItemId, out cachedConfig);
			if (cachedConfig == null)
				Debug.LogError(pShopItemId + " has no config!");
			return cachedConfig;
		}

		public CConfigShopItemBase GetRandomGiftConfig(bool pHasToBeAvailable = true)
		{
			List<CConfigShopItemBase> giftPack = new List<CConfigShopItemBase>();
			foreach (CConfigShopItemBase configItem in CZombieKiller.Instance.configShopItems)
			{
				// Every config is cast to CConfigConsumableShopItem, so a config of another type
				// throws here. Items with numberInGiftPack above zero qualify, and availability is
				// checked only when pHasToBeAvailable is true.
				if (((CConfigConsumableShopItem)configItem).numberInGiftPack > 0)
					if (!pHasToBeAvailable || (pHasToBeAvailable && ((CConfigConsumableShopItem)configItem).IsAvailable()))
						giftPack.Add(configItem);
			}

			if (giftPack.Count == 0)
			{
				Debug.LogError("No gifts are specified in configs!");
				return null;
			}

			// The upper bound is exclusive, so the index runs from 0 to Count - 1.
			int randomIndex = UnityEngine.Random.Range(0, giftPack.Count);
			return giftPack[randomIndex];
		}

		public void UseShopItem(EShopItemID pShopItemId)
		{
			// A record with count -1 removes one item; its time fields are 0 and overwrite the
			// stored ones.
			UpdateShopItemData(pShopItemId, new CPlayerShopItemData(-1));
			// Multiplayer logs the multiplayer map id and the current enemy wave config, which
			// relies on CGameController being present; otherwise the map day is logged.
			if (CZombieKiller.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
				CGoogleAnalyticsZK.Instance.LogUseShopItem(pShopItemId, CZombieKiller.Instance.cachedMapIdOfMultiplayer, CGameController.Instance.enemyWaveController.GetEnemyConfigForActualLevel().GetId());
			else
				CGoogleAnalyticsZK.Instance.LogUseShopItem(CZombieKiller.Instance.GetPlayerData().GetMapDay(), pShopItemId.ToString());
		}

		public void PurchaseShopItems(CShopItem pItem)
		{
			UpdateShopItemData(pItem.itemId, new CPlayerShopItemData(pItem));
			CGoogleAnalyticsZK.Instance.LogPurchaseShopItem(CZombieKiller.Instance.GetPlayerData().GetDay(), pItem.itemId.ToString());
			// Relies on the main menu controller instance, so purchases are handled from the main
			// menu.
			CMainMenuController.Instance.shopMenuController.RefreshAllItems();
		}

		public void PurchaseShopItemsTopDeal(EShopItemID pShopItemId, int pNumberOfPurchasedItems)
		{
			UpdateShopItemData(pShopItemId, new CPlayerShopItemData(pNumberOfPurchasedItems));
			CMainMenuController.Instance.shopMenuController.RefreshAllItems();
		}

		public void GetFreeShopItems(EShopItemID pShopItemId, int pNumberOfFreeReceivedItems)
		{
			UpdateShopItemData(pShopItemId, new CPlayerShopItemData(pNumberOfFreeReceivedItems));
			CGoogleAnalyticsZK.Instance.LogGetFreeShopItem(CZombieKiller.Instance.GetPlayerData().GetDay(), pShopItemId.ToString());

		}

		public void SetPlayerShopItemData(EShopItemID pShopItemId, CPlayerShopItemData pPlayerShopItemData)
		{
			playerData.shopItems[pShopItemId] = pPlayerShopItemData;
		}

		public Dictionary<EShopItemID, CPlayerShopItemData> GetShopItemsFromString(string pShopItemsString)
		{
			Dictionary<EShopItemID, CPlayerShopItemData> shopItems = new Dictionary<EShopItemID, CPlayerShopItemData>();
			string[] cutShopItems = pShopItemsString.Split(';');
			foreach (var cutItem in cutShopItems)
			{
				// The empty piece after the final ';' ends parsing. Each record is
				// 'id:count,time,decrease', and a repeated id throws.
				if (cutItem.Length == 0)
					break;

				var cutShopItem = cutItem.Split(':');
				int index = int.Parse(cutShopItem[0]);
				shopItems.Add((EShopItemID)index, new CPlayerShopItemData(cutShopItem[1]));
			}

			// Configured items missing from the text get a zero count, so every config has an
			// entry afterwards.
			foreach (CConfigShopItemBase shopConfigItem in CZombieKiller.Instance.configShopItems)
			{
				if (!shopItems.ContainsKey(shopConfigItem.ShopItemID))
					shopItems.Add(shopConfigItem.ShopItemID, new CPlayerShopItemData(0));
			}

			return shopItems;
		}

		public void UpdateShopItemData(EShopItemID pShopItemId, CPlayerShopItemData pShopItemDataCountIncrement)
		{
			if (!playerData.shopItems.ContainsKey(pShopItemId))
				Debug.LogError(pShopItemId + " item is missing!");

			// The count is incremented, while the two time fields are replaced, so callers passing
			// a count-only record set them to 0.
			playerData.shopItems[pShopItemId].count += pShopItemDataCountIncrement.count;
			playerData.shopItems[pShopItemId].initialTimeRemaining = pShopItemDataCountIncrement.initialTimeRemaining;
			playerData.shopItems[pShopItemId].priceDecreasePerSec = pShopItemDataCountIncrement.priceDecreasePerSec;

			// Stock cannot go below zero: using an item with a count of 0 gives -1, which is
			// logged and reset to 0.
			if (playerData.shopItems[pShopItemId].count < 0)
			{
				Debug.LogError("not enough " + pShopItemId);
				playerData.shopItems[pShopItemId].count = 0;
			}
		}
	}
}
