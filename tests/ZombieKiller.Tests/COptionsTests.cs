/*
 * Checks that the options menu's settings reach the game and survive a restart. Small builders
 * assemble the options panel, switch buttons, a translated label, a map with quality items and a
 * game controller with touch look and HUD rects, setting private fields by name. Tests move
 * sliders or press buttons, step the engine, and read the game settings, the saved player prefs
 * and the objects that use them. Restart quits and boots again, so every object built before it is
 * rebuilt afterwards.
 */
using System.Collections.Generic;
using System.Reflection;
using SolvoTix;
using SolvoTix.Mobile;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZombieKiller.Player;

namespace ZombieKiller.Tests
{
	/// <summary>The options menu: volume, sensitivity, control orientation, quality and language, kept across a restart.</summary>
	public class COptionsTests : CGameTestBase
	{
		#region Volume
		[Fact]
		public void VolumeSliderIsKeptAndHandedToTheSoundManagerAcrossARestart()
		{
			CZombieKiller tmpGame = this.Boot();
			COptionsMenu tmpOptions = this.OpenOptions();

			tmpOptions.volumeSlider.value = 0.3f;
			EngineHost.Step();

			// The value lands in three places: the game settings, the Master player pref and the
			// sound manager. The sound manager is compared to three decimals.
			Assert.Equal(0.3f, tmpGame.settings.MasterVolume);
			Assert.Equal(0.3f, CPlayerPrefsX.GetFloat("Master", 0f));
			Assert.Equal(0.3f, tmpGame.soundManager.MasterVolume, 3);

			tmpGame = this.Restart();
			EngineHost.Step();
			tmpOptions = this.OpenOptions();

			// After the restart, the game and the freshly built slider both start from the saved
			// 0.3.
			Assert.Equal(0.3f, tmpGame.settings.MasterVolume);
			Assert.Equal(0.3f, tmpGame.soundManager.MasterVolume, 3);
			Assert.Equal(0.3f, tmpOptions.volumeSlider.value);
		}

		[Fact]
		public void VolumeCheckBoxMutesWithoutLosingTheVolumeAndASliderMoveTurnsItOn()
		{
			CZombieKiller tmpGame = this.Boot();
			COptionsMenu tmpOptions = this.OpenOptions();

			// Each click goes through the check box's Button. The first click mutes: the sound
			// manager drops to 0 while the setting keeps its 0.5, which the second click restores.
			tmpOptions.volumeCheckBox.GetComponent<Button>().OnPointerClick(null);
			EngineHost.Step();
			Assert.False(tmpOptions.volumeCheckBox.isOn);
			Assert.Equal(0f, tmpGame.soundManager.MasterVolume);
			Assert.Equal(0.5f, tmpGame.settings.MasterVolume);

			tmpOptions.volumeCheckBox.GetComponent<Button>().OnPointerClick(null);
			EngineHost.Step();
			Assert.Equal(0.5f, tmpGame.soundManager.MasterVolume, 3);

			// The third click mutes again. Moving the slider to 0.8 then turns the box back on
			// with the new volume.
			tmpOptions.volumeCheckBox.GetComponent<Button>().OnPointerClick(null);
			tmpOptions.volumeSlider.value = 0.8f;
			EngineHost.Step();
			Assert.True(tmpOptions.volumeCheckBox.isOn);
			Assert.Equal(0.8f, tmpGame.soundManager.MasterVolume, 3);
		}
		#endregion

		#region Sensitivity and control orientation
		[Fact]
		public void SensitivitySliderIsKeptAndReadByTheTouchLookAfterARestart()
		{
			CZombieKiller tmpGame = this.Boot();
			Assert.Equal(3.5f, tmpGame.settings.TouchSensitivity);
			COptionsMenu tmpOptions = this.OpenOptions();

			tmpOptions.sensitivitySlider.value = 6f;
			// The pref is written by the slider's change event itself, before any engine step.
			Assert.Equal(6f, CPlayerPrefsX.GetFloat("Sensitivity", 0f));

			tmpGame = this.Restart();
			tmpOptions = this.OpenOptions();
			CGameController tmpController = this.BuildGameController();
			// With a weapon value of 2, the look sensitivity becomes 6 × 40 / 2 = 120 on both
			// axes.
			tmpController.SetWeaponSensitivityValue(2f);

			Assert.Equal(6f, tmpGame.settings.TouchSensitivity);
			Assert.Equal(6f, tmpOptions.sensitivitySlider.value);
			// On a mobile device the touch look scales the setting by 40, the weapon divides it.
			Assert.Equal(120f, tmpController.fpsTouchController.m_MouseLook.RotationSensitivity.x);
			Assert.Equal(120f, tmpController.fpsTouchController.m_MouseLook.RotationSensitivity.y);
		}

