/*
 * Tests the main menu's manager on a scene assembled in code. BuildMainMenu creates every menu,
 * pop-up and the confirm dialog as components, fills their fields by name and wires them into the
 * manager's arrays before anything wakes. Each test then opens menus, pop-ups or the dialog
 * through the manager and steps the frame loop a few times so transitions finish. It then checks
 * which menu is current and which objects are active. Escape holds the back key for exactly one
 * step, so each call reads as a single press.
 */
using System.Collections.Generic;
using SolvoTix;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZombieKiller.Player;
using static ZombieKiller.Tests.CTestScenes;

namespace ZombieKiller.Tests
{
	/// <summary>The menu managers: menus opened and closed in turn, pop-ups over them, Escape back to the menu before, the confirm dialog.</summary>
	public class CMenuTests : CSceneTestBase
	{
		#region Scene
		/// <summary>The main menu's manager with its menus, pop-ups and confirm dialog as the scene holds them.</summary>
		private sealed class CMenuScene
		{
			public CMainMenuManager manager;
			public CMenuBaseZK baseMenu;
			public CMenuBaseZK gunSelect;
			public CMenuBaseZK options;
			public CMenuPopupZK rateUs;
			public CMenuPopupZK topDeal;
			public CMenuConfirmDialogZK dialog;
			public Button okButton;
			public Button noButton;
			public Text confirmText;
		}

		/// <summary>
		/// Adds a menu as a child of pParent, named after its id, and sets its id and whether it
		/// shows on start by field name.
		/// </summary>
		private static CMenuBaseZK Menu(GameObject pParent, EGameMenuId pId, bool pEnabledByDefault)
		{
			CMenuBaseZK tmpMenu = Child<CMenuBaseZK>(pParent, pId.ToString());
			CHost.SetField(tmpMenu, "id", pId);
			CHost.SetField(tmpMenu, "enabledByDefault", pEnabledByDefault);
			return tmpMenu;
		}

		/// <summary>
		/// Like Menu, but for a pop-up with its priority; the pop-up with the higher number is the
		/// one shown first.
		/// </summary>
		private static CMenuPopupZK Popup(GameObject pParent, EGameMenuId pId, int pPriority)
		{
			CMenuPopupZK tmpPopup = Child<CMenuPopupZK>(pParent, pId.ToString());
			CHost.SetField(tmpPopup, "id", pId);
			CHost.SetField(tmpPopup, "priority", pPriority);
			return tmpPopup;
		}

