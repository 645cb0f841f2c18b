/*
 * Shared base asset for shop items. It holds the ID, type, header translation id, two sprites, the
 * price and the first day of availability, and IsAvailable checks that day against the player's
 * current day.
 */
using SolvoTix;
using UnityEngine;


namespace ZombieKiller
{
	public class CConfigShopItemBase : ScriptableObject
	{
		[Tooltip("Shop item ID.")]
		[Space(10)]
		[Header("<<<GENERAL REGION>>>")]
		[Space(10)]
		public EShopItemID ShopItemID;

		[Tooltip("Shop item TYPE.")]
		public EShopItemType ShopItemType;
		
		[Tooltip( "Id nadpisu v translation souboru." )]
		public string headerTextTranslationId;
		
		[Space(3)]
		public Sprite quickBarButtonSprite; // on quick bar
		public Sprite shopIconSprite; // on icon of item

		[Tooltip("Price of shop item.")]
		[Space(7)]
		public int price;
		
		[Tooltip("Item available from Day X - Both in Shop to buy and for player to use")]
		public int availableFromDay;

		public bool IsAvailable()
		{
			// The comparison is inclusive: with availableFromDay 3, day 3 returns true and day 2
			// returns false.
			return CSingleton<CZombieKiller>.Instance.GetPlayerData().GetDay() >= availableFromDay;
		}
	}
}