		[Fact]
		public void ControlOrientationButtonMovesTheHudButtonsAndIsKeptAfterARestart()
		{
			CZombieKiller tmpGame = this.Boot();
			CGameController tmpController = this.BuildGameController();
			CGameControlOrientationButton tmpButton = this.BuildSwitchButton<CGameControlOrientationButton>(new[] { "Left", "Right" });
			RectTransform tmpShot = this.HudRect(tmpController.hud, "rectShotButton");
			Assert.Equal(CGameSettings.EControlOrientation.Left, tmpGame.settings.ControlOrientation);

			// One press of next turns Left into Right. The shot button then anchors at the bottom
			// right, (1, 0), and is mirrored by an x scale of -1.
			this.Press(tmpButton, "nextButton");

			Assert.Equal(CGameSettings.EControlOrientation.Right, tmpGame.settings.ControlOrientation);
			Assert.Equal(new Vector2(1, 0), tmpShot.anchorMin);
			Assert.Equal(-1f, tmpShot.localScale.x);

			tmpGame = this.Restart();
			tmpController = this.BuildGameController();
			// The freshly built HUD is laid out again for the saved orientation before its rect is
			// read.
			tmpController.hud.RefreshGameControlOrientation();

			Assert.Equal(CGameSettings.EControlOrientation.Right, tmpGame.settings.ControlOrientation);
			Assert.Equal(new Vector2(1, 0), this.HudRect(tmpController.hud, "rectShotButton").anchorMin);
		}
		#endregion

		#region Quality
		[Fact]
		public void QualityButtonSetsTheLevelAndTheMapItemsFollowItAfterARestart()
		{
			CZombieKiller tmpGame = this.Boot();
			Assert.Equal(1, tmpGame.settings.Quality);
			CQualityButton tmpButton = this.BuildSwitchButton<CQualityButton>(new[] { "Low", "Medium", "High" });
			EngineHost.Step();

			// Previous from 1 gives 0, previous from 0 wraps to 2, and next from 2 wraps back to
			// 0, which is the level saved across the restart.
			this.Press(tmpButton, "previousButton");
			Assert.Equal(0, tmpGame.settings.Quality);
			Assert.Equal(0, QualitySettings.GetQualityLevel());
			this.Press(tmpButton, "previousButton");
			Assert.Equal(2, tmpGame.settings.Quality);
			this.Press(tmpButton, "nextButton");

			tmpGame = this.Restart();
			tmpButton = this.BuildSwitchButton<CQualityButton>(new[] { "Low", "Medium", "High" });
			EngineHost.Step();
			// The map stays inactive until the quality manager, the map controller and both items
			// are on it, so they all start together. It carries the Map tag.
			GameObject tmpMap = new GameObject("Map");
			tmpMap.SetActive(false);
			tmpMap.tag = "Map";
			tmpMap.AddComponent<CItemForQualityManager>();
			tmpMap.AddComponent<CMapController>();
			GameObject tmpLowItem = this.BuildQualityItem(tmpMap, EGameQuality.Easy);
			GameObject tmpHighItem = this.BuildQualityItem(tmpMap, EGameQuality.Medium);
			tmpMap.SetActive(true);
			EngineHost.Step();

			Assert.Equal(0, tmpGame.settings.Quality);
			Assert.Equal(0, QualitySettings.GetQualityLevel());
			Assert.Equal("Low", this.SwitchText(tmpButton).text);
			// At quality 0, the item whose minimal quality is Easy shows and the one needing
			// Medium stays hidden.
			Assert.True(tmpLowItem.activeSelf);
			Assert.False(tmpHighItem.activeSelf);
		}
		#endregion