		/// <summary>Builds the main menu inactive, then activates it as a scene load does. The main-menu controller
		/// holds only the references the menu manager's Escape asks for: its own start-up, which needs the whole
		/// menu scene, fails here and is not what these tests look at.</summary>
		private CMenuScene BuildMainMenu()
		{
			CMenuScene tmpScene = new CMenuScene();
			GameObject tmpRoot = new GameObject("MainMenuController");
			// The root stays inactive until every field below is set, so the components' Awake and
			// OnEnable see a finished scene.
			tmpRoot.SetActive(false);
			CMainMenuController tmpController = tmpRoot.AddComponent<CMainMenuController>();
			tmpController.eventManager = tmpRoot.AddComponent<CEventManager>();
			GameObject tmpHints = Child<Transform>(tmpRoot, "HintManager").gameObject;
			// The hint manager is kept inactive so it doesn't start when the root is activated.
			tmpHints.SetActive(false);
			tmpController.hintManager = tmpHints.AddComponent<CHintManager>();

			GameObject tmpCanvas = Child<RectTransform>(tmpRoot, "Canvas").gameObject;
			tmpScene.manager = tmpCanvas.AddComponent<CMainMenuManager>();
			// The base menu id is where Escape stops: pressed on that menu, it closes nothing.
			CHost.SetField(tmpScene.manager, "baseMenuId", EGameMenuId.MainMenu_BaseMenu);
			tmpController.menuManager = tmpScene.manager;
			tmpScene.baseMenu = Menu(tmpCanvas, EGameMenuId.MainMenu_BaseMenu, true);
			tmpScene.gunSelect = Menu(tmpCanvas, EGameMenuId.MainMenu_GunSelect, false);
			tmpScene.options = Menu(tmpCanvas, EGameMenuId.Options, false);
			tmpScene.rateUs = Popup(tmpCanvas, EGameMenuId.RateUs, 1);
			// Priorities 1 and 5; when both are waiting, 5 is shown first.
			tmpScene.topDeal = Popup(tmpCanvas, EGameMenuId.TopDeal, 5);

			tmpScene.dialog = Child<CMenuConfirmDialogZK>(tmpCanvas, "StandardPopup");
			CHost.SetField(tmpScene.dialog, "id", EGameMenuId.StandardPopup);
			tmpScene.confirmText = Child<Text>(tmpScene.dialog.gameObject, "ConfirmText");
			CHost.SetField(tmpScene.dialog, "confirmDialogContent", tmpScene.confirmText);
			CHost.SetField(tmpScene.dialog, "infoDialogContent", Child<Text>(tmpScene.dialog.gameObject, "InfoText"));
			tmpScene.okButton = Child<Button>(tmpScene.dialog.gameObject, "Ok");
			tmpScene.noButton = Child<Button>(tmpScene.dialog.gameObject, "No");
			CHost.SetField(tmpScene.dialog, "okButton", tmpScene.okButton.gameObject);
			CHost.SetField(tmpScene.dialog, "noButton", tmpScene.noButton.gameObject);
			CHost.SetField(tmpScene.dialog, "closeButton", Child<Button>(tmpScene.dialog.gameObject, "Cross").gameObject);

			// The dialog is listed with the menus, not the pop-ups, so it is opened with OpenMenu
			// and stacks over the current menu.
			CHost.SetField(tmpScene.manager, "menus", new CMenuBase[] { tmpScene.baseMenu, tmpScene.gunSelect, tmpScene.options, tmpScene.dialog });
			CHost.SetField(tmpScene.manager, "popups", new CMenuPopup[] { tmpScene.rateUs, tmpScene.topDeal });
			tmpRoot.SetActive(true);
			// One step lets start-up run, so the base menu is current when this returns.
			EngineHost.Step();
			return tmpScene;
		}

		/// <summary>The device's back key for one frame, then a few frames for the menus to move.</summary>
		private static void Escape()
		{
			// The key is held for one step and released, so it reads as one press; three more
			// steps let the menus close and open.
			Input.SetKey(KeyCode.Escape, true);
			EngineHost.Step();
			Input.SetKey(KeyCode.Escape, false);
			EngineHost.Run(3);
		}
		#endregion

		#region Menus and Escape
		[Fact]
		public void OpeningAMenuClosesTheOneBeforeAndEscapeGoesBackToIt()
		{
			this.Boot();
			CMenuScene tmpScene = this.BuildMainMenu();
			Assert.Same(tmpScene.baseMenu, tmpScene.manager.GetActualMenu());

			tmpScene.manager.OpenMenu((int)EGameMenuId.MainMenu_GunSelect);
			EngineHost.Run(3);
			Assert.Same(tmpScene.gunSelect, tmpScene.manager.GetActualMenu());
			Assert.True(tmpScene.gunSelect.gameObject.activeSelf);
			Assert.False(tmpScene.baseMenu.gameObject.activeSelf);
			Assert.Equal(CMenuBase.EMenuState.Closed, tmpScene.baseMenu.MenuState);
			// A menu id missing from the manager's array opens nothing and returns null, and the
			// current menu stays.
			Assert.Null(tmpScene.manager.OpenMenu((int)EGameMenuId.MainMenu_Multiplayer));
			EngineHost.Run(3);
			Assert.Same(tmpScene.gunSelect, tmpScene.manager.GetActualMenu());

			Escape();

			Assert.Same(tmpScene.baseMenu, tmpScene.manager.GetActualMenu());
			Assert.True(tmpScene.baseMenu.gameObject.activeSelf);
			Assert.False(tmpScene.gunSelect.gameObject.activeSelf);
			this.AssertNoException();
		}

