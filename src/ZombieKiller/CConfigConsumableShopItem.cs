/*
 * Editor-created asset that adds two consumable counts to the shared shop item settings: the
 * number of items in a gift pack and the number that can be bought.
 */
using SolvoTix;
using UnityEngine;


namespace ZombieKiller
{
	[CreateAssetMenu(menuName = "Configs/Consumable Shop Item")]
	public class CConfigConsumableShopItem : CConfigShopItemBase
	{
		[Tooltip("Number of items in gift pack.")]
		[Space(10)]
		[Header("<<<CONSUMABLE REGION>>>")]
		[Space(10)]
		public int numberInGiftPack;	
	
		[Tooltip("Number of available items for purchase.")]
		public int numberToBuy;	
	}
}