		#region Language
		[Fact]
		public void LanguageButtonSwitchesTheTextsAndIsKeptAfterARestart()
		{
			CZombieKiller tmpGame = this.Boot();
			CTranslation tmpTranslation = CSingleton<CTranslation>.Instance;
			Assert.Equal(new List<string> { "en", "cs" }, tmpTranslation.GetSuppotedLanguages());
			Assert.Equal("en", tmpTranslation.CurrentLanguage);
			string tmpEnglish = tmpTranslation.GetText("Save.SaveOk");
			Text tmpLabel = this.BuildLabel("Save.SaveOk");
			CLanguageButton tmpButton = this.BuildLanguageButton();
			EngineHost.Step();
			Assert.Equal(tmpEnglish, tmpLabel.text);

			this.Press(tmpButton, "nextButton");

			string tmpCzech = tmpTranslation.GetText("Save.SaveOk");
			Assert.Equal("cs", tmpTranslation.CurrentLanguage);
			Assert.NotEqual(tmpEnglish, tmpCzech);
			Assert.Equal(tmpCzech, tmpLabel.text);
			// The Czech choice is saved as index 2, both in the settings and in the Language pref.
			Assert.Equal(2, tmpGame.settings.SupportedLanguageIndex);
			Assert.Equal(2, CPlayerPrefsX.GetInt("Language", 0));

			this.Restart();
			tmpLabel = this.BuildLabel("Save.SaveOk");
			tmpButton = this.BuildLanguageButton();
			EngineHost.Step();

			Assert.Equal("cs", CSingleton<CTranslation>.Instance.CurrentLanguage);
			Assert.Equal(tmpCzech, tmpLabel.text);
			// After the restart, the switch button shows the second key, Čeština.
			Assert.Equal("Čeština", this.SwitchText(tmpButton).text);
		}

		[Fact]
		public void FirstStartTakesTheDeviceLanguageAndKeepsIt()
		{
			// The device language is a shared value changed by the test. The finally block puts it
			// back even if an assert fails.
			SystemLanguage tmpDevice = Application.systemLanguage;
			try
			{
				Application.systemLanguage = SystemLanguage.Czech;
				CZombieKiller tmpGame = this.Boot();

				// With no saved language, the first boot takes Czech from the device and saves
				// index 2.
				Assert.Equal("cs", CSingleton<CTranslation>.Instance.CurrentLanguage);
				Assert.Equal(2, tmpGame.settings.SupportedLanguageIndex);
				Assert.Equal(2, CPlayerPrefsX.GetInt("Language", 0));
			}
			finally
			{
				Application.systemLanguage = tmpDevice;
			}
		}
		#endregion

		#region Scene objects
		/// <summary>The options menu as the scene holds it, opened through a menu manager.</summary>
		private class COptionsMenu
		{
			public CUIOptions options;
			public Slider sensitivitySlider;
			public Slider volumeSlider;
			public CMenuCheckBox volumeCheckBox;
		}

		/// <summary>
		/// Objects from before the restart belong to the old run, so callers rebuild what they need
		/// against the returned game.
		/// </summary>
		private CZombieKiller Restart()
		{
			EngineHost.Quit();
			return this.Boot();
		}

