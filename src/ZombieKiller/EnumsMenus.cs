/*
 * The names under which the game's scripts open menus, pop-ups and hints, and finish or restart events.
 * Every menu and pop-up id is a value of EGameMenuId (the id that CMenuBaseZK/CMenuPopupZK carry), hint
 * indexes are the hint groups of CHintManager (HINT_0 ... HINT_9) and event ids are EEventId values.
 * The holders whose members callers pass to an int parameter without a cast are static classes of int
 * constants; the ones that callers cast with (int) are enums.
 */
namespace ZombieKiller
{
	#region Main menu

	/// <summary>
	/// Menus of the main-menu scene, as CMainMenuManager names them.
	/// </summary>
	public enum EMenusZK
	{
		BaseMenu = EGameMenuId.MainMenu_BaseMenu,
		GunSelectMenu = EGameMenuId.MainMenu_GunSelect,
		MultiplayerLobby = EGameMenuId.MainMenu_Multiplayer,
		ItemsShopMenu = EGameMenuId.MainMenu_ShopMenu,
		LevelSelectMapMenu = EGameMenuId.MainMenu_LevelSelectMap,
		PlayWithFriend = EGameMenuId.MainMenu_Multiplayer_PlayWithFriend
	}

	/// <summary>
	/// Pop-ups of the main-menu scene.
	/// </summary>
	public enum EPopupsZK
	{
		TopDealPopUp = EGameMenuId.TopDeal
	}

	/// <summary>
	/// The first menu that CMainMenuController opens: the multiplayer lobby after a multiplayer game, the level map
	/// after a single-player game, else the base menu (the one with the "more games" button; the promo itself is a pop-up).
	/// </summary>
	public enum EMainMenuType
	{
		MoreGamesMenu = EGameMenuId.MainMenu_BaseMenu,
		MultiplayerMenu = EGameMenuId.MainMenu_Multiplayer,
		LevelSelectMenu = EGameMenuId.MainMenu_LevelSelectMap
	}

	/// <summary>
	/// Main-menu ids as CUIBaseMenu names them (menus and pop-ups).
	/// </summary>
	public static class MenuManager
	{
		public const int OptionsMenu = (int)EGameMenuId.Options;
		public const int RateUs = (int)EGameMenuId.RateUs;
		public const int MainMenu = (int)EGameMenuId.MainMenu_BaseMenu;
		public const int GunSelectMenu = (int)EGameMenuId.MainMenu_GunSelect;
		public const int MultiplayerMenu = (int)EGameMenuId.MainMenu_Multiplayer;
		public const int PromoCode = (int)EGameMenuId.Promo;
	}

	/// <summary>
	/// Multiplayer menu ids as CMultiplayerMenu and CMultiplayerPlayWithFriendMenu name them.
	/// </summary>
	public static class EMenu
	{
		public const int Main = (int)EGameMenuId.MainMenu_BaseMenu;
		public const int MP_FindFriend = (int)EGameMenuId.MainMenu_Multiplayer;
		public const int Map = (int)EGameMenuId.MainMenu_LevelSelectMap;
		public const int MP_Connecting = (int)EGameMenuId.MainMenu_Multiplayer_PlayWithFriend;
	}

	/// <summary>
	/// The info/confirm dialog that CMultiplayerMenuController opens.
	/// </summary>
	public static class MENU_ID
	{
		public const int CONFIRM_DIALOG = (int)EGameMenuId.StandardPopup;
	}

	/// <summary>
	/// Pop-ups that the rate-us and top-deal counters open.
	/// </summary>
	public static class ESpecialPopup
	{
		public const int RateUs = (int)EGameMenuId.RateUs;
		public const int TopDeal = (int)EGameMenuId.TopDeal;
	}

	#endregion

	#region In game

	/// <summary>
	/// Menus of the game scene, as CMainGameMenuManager, CUIMainGame and CUIPausaMenu name them.
	/// The confirmation menu is the pause menu that asks whether to leave the game.
	/// </summary>
	public enum EMenuZombieKiller
	{
		Options = EGameMenuId.Options,
		ConfirmationMenu = EGameMenuId.InGame_PauseMenu,
		ControlGame = EGameMenuId.InGame_GameControls
	}

	/// <summary>
	/// Menus of the game scene, as CGameController names them.
	/// </summary>
	public enum EMenuType
	{
		Pause = EGameMenuId.InGame_PauseMenu,
		MultiplayerEvaluation = EGameMenuId.InGame_EvaluationMultiplayerMenu,
		EvaluationWin = EGameMenuId.InGame_EvaluationMenu,
		EvaluationBonus = EGameMenuId.InGame_EvaluationBonusMenu
	}

	/// <summary>
	/// Menus of the tutorial. EGameMenuId has no id for the menu shown when the tutorial ends (on standalone), so it
	/// takes the next free id, 19.
	/// </summary>
	public static class EGameMenus
	{
		public const int TutorialFinish = 19;
	}

	#endregion

	#region Hints

	/// <summary>
	/// Indexes of the hint groups in CHintManager.hintGroups, in the order of CHintManager.HINT_0 ... HINT_9.
	/// </summary>
	public enum EHintGroupIndex
	{
		_01_MENU_INTRO = CHintManager.HINT_0_WELCOME,
		_02_GUN_INFO = CHintManager.HINT_1_BUY_GUN,
		_03_MENUSHOOT = CHintManager.HINT_2_UPGRADE,
		_04_HINT_PLAY_TIP = CHintManager.HINT_3_START_GAME,
		_05_GUNUPGRADE = CHintManager.HINT_4_UPGRADE_2,
		_06_SHOP_TIP = CHintManager.HINT_5_BUY_2ND_GUN,
		_07_MONEY_BUTTON = CHintManager.HINT_6_GO_TO_SHOP,
		_08_SHOP = CHintManager.HINT_7_GET_FREE_GIFT,
		_09_BABIL_MACHINE = CHintManager.HINT_8_GO_TO_MULTIPLAYER,
		_10_BABIL = CHintManager.HINT_9_PLAY_MULTIPLAYER_ANIM
	}

	/// <summary>
	/// Hints named by the menus that show them. In the multiplayer menu (opened from the map, after the "go to
	/// multiplayer" hint) the "play multiplayer" hint follows.
	/// </summary>
	public static class EHintID
	{
		public const int Multiplayer = CHintManager.HINT_9_PLAY_MULTIPLAYER_ANIM;
	}

	#endregion

	#region Events

	/// <summary>
	/// Timed events as the hint manager names them: the shop hint finishes the gift-item countdown of the shop button.
	/// </summary>
	public static class EEventType
	{
		public const int SHOP = (int)EEventId.GiftItem;
	}

	/// <summary>
	/// The game's timed events of the main menu's CEventControllerNew.
	/// </summary>
	public static class CGameEventController
	{
		public enum EEvent
		{
			Event_Promo_AppInstall = EEventId.Promo
		}
	}

	#endregion
}

namespace ZombieKiller.UI
{
}

namespace ZombieKiller.Network
{
}