		[Fact]
		public void EscapeClosesAMenuOpenedOverAnotherAndLeavesTheOneBelow()
		{
			this.Boot();
			CMenuScene tmpScene = this.BuildMainMenu();
			tmpScene.manager.OpenMenu((int)EGameMenuId.MainMenu_GunSelect);
			EngineHost.Run(3);

			// Passing false opens Options over GunSelect without closing it.
			tmpScene.manager.OpenMenu((int)EGameMenuId.Options, false);
			EngineHost.Run(3);
			Assert.True(tmpScene.options.IsActive);
			Assert.True(tmpScene.gunSelect.IsActive);

			Escape();

			Assert.False(tmpScene.options.IsActive);
			Assert.Same(tmpScene.gunSelect, tmpScene.manager.GetActualMenu());
			Assert.True(tmpScene.gunSelect.gameObject.activeSelf);
			this.AssertNoException();
		}

		[Fact]
		public void EscapeOnTheBaseMenuClosesNothing()
		{
			this.Boot();
			CMenuScene tmpScene = this.BuildMainMenu();

			Escape();

			Assert.Same(tmpScene.baseMenu, tmpScene.manager.GetActualMenu());
			Assert.True(tmpScene.baseMenu.IsActive);
			this.AssertNoException();
		}
		#endregion

		#region Pop-ups
		[Fact]
		public void APopupOpensOverTheMenuAndEscapeClosesOnlyThePopup()
		{
			this.Boot();
			CMenuScene tmpScene = this.BuildMainMenu();
			tmpScene.manager.OpenMenu((int)EGameMenuId.MainMenu_GunSelect);
			EngineHost.Run(3);

			// A pop-up leaves the menu under it active. The first Escape closes only the pop-up,
			// and the second goes back from GunSelect.
			tmpScene.manager.OpenPopup((int)EGameMenuId.RateUs);
			EngineHost.Run(3);
			Assert.True(tmpScene.rateUs.gameObject.activeSelf);
			Assert.True(tmpScene.manager.IsPopupsActive);
			Assert.True(tmpScene.gunSelect.IsActive);

			Escape();
			Assert.False(tmpScene.rateUs.gameObject.activeSelf);
			Assert.False(tmpScene.manager.IsPopupsActive);
			Assert.Same(tmpScene.gunSelect, tmpScene.manager.GetActualMenu());

			Escape();
			Assert.Same(tmpScene.baseMenu, tmpScene.manager.GetActualMenu());
			this.AssertNoException();
		}

		[Fact]
		public void WaitingPopupsShowOneAtATimeTheHigherPriorityFirst()
		{
			this.Boot();
			CMenuScene tmpScene = this.BuildMainMenu();
			// All three requests come before any step, so they wait together, and the duplicate
			// RateUs request doesn't make it show twice.
			tmpScene.manager.OpenPopup((int)EGameMenuId.TopDeal);
			tmpScene.manager.OpenPopup((int)EGameMenuId.RateUs);
			tmpScene.manager.OpenPopup((int)EGameMenuId.RateUs);
			EngineHost.Run(3);
			Assert.Same(tmpScene.topDeal, tmpScene.manager.GetActualPopUp());
			Assert.False(tmpScene.rateUs.gameObject.activeSelf);

			// Closing the shown pop-up brings on the next one waiting.
			tmpScene.topDeal.buton_CloseActualMenu();
			EngineHost.Run(3);
			Assert.Same(tmpScene.rateUs, tmpScene.manager.GetActualPopUp());

			tmpScene.rateUs.buton_CloseActualMenu();
			EngineHost.Run(3);
			Assert.Null(tmpScene.manager.GetActualPopUp());
			Assert.False(tmpScene.manager.IsPopupsActive);
		}
		#endregion