		private COptionsMenu OpenOptions()
		{
			COptionsMenu tmpMenu = new COptionsMenu();
			GameObject tmpManagerObject = new GameObject("MenuManager");
			GameObject tmpObject = new GameObject("Options");
			tmpObject.transform.SetParent(tmpManagerObject.transform, false);
			// The options object stays inactive while its children and fields are set, so
			// CUIOptions starts only once it is wired up.
			tmpObject.SetActive(false);
			tmpMenu.sensitivitySlider = this.Child(tmpObject, "Sensitivity").AddComponent<Slider>();
			// Sensitivity runs from 0.5 to 10; the volume slider keeps its default range of 0 to
			// 1.
			tmpMenu.sensitivitySlider.minValue = 0.5f;
			tmpMenu.sensitivitySlider.maxValue = 10f;
			tmpMenu.volumeSlider = this.Child(tmpObject, "Volume").AddComponent<Slider>();
			GameObject tmpCheckBoxObject = this.Child(tmpObject, "VolumeCheckBox");
			tmpCheckBoxObject.AddComponent<Button>();
			tmpMenu.volumeCheckBox = tmpCheckBoxObject.AddComponent<CMenuCheckBox>();
			CHost.SetField(tmpMenu.volumeCheckBox, "imageForOn", this.Child(tmpCheckBoxObject, "On"));
			CHost.SetField(tmpMenu.volumeCheckBox, "imageForOff", this.Child(tmpCheckBoxObject, "Off"));

			tmpMenu.options = tmpObject.AddComponent<CUIOptions>();
			CHost.SetField(tmpMenu.options, "id", EGameMenuId.Options);
			CHost.SetField(tmpMenu.options, "sensitivitySlider", tmpMenu.sensitivitySlider);
			CHost.SetField(tmpMenu.options, "volumeSlider", tmpMenu.volumeSlider);
			CHost.SetField(tmpMenu.options, "volumeCheckBox", tmpMenu.volumeCheckBox);
			CHost.SetField(tmpMenu.options, "resetGameButton", this.Child(tmpObject, "Reset"));
			CHost.SetField(tmpMenu.options, "gameControlOrientationButton", this.Child(tmpObject, "ControlOrientation"));
			// These listeners make a slider change call the options handlers, which the tests show
			// saving and applying the setting.
			tmpMenu.sensitivitySlider.onValueChanged.AddListener(tmpMenu.options.slider_SensitivityMove);
			tmpMenu.volumeSlider.onValueChanged.AddListener(tmpMenu.options.slider_SoundVolumeMove);
			tmpObject.SetActive(true);

			CMenuManagerZK tmpManager = tmpManagerObject.AddComponent<CMenuManagerZK>();
			CHost.SetField(tmpManager, "menus", new CMenuBase[] { tmpMenu.options });
			// The manager is initialised with its single menu before it is asked to open that menu
			// by id.
			tmpManager.Init();
			tmpManager.OpenMenu((int)EGameMenuId.Options, false, false, true);
			EngineHost.Step();
			Assert.True(tmpMenu.options.IsActive);
			return tmpMenu;
		}

		/// <summary>The game scene's controller with the touch look and the HUD parts the options touch.</summary>
		private CGameController BuildGameController()
		{
			GameObject tmpCamera = new GameObject("FPSCamera");
			// The camera is tagged MainCamera so that Camera.main finds it.
			tmpCamera.tag = "MainCamera";
			tmpCamera.AddComponent<Camera>();

			GameObject tmpRoot = new GameObject("GameController");
			// The root stays inactive until the touch controller, the HUD rects and the
			// controller's fields are set.
			tmpRoot.SetActive(false);
			GameObject tmpPlayer = this.Child(tmpRoot, "Player");
			CFPSTouchController tmpTouch = tmpPlayer.AddComponent<CFPSTouchController>();
			tmpTouch.touchControllerNew = this.Child(tmpRoot, "Touch").AddComponent<CTouchControllerNew>();

			GameObject tmpHudObject = this.Child(tmpRoot, "Hud");
			tmpHudObject.AddComponent<RectTransform>();
			CHud tmpHud = tmpHudObject.AddComponent<CHud>();
			// Each HUD rect is stored under the field of the same name, which HudRect later reads
			// back.
			foreach (string tmpName in new[] { "rectReloadButton", "rectShotButton", "rectAmmoBlock", "rectQuickBarHolder", "rectSniperSlider", "rectTutorialReloadText", "rectTutorialShotText", "rectTutorialAimZoneText", "rectTutorialAimZone" })
			{
				GameObject tmpRect = this.Child(tmpHudObject, tmpName);
				CHost.SetField(tmpHud, tmpName, tmpRect.AddComponent<RectTransform>());
			}

			CGameController tmpController = tmpRoot.AddComponent<CGameController>();
			tmpController.fpsTouchController = tmpTouch;
			tmpController.hud = tmpHud;
			tmpHud.gameQuickBar = this.Child(tmpHudObject, "QuickBar").AddComponent<CGameQuickBar>();
			CHost.SetField(tmpController, "ghostController", this.Child(tmpRoot, "Ghosts").AddComponent<CGhostController>());
			tmpRoot.SetActive(true);
			return tmpController;
		}

		private T BuildSwitchButton<T>(string[] pTextKeys) where T : CSwitchButtonBase
		{
			// Inactive while the previous and next buttons, the text and the keys are set, so the
			// button first runs with them in place.
			GameObject tmpObject = new GameObject(typeof(T).Name);
			tmpObject.SetActive(false);
			T tmpButton = tmpObject.AddComponent<T>();
			CHost.SetField(tmpButton, "previousButton", this.Child(tmpObject, "Previous").AddComponent<Button>());
			CHost.SetField(tmpButton, "nextButton", this.Child(tmpObject, "Next").AddComponent<Button>());
			CHost.SetField(tmpButton, "currentComponentText", this.Child(tmpObject, "Text").AddComponent<Text>());
			CHost.SetField(tmpButton, "componentTextKeys", pTextKeys);
			tmpObject.SetActive(true);
			return tmpButton;
		}

		private CLanguageButton BuildLanguageButton()
		{
			GameObject tmpObject = new GameObject("LanguageButton");
			tmpObject.SetActive(false);
			CLanguageButton tmpButton = tmpObject.AddComponent<CLanguageButton>();
			CHost.SetField(tmpButton, "previousButton", this.Child(tmpObject, "Previous").AddComponent<Button>());
			CHost.SetField(tmpButton, "nextButton", this.Child(tmpObject, "Next").AddComponent<Button>());
			CHost.SetField(tmpButton, "currentComponentText", this.Child(tmpObject, "Text").AddComponent<Text>());
			// Two keys and two flag sprites, one per supported language, English then Czech.
			CHost.SetField(tmpButton, "componentTextKeys", new[] { "English", "Čeština" });
			CHost.SetField(tmpButton, "currentImage", this.Child(tmpObject, "Flag").AddComponent<Image>());
			Texture2D tmpTexture = new Texture2D(4, 4);
			CHost.SetField(tmpButton, "sprites", new[] { Sprite.Create(tmpTexture, new Rect(0, 0, 4, 4), Vector2.zero), Sprite.Create(tmpTexture, new Rect(0, 0, 4, 4), Vector2.zero) });
			tmpObject.SetActive(true);
			return tmpButton;
		}

		private Text BuildLabel(string pKey)
		{
			GameObject tmpObject = new GameObject("Label");
			tmpObject.SetActive(false);
			Text tmpText = tmpObject.AddComponent<Text>();
			// The key is set before activation so the label translates it when it starts.
			tmpObject.AddComponent<CTextTranslation>().key = pKey;
			tmpObject.SetActive(true);
			return tmpText;
		}

		private GameObject BuildQualityItem(GameObject pMap, EGameQuality pMinimalQuality)
		{
			// The item's name carries its minimal quality, which is stored on its CItemForQuality.
			GameObject tmpItem = this.Child(pMap, "Item" + pMinimalQuality);
			CHost.SetField(tmpItem.AddComponent<CItemForQuality>(), "minimalQualityForShow", pMinimalQuality);
			return tmpItem;
		}

		/// <summary>
		/// Clicks the Button held in the named field of the switch button, as a tap would.
		/// </summary>
		private void Press(CSwitchButtonBase pButton, string pButtonField)
		{
			((Button)Field(pButton, pButtonField)).OnPointerClick(null);
		}

		private Text SwitchText(CSwitchButtonBase pButton)
		{
			return (Text)Field(pButton, "currentComponentText");
		}

		private RectTransform HudRect(CHud pHud, string pName)
		{
			return (RectTransform)Field(pHud, pName);
		}

		private GameObject Child(GameObject pParent, string pName)
		{
			GameObject tmpChild = new GameObject(pName);
			tmpChild.transform.SetParent(pParent.transform, false);
			return tmpChild;
		}

		private static object Field(object pTarget, string pName)
		{
			// Walks from the runtime type up through its base types, because GetField with
			// NonPublic does not return private fields declared on a base class. Returns null when
			// no type in the chain has the field.
			for (System.Type tmpType = pTarget.GetType(); tmpType != null; tmpType = tmpType.BaseType)
			{
				FieldInfo tmpField = tmpType.GetField(pName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (tmpField != null)
				{
					return tmpField.GetValue(pTarget);
				}
			}
			return null;
		}
		#endregion
	}
}