		#region Confirm dialog
		[Fact]
		public void ConfirmDialogYesRunsTheOkHandlerAndNoTheNoHandler()
		{
			this.Boot();
			CMenuScene tmpScene = this.BuildMainMenu();
			List<string> tmpCalls = new List<string>();

			foreach (Button tmpButton in new[] { tmpScene.okButton, tmpScene.noButton })
			{
				// Each pass opens the dialog anew and clicks one button: Yes on the first pass and
				// No on the second.
				CMenuConfirmDialogZK tmpDialog = (CMenuConfirmDialogZK)tmpScene.manager.OpenMenu((int)EGameMenuId.StandardPopup, false);
				// InitAsYesOrNo comes before InitAsConfirm, which sets the text and the two
				// handlers.
				tmpDialog.InitAsYesOrNo();
				tmpDialog.InitAsConfirm("Sure?", () => tmpCalls.Add("ok"), () => tmpCalls.Add("no"));
				EngineHost.Run(3);
				Assert.True(tmpScene.okButton.gameObject.activeSelf);
				Assert.True(tmpScene.noButton.gameObject.activeSelf);
				Assert.Equal("Sure?", tmpScene.confirmText.text);

				tmpButton.onClick.Invoke();
				EngineHost.Run(3);
				// Either button closes the dialog, after which the base menu is current again.
				Assert.False(tmpScene.dialog.IsActive);
			}

			Assert.Equal(new[] { "ok", "no" }, tmpCalls);
			Assert.Same(tmpScene.baseMenu, tmpScene.manager.GetActualMenu());
			this.AssertNoException();
		}

		[Fact]
		public void ConfirmDialogClosedByEscapeRunsTheNoHandler()
		{
			this.Boot();
			CMenuScene tmpScene = this.BuildMainMenu();
			List<string> tmpCalls = new List<string>();
			tmpScene.manager.OpenMenu((int)EGameMenuId.MainMenu_GunSelect);
			EngineHost.Run(3);
			CMenuConfirmDialogZK tmpDialog = (CMenuConfirmDialogZK)tmpScene.manager.OpenMenu((int)EGameMenuId.StandardPopup, false);
			tmpDialog.InitAsYesOrNo();
			tmpDialog.InitAsConfirm("Sure?", () => tmpCalls.Add("ok"), () => tmpCalls.Add("no"));
			EngineHost.Run(3);

			// Escape on the dialog counts as No: only the no handler runs, and GunSelect below
			// stays current.
			Escape();

			Assert.Equal(new[] { "no" }, tmpCalls);
			Assert.False(tmpDialog.IsActive);
			Assert.Same(tmpScene.gunSelect, tmpScene.manager.GetActualMenu());
		}

		[Fact]
		public void EachUseOfTheDialogRunsItsOwnHandler()
		{
			this.Boot();
			CMenuScene tmpScene = this.BuildMainMenu();
			List<string> tmpCalls = new List<string>();
			CMenuConfirmDialogZK tmpDialog = (CMenuConfirmDialogZK)tmpScene.manager.OpenMenu((int)EGameMenuId.StandardPopup, false);
			tmpDialog.InitAsYesOrNo();
			tmpDialog.InitAsConfirm("Reset?", () => tmpCalls.Add("reset"), () => tmpCalls.Add("keep"));
			EngineHost.Run(3);
			tmpScene.okButton.onClick.Invoke();
			EngineHost.Run(3);

			// The same dialog is reused as an info box, and InitAsInfo with a handler takes the
			// place of the earlier pair, so Escape runs only the info handler.
			tmpDialog = (CMenuConfirmDialogZK)tmpScene.manager.OpenMenu((int)EGameMenuId.StandardPopup, false);
			tmpDialog.InitAsInfo();
			tmpDialog.InitAsInfo("Done", () => tmpCalls.Add("info closed"));
			EngineHost.Run(3);
			Escape();

			Assert.Equal(new[] { "reset", "info closed" }, tmpCalls);
			Assert.False(tmpDialog.IsActive);
		}
		#endregion
	}
}
