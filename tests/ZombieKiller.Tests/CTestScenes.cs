/*
 * Builds, from plain GameObjects, the scene objects and prefabs that the game's components expect,
 * along with helpers that step frames, click and deal damage. Scene and prefab roots are mostly
 * created inactive, and private serialized fields are filled through CHost.SetField and the
 * reflective Field reader before activation, so Awake and OnEnable find their references.
 * EnterLevel ties the game-side builders together: it registers the game scene, the level's map
 * scene and the prefabs with EngineHost, presses Play on the level-select menu, and steps frames
 * until the game controller has a map. Enemies, LoseDay, KillEveryEnemy and Continue then drive a
 * level, and BuildMenu gives the shop and gun tests their main menu.
 */
using System.Collections.Generic;
using SolvoTix;
using SolvoTix.Mobile;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using ZombieKiller.Player;

namespace ZombieKiller.Tests
{
	/// <summary>Scene builders and helpers that the test classes share (use them with <c>using static ZombieKiller.Tests.CTestScenes;</c>).</summary>
	public static class CTestScenes
	{
		#region Helpers
		/// <summary>A new child object of pParent with the component T (the one it already has, as a Transform, or a new one).</summary>
		public static T Child<T>(GameObject pParent, string pName) where T : Component
		{
			GameObject tmpChild = new GameObject(pName);
			tmpChild.transform.SetParent(pParent.transform, false);
			// A new object already has a Transform, so for T = Transform GetComponent returns it;
			// for RectTransform it returns null, and AddComponent swaps the Transform for a
			// RectTransform.
			return tmpChild.GetComponent<T>() ?? tmpChild.AddComponent<T>();
		}

		/// <summary>The value of a field of any access, declared by the target's class or one of its base classes.</summary>
		public static T Field<T>(object pTarget, string pName)
		{
			System.Reflection.FieldInfo tmpField = null;
			// GetField with NonPublic does not return private fields declared by a base class, so
			// the loop climbs the base types until one declares pName.
			for (System.Type tmpType = pTarget.GetType(); tmpField == null && tmpType != null; tmpType = tmpType.BaseType)
			{
				tmpField = tmpType.GetField(pName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
			}
			// A name that no class in the chain declares leaves tmpField null and this line
			// throws; a value of another type fails the cast.
			return (T)tmpField.GetValue(pTarget);
		}

		public static void Click(Button pButton)
		{
			// OnPointerClick ignores the click when the button is inactive or not interactable, so
			// a disabled button stays unclicked; a new PointerEventData carries the left button,
			// which Button reacts to.
			pButton.OnPointerClick(new PointerEventData(null));
		}

		/// <summary>Frames for pSeconds of game time at 60 frames a second, so tweens, timers and menu coroutines run.</summary>
		public static void Wait(float pSeconds)
		{
			// One frame more than the seconds give: 1 s runs 61 frames and 0.5 s runs 31, so a
			// fraction of a frame is not lost to truncation.
			EngineHost.Run((int)(pSeconds * 60f) + 1);
		}

		/// <summary>Frames for pSeconds of game time in steps of a tenth of a second.</summary>
		public static void WaitInTenths(float pSeconds)
		{
			// The second argument is the step length; 2 s run 21 steps of 0.1.
			EngineHost.Run((int)(pSeconds * 10f) + 1, 0.1f);
		}

		/// <summary>The text of pKey in the language set, its arguments filled in.</summary>
		public static string Translated(string pKey, params object[] pArguments)
		{
			return CSingleton<CTranslation>.Instance.GetText(pKey, pArguments);
		}

		/// <summary>The application goes to the background and comes back pSeconds later (by the saved event starts).</summary>
		public static void SpendInBackground(EEventId pEventId, long pSeconds)
		{
			EngineHost.Pause(true);
			string tmpKey = "MainMenu" + (int)pEventId;
			// The same shift as the shop tests' own helper for a single event; the "MainMenu"
			// prefix matches the event controller id set in BuildMenu.
			CPlayerPrefsX.SetLong(tmpKey, CPlayerPrefsX.GetLong(tmpKey) - pSeconds);
			EngineHost.Pause(false);
		}

		/// <summary>The coins in the bank, as the level's end pays into it.</summary>
		public static int Bank()
		{
			// Reads PlayerPrefsX key "1", which gives 0 when the key holds nothing.
			return CPlayerPrefsX.GetInt("1", 0);
		}
		#endregion

		#region Game scene
		/// <summary>The game scene as the tests of a level use it: the game controller with its input, waves, enemy manager,
		/// announcer and tutorial hints, the player with the weapon holder, health and camera effects, the HUD with ammo,
		/// crosshair, quick bar, cut-scene black screen and evaluation, the in-game menus with the evaluation menus.</summary>
		public static void BuildGameScene()
		{
			GameObject tmpRoot = BuildGameRoot();
			// BuildGameRoot leaves the loader out; it is added here last, and activating the root
			// then wakes the components with their references already set.
			tmpRoot.AddComponent<CGameLoaderMap>();
			tmpRoot.SetActive(true);
		}

		/// <summary>The game scene of BuildGameScene, its root left inactive so that a test can add to it before it starts.</summary>
		public static GameObject BuildGameRoot()
		{
			// The camera lives outside the root and stays active; the MainCamera tag lets
			// Camera.main find it.
			GameObject tmpCameraObject = new GameObject("FPSCamera");
			tmpCameraObject.tag = "MainCamera";
			Camera tmpCamera = tmpCameraObject.AddComponent<Camera>();
			CCameraShaker tmpShaker = tmpCameraObject.AddComponent<CCameraShaker>();
			CPainHUD tmpPain = tmpCameraObject.AddComponent<CPainHUD>();

			GameObject tmpRoot = new GameObject("GameController");
			// The root stays inactive until a caller activates it, so the fields set below are in
			// place before any Awake.
			tmpRoot.SetActive(false);
			CGameController tmpController = tmpRoot.AddComponent<CGameController>();
			tmpRoot.AddComponent<CEnemyWaveController>();
			tmpRoot.AddComponent<CInputController>();
			tmpController.fpsCamera = tmpCamera;
			tmpController.weaponCamera = Child<Camera>(tmpRoot, "WeaponCamera");
			tmpController.enemyManager = Child<CEnemyManager>(tmpRoot, "EnemyManager");
			tmpController.enemyManager.gameObject.AddComponent<PhotonView>();
			// The wave controller's private fields point at the same enemy manager and at two new
			// texts.
			CHost.SetField(tmpRoot.GetComponent<CEnemyWaveController>(), "enemyManager", tmpController.enemyManager);
			CHost.SetField(tmpRoot.GetComponent<CEnemyWaveController>(), "textWave", Child<Text>(tmpRoot, "WaveText"));
			CHost.SetField(tmpRoot.GetComponent<CEnemyWaveController>(), "textEnemyCount", Child<Text>(tmpRoot, "EnemyCountText"));
			tmpController.ghostController = Child<CGhostController>(tmpRoot, "Ghosts");
			tmpController.gameControlTutorial = Child<CGameControlTutorial>(tmpRoot, "GameControlTutorial");
			foreach (string tmpName in new[] { "tutorialShot", "tutorialReload", "tutorialAim" })
			{
				RectTransform tmpHint = Child<RectTransform>(tmpController.gameControlTutorial.gameObject, tmpName);
				// The three tutorial hints start hidden, each on a child named like its field.
				tmpHint.gameObject.SetActive(false);
				CHost.SetField(tmpController.gameControlTutorial, tmpName, tmpHint);
			}
			tmpController.specialRoundsManager = Child<CSpecialRoundsManager>(tmpRoot, "SpecialRounds");
			// Bonus, tutorial and sniper rounds go through SpecialRound, whose constraint requires
			// CBonusRoundController or a class derived from it; the priest and spider rounds get
			// only their component.
			tmpController.specialRoundsManager.bonusRound = SpecialRound<CBonusRoundController>(tmpController.specialRoundsManager.gameObject, "BonusRound");
			tmpController.specialRoundsManager.tutorialRound = SpecialRound<CTutorialRoundController>(tmpController.specialRoundsManager.gameObject, "TutorialRound");
			tmpController.specialRoundsManager.sniperRound = SpecialRound<CSniperRoundController>(tmpController.specialRoundsManager.gameObject, "SniperRound");
			tmpController.specialRoundsManager.priestRound = Child<CPriestRoundController>(tmpController.specialRoundsManager.gameObject, "PriestRound");
			tmpController.specialRoundsManager.spiderRound = Child<CSpiderRoundController>(tmpController.specialRoundsManager.gameObject, "SpiderRound");
			tmpController.bodyparts = Child<Transform>(tmpRoot, "Bodyparts");
			tmpController.gameAnnouncer = BuildAnnouncer(tmpRoot);

			CFPSTouchController tmpTouch = Child<CFPSTouchController>(tmpRoot, "FPSController");
			tmpTouch.gameObject.AddComponent<CharacterController>();
			tmpTouch.m_MouseLook = new CMouseLook();
			tmpTouch.touchControllerNew = Child<CTouchControllerNew>(tmpRoot, "TouchController");
			tmpController.fpsTouchController = tmpTouch;
			// The player object and its PhotonView sit on the FPS controller's object, beside the
			// character controller.
			tmpController.playerObject = tmpTouch.gameObject.AddComponent<CPlayerObject>();
			tmpController.playerObject.PlayerPhotonView = tmpTouch.gameObject.AddComponent<PhotonView>();
			CHost.SetField(tmpController.playerObject, "playersMultiplayerWheelChair", ChildObject(tmpTouch.gameObject, "WheelChair"));

			CPlayerController tmpPlayer = Child<CPlayerController>(tmpRoot, "Player");
			tmpPlayer.gameObject.AddComponent<CGAAnalyzeGameplay>();
			CPlayerCameraEffects tmpEffects = tmpPlayer.gameObject.AddComponent<CPlayerCameraEffects>();
			// The four image effects are added to the camera object and handed to the player's
			// camera effects.
			CHost.SetField(tmpEffects, "colorCorection", tmpCameraObject.AddComponent<ColorCorrectionCurves>());
			CHost.SetField(tmpEffects, "vignette", tmpCameraObject.AddComponent<VignetteAndChromaticAberration>());
			CHost.SetField(tmpEffects, "bloom", tmpCameraObject.AddComponent<BloomOptimized>());
			CHost.SetField(tmpEffects, "occlusion", tmpCameraObject.AddComponent<AmplifyOcclusionEffect>());
			tmpPlayer.touchControllerNew = tmpTouch.touchControllerNew;
			tmpPlayer.cameraShaker = tmpShaker;
			tmpPlayer.cameraForward = Child<Transform>(tmpCameraObject, "CameraForward");
			tmpPlayer.head = Child<Transform>(tmpPlayer.gameObject, "Head");
			// firstPersonCharacter is the camera's own transform.
			tmpPlayer.firstPersonCharacter = tmpCameraObject.transform;
			tmpPlayer.lineRenderer = Child<LineRenderer>(tmpPlayer.gameObject, "ThrowLine");
			tmpPlayer.throwableAimSphere = Child<MeshRenderer>(tmpPlayer.gameObject, "ThrowSphere").gameObject;
			tmpPlayer.screenFade = Child<MeshRenderer>(tmpPlayer.gameObject, "ScreenFade").gameObject;
			CHost.SetField(tmpPlayer, "touchController", tmpTouch);
			CHost.SetField(tmpPlayer, "blackScreen", Child<RectTransform>(tmpPlayer.gameObject, "BlackScreen"));
			tmpPlayer.weaponController = Child<CFPSWeaponController>(tmpPlayer.gameObject, "Weapons");
			// The weapon controller's animator lives on the camera object.
			CHost.SetField(tmpPlayer.weaponController, "weaponCameraAnimator", tmpCameraObject.AddComponent<Animator>());
			tmpPlayer.healthController = Child<CPlayerHealthController>(tmpPlayer.gameObject, "Health");
			CHost.SetField(tmpPlayer.healthController, "painHud", tmpPain);
			CHost.SetField(tmpPlayer.healthController, "headAnimator", tmpPlayer.head.gameObject.AddComponent<Animator>());
			tmpPlayer.healthController.cameraShaker = tmpShaker;
			tmpController.playerController = tmpPlayer;

			// The HUD is built before the menus because BuildMenus writes the two evaluation
			// controllers into it.
			tmpController.hud = BuildHud(tmpRoot, tmpCamera);
			tmpController.menuManager = BuildMenus(tmpRoot, tmpController.hud);
			return tmpRoot;
		}

		/// <summary>A special round's controller: the black screen whose click skips the intro, the camera's animator controller.</summary>
		public static T SpecialRound<T>(GameObject pParent, string pName) where T : CBonusRoundController
		{
			T tmpRound = Child<T>(pParent, pName);
			Button tmpBlackScreen = Child<Button>(tmpRound.gameObject, "BlackScreen");
			tmpBlackScreen.gameObject.AddComponent<Image>();
			CHost.SetField(tmpRound, "blackScreen", tmpBlackScreen);
			// The animator controller is a new, empty RuntimeAnimatorController.
			CHost.SetField(tmpRound, "animatorController", new RuntimeAnimatorController());
			return tmpRound;
		}

		public static CGameAnnouncer BuildAnnouncer(GameObject pRoot)
		{
			CGameAnnouncer tmpAnnouncer = Child<CGameAnnouncer>(pRoot, "GameAnnouncer");
			// Each field name is also the name of its child: six kill images and four borders.
			foreach (string tmpName in new[] { "tripleKillImage", "multiKillImage", "megaKillImage", "ultraKillImage", "monsterKillImage", "ultraMonsterKillImage" })
			{
				CHost.SetField(tmpAnnouncer, tmpName, Child<Image>(tmpAnnouncer.gameObject, tmpName));
			}
			foreach (string tmpName in new[] { "topBorder", "bottomBorder", "leftBorder", "rightBorder" })
			{
				CHost.SetField(tmpAnnouncer, tmpName, Child<Transform>(tmpAnnouncer.gameObject, tmpName));
			}
			return tmpAnnouncer;
		}

		public static CHud BuildHud(GameObject pRoot, Camera pCamera)
		{
			CHud tmpHud = Child<CHud>(pRoot, "Hud");
			GameObject tmpObject = tmpHud.gameObject;
			// Nine RectTransform fields, each on a child named like the field.
			foreach (string tmpName in new[] { "rectReloadButton", "rectShotButton", "rectAmmoBlock", "rectQuickBarHolder", "rectSniperSlider", "rectTutorialReloadText", "rectTutorialShotText", "rectTutorialAimZoneText", "rectTutorialAimZone" })
			{
				CHost.SetField(tmpHud, tmpName, Child<RectTransform>(tmpObject, tmpName));
			}
			// The reload button's rect is read back through Field so that a Button can be put on
			// the same object.
			Field<RectTransform>(tmpHud, "rectReloadButton").gameObject.AddComponent<Button>();
			CHost.SetField(tmpHud, "ammoText", Child<Text>(tmpObject, "AmmoText"));
			CHost.SetField(tmpHud, "curtianLoading", ChildObject(tmpObject, "CurtainLoading"));
			CHost.SetField(tmpHud, "loadingTextPercent", Child<Text>(tmpObject, "LoadingText"));
			CLevelWelcome tmpWelcome = Child<CLevelWelcome>(tmpObject, "LevelWelcome");
			tmpWelcome.gameObject.AddComponent<Animator>();
			CHost.SetField(tmpWelcome, "standartWelcome", ChildObject(tmpWelcome.gameObject, "StandardWelcome"));
			tmpWelcome.bossWelcome = ChildObject(tmpWelcome.gameObject, "BossWelcome");
			foreach (string tmpName in new[] { "textDay", "textDayBoss", "textLevelType", "multiplayerTextDay" })
			{
				CHost.SetField(tmpWelcome, tmpName, Child<Text>(tmpWelcome.gameObject, tmpName));
			}
			CHost.SetField(tmpWelcome, "textBackground", Child<RectTransform>(tmpWelcome.gameObject, "TextBackground"));
			tmpHud.levelWelcome = tmpWelcome;
			tmpHud.inGameMessageBackground = Child<Image>(tmpObject, "InGameMessageBackground");
			tmpHud.inGameMessage = Child<CInGameMessage>(tmpObject, "InGameMessage");
			tmpHud.inGameMessageText = Child<Text>(tmpHud.inGameMessage.gameObject, "Text");
			CHost.SetField(tmpHud.inGameMessage, "text", tmpHud.inGameMessageText);
			tmpHud.blackScreenSkipCutSceneButton = Child<Button>(tmpObject, "SkipCutScene");
			tmpHud.blackScreenSkipCutSceneButton.gameObject.AddComponent<Image>();
			tmpHud.blackScreenSkipCutSceneButton.interactable = false;
			CHost.SetField(tmpHud, "blackScreenCutscene", Child<Image>(tmpObject, "BlackScreenCutscene").gameObject);
			CHost.SetField(tmpHud, "blackScreenCutsceneFadeOut", Child<Image>(tmpObject, "BlackScreenCutsceneFadeOut").gameObject);
			Text tmpCutsceneText = Child<Text>(tmpObject, "CutsceneText");
			CHost.SetField(tmpHud, "blackScreenCutsceneTranslation", tmpCutsceneText.gameObject.AddComponent<CTextTranslation>());
			// The ads black screen sits one level down, under an Ads child.
			CHost.SetField(tmpHud, "blackScreenAds", Child<Image>(Child<RectTransform>(tmpObject, "Ads").gameObject, "BlackScreenAds"));
			CEnemyIndicatorManager tmpIndicators = Child<CEnemyIndicatorManager>(tmpObject, "EnemyIndicators");
			tmpIndicators.cam = pCamera;
			CHost.SetField(tmpIndicators, "indicatorSubCanvas", tmpIndicators.gameObject.AddComponent<Canvas>());
			// The indicators are made after the manager is on tmpIndicators' object, since
			// Indicator reads the manager from its parent.
			CHost.SetField(tmpIndicators, "leftIndicator", Indicator(tmpIndicators.gameObject, "Left"));
			CHost.SetField(tmpIndicators, "rightIndicator", Indicator(tmpIndicators.gameObject, "Right"));
			tmpHud.enemyIndicatorManager = tmpIndicators;
			CPlayerHealthBar tmpHealthBar = Child<CPlayerHealthBar>(tmpObject, "HealthBar");
			CHost.SetField(tmpHealthBar, "heartIcon", Child<Image>(tmpHealthBar.gameObject, "Heart"));
			CHost.SetField(tmpHealthBar, "standartPosition", Child<RectTransform>(tmpHealthBar.gameObject, "StandardPosition"));
			CHost.SetField(tmpHealthBar, "sniperModePosition", Child<RectTransform>(tmpHealthBar.gameObject, "SniperModePosition"));
			CHost.SetField(tmpHealthBar, "babyIcon", Child<RectTransform>(tmpHealthBar.gameObject, "Baby"));
			CHost.SetField(tmpHealthBar, "heartProgressFillIcon", Child<Image>(tmpHealthBar.gameObject, "HeartFill"));
			// progressBar is the object of the fill image set just above, read back with Field.
			CHost.SetField(tmpHealthBar, "progressBar", Field<Image>(tmpHealthBar, "heartProgressFillIcon").gameObject);
			CHost.SetField(tmpHealthBar, "isOnCanvas", true);
			CHost.SetField(tmpHealthBar, "scaleAnimation", tmpHealthBar.gameObject.AddComponent<CScaleAnimationComponent>());
			CHost.SetField(tmpHud, "healthBar", tmpHealthBar);

			CCrosshairControllerZK tmpCrosshair = Child<CCrosshairControllerZK>(tmpObject, "Crosshair");
			tmpCrosshair.crosshairSubCanvas = tmpCrosshair.gameObject.AddComponent<Canvas>();
			tmpHud.crosshair = tmpCrosshair;
			tmpHud.tooltipController = Child<CTooltipController>(tmpObject, "Tooltip");
			CHost.SetField(tmpHud.tooltipController, "tooltipText", Child<Text>(tmpHud.tooltipController.gameObject, "Text"));

			tmpHud.gameQuickBar = BuildQuickBar(tmpObject);
			CSniperModeSlider tmpSlider = Child<CSniperModeSlider>(tmpObject, "SniperSlider");
			CHost.SetField(tmpSlider, "slider", Child<Slider>(tmpSlider.gameObject, "Slider"));
			CHost.SetField(tmpSlider, "sliderBackground", Child<Image>(tmpSlider.gameObject, "Background"));
			CHost.SetField(tmpSlider, "sliderHandleImage", Child<Image>(tmpSlider.gameObject, "Handle"));
			tmpHud.sniperModeSliderController = tmpSlider;

			CLevelCompleted tmpCompleted = Child<CLevelCompleted>(tmpObject, "LevelCompleted");
			// The completed group is a new root object, not a child of the HUD.
			CHost.SetField(tmpCompleted, "levelCompletedGroup", new GameObject("LevelCompletedGroup"));
			CHost.SetField(tmpCompleted, "levelCompletedText", Child<Text>(tmpCompleted.gameObject, "Text"));
			tmpCompleted.gameObject.AddComponent<Animator>();
			tmpHud.levelCompleted = tmpCompleted;
			return tmpHud;
		}

		/// <summary>The quick bar with its button prefab (a button, its images and the item count).</summary>
		public static CGameQuickBar BuildQuickBar(GameObject pHud)
		{
			CGameQuickBar tmpBar = Child<CGameQuickBar>(pHud, "QuickBar");
			foreach (string tmpName in new[] { "viewportImage", "leftBorderImage", "rightBorderImage" })
			{
				CHost.SetField(tmpBar, tmpName, Child<Image>(tmpBar.gameObject, tmpName));
			}
			RectTransform tmpRect = Child<RectTransform>(tmpBar.gameObject, "Bar");
			CHost.SetField(tmpBar, "rectQuickBar", tmpRect);
			CHost.SetField(tmpBar, "rectContent", Child<RectTransform>(tmpRect.gameObject, "Content"));

			GameObject tmpPrefab = new GameObject("QuickBarButton");
			// The button prefab is kept inactive and is not parented under the bar.
			tmpPrefab.SetActive(false);
			tmpPrefab.AddComponent<Image>();
			CQuickBarButton tmpButton = tmpPrefab.AddComponent<CQuickBarButton>();
			CHost.SetField(tmpButton, "button", tmpPrefab.AddComponent<Button>());
			CHost.SetField(tmpButton, "buttonImage", Child<Image>(tmpPrefab, "Image"));
			CHost.SetField(tmpButton, "buttonHighlight", Child<Image>(tmpPrefab, "Highlight"));
			CHost.SetField(tmpButton, "textBg", Child<Image>(tmpPrefab, "TextBg"));
			CHost.SetField(tmpButton, "textNumOfItems", Child<Text>(tmpPrefab, "Count"));
			CHost.SetField(tmpButton, "standaloneKeyBlock", Child<RectTransform>(tmpPrefab, "KeyBlock").gameObject);
			CHost.SetField(tmpButton, "standaloneKeyText", Child<Text>(tmpPrefab, "KeyText"));
			CHost.SetField(tmpBar, "defaultQuickBarElement", tmpButton);
			return tmpBar;
		}

		public static CEnemyIndicator Indicator(GameObject pParent, string pName)
		{
			CEnemyIndicator tmpIndicator = Child<CEnemyIndicator>(pParent, pName);
			// The manager is taken from pParent, so the parent needs its CEnemyIndicatorManager
			// before this call; otherwise the field is null.
			CHost.SetField(tmpIndicator, "manager", pParent.GetComponent<CEnemyIndicatorManager>());
			CHost.SetField(tmpIndicator, "arrow", Child<Image>(tmpIndicator.gameObject, "Arrow"));
			CHost.SetField(tmpIndicator, "indicator", Child<Image>(tmpIndicator.gameObject, "Indicator"));
			CHost.SetField(tmpIndicator, "arrowAnchor", Child<RectTransform>(tmpIndicator.gameObject, "ArrowAnchor"));
			return tmpIndicator;
		}

		public static CMainGameMenuManager BuildMenus(GameObject pRoot, CHud pHud)
		{
			CMainGameMenuManager tmpMenus = Child<CMainGameMenuManager>(pRoot, "Menus");

			CEvaluationMenu tmpEvaluationMenu = Child<CEvaluationMenu>(tmpMenus.gameObject, "EvaluationMenu");
			// Each menu's id is written into its private field.
			CHost.SetField(tmpEvaluationMenu, "id", EGameMenuId.InGame_EvaluationMenu);
			CEvaluationController tmpEvaluation = tmpEvaluationMenu.gameObject.AddComponent<CEvaluationController>();
			tmpEvaluationMenu.gameObject.AddComponent<CUIEvalution>();
			foreach (string tmpName in new[] { "headerText", "textTotalReward", "textHeadshots", "textHealth", "textRewardZombie", "textRewardHeadshots", "textRewardHealth", "textRewardDay", "repeatDayText", "dayText" })
			{
				CHost.SetField(tmpEvaluation, tmpName, Child<Text>(tmpEvaluationMenu.gameObject, tmpName));
			}
			CHost.SetField(tmpEvaluation, "buttonContinue", Child<Button>(tmpEvaluationMenu.gameObject, "Continue").gameObject);
			CDoubleCoinsRewardedAdButton tmpDouble = Child<CDoubleCoinsRewardedAdButton>(tmpEvaluationMenu.gameObject, "DoubleCoins");
			Button tmpDoubleButton = tmpDouble.gameObject.AddComponent<Button>();
			// A button made in code has no listeners, so the double-coins click is wired here by
			// hand.
			tmpDoubleButton.onClick.AddListener(tmpDouble.OnClickDoubleCoins);
			CHost.SetField(tmpDouble, "doubleCoinsButton", tmpDoubleButton);
			CHost.SetField(tmpDouble, "highlight", tmpDouble.gameObject.AddComponent<CScaleAnimationComponent>());
			CHost.SetField(tmpDouble, "multiplyText", Child<Text>(tmpDouble.gameObject, "Multiply"));
			CHost.SetField(tmpDouble, "multiplyTextShade", Child<Text>(tmpDouble.gameObject, "MultiplyShade"));
			CHost.SetField(tmpEvaluation, "buttonDoubleCoins", tmpDouble);
			CHost.SetField(tmpEvaluationMenu, "evaluationController", tmpEvaluation);
			// The HUD keeps the same evaluation controller the menu uses.
			pHud.evaluationController = tmpEvaluation;

			CEvaluationBonusMenu tmpBonusMenu = Child<CEvaluationBonusMenu>(tmpMenus.gameObject, "EvaluationBonusMenu");
			CHost.SetField(tmpBonusMenu, "id", EGameMenuId.InGame_EvaluationBonusMenu);
			CEvaluationBonusController tmpBonus = tmpBonusMenu.gameObject.AddComponent<CEvaluationBonusController>();
			foreach (string tmpName in new[] { "textTotalReward", "textZombiesKilled", "repeatDayText", "textWin", "textLose", "textRewardedGlory" })
			{
				CHost.SetField(tmpBonus, tmpName, Child<Text>(tmpBonusMenu.gameObject, tmpName));
			}
			CHost.SetField(tmpBonus, "buttonContinue", Child<Button>(tmpBonusMenu.gameObject, "Continue").gameObject);
			CHost.SetField(tmpBonus, "gloryBlock", new GameObject("GloryBlock"));
			CHost.SetField(tmpBonusMenu, "evaluationController", tmpBonus);
			pHud.evaluationBonusController = tmpBonus;

			// Only the two evaluation menus are listed; AddMenu extends the list for tests that
			// need more.
			CHost.SetField(tmpMenus, "menus", new CMenuBase[] { tmpEvaluationMenu, tmpBonusMenu });
			return tmpMenus;
		}

		/// <summary>pMenu joins the in-game menus that pMenus manages.</summary>
		public static void AddMenu(CMainGameMenuManager pMenus, CMenuBase pMenu)
		{
			// The array is copied into a list, extended and written back as a new array, since an
			// array cannot grow.
			List<CMenuBase> tmpMenuList = new List<CMenuBase>(Field<CMenuBase[]>(pMenus, "menus"));
			tmpMenuList.Add(pMenu);
			CHost.SetField(pMenus, "menus", tmpMenuList.ToArray());
		}

		/// <summary>An enemy prefab as its config names it: the enemy on an object with its animator, body and agent, the
		/// damage handler with a head and a body part, each part with its collider and renderer.</summary>
		public static GameObject EnemyPrefab(EEnemyType pType)
		{
			GameObject tmpPrefab = new GameObject(pType.ToString());
			// The prefab is created inactive, so none of its components wake while it is built.
			tmpPrefab.SetActive(false);
			// The pool id takes the enemy type.
			CHost.SetField(tmpPrefab.AddComponent<CEnemiesPoolId>(), "poolId", pType);
			tmpPrefab.AddComponent<Animator>();
			tmpPrefab.AddComponent<Rigidbody>();
			tmpPrefab.AddComponent<UnityEngine.AI.NavMeshAgent>();
			CEnemy tmpEnemy = tmpPrefab.AddComponent<CEnemy>();
			tmpEnemy.enemyType = pType;
			tmpEnemy.pelvis = Child<Transform>(tmpPrefab, "Pelvis").gameObject;
			CMainDamageHandler tmpHandler = tmpPrefab.AddComponent<CMainDamageHandler>();
			// Head and body parts each come from BodyPart, on their own child of the handler's
			// object.
			tmpHandler.pdh_Head = BodyPart(tmpHandler, EBodyPart.Head);
			tmpHandler.pdh_Body = BodyPart(tmpHandler, EBodyPart.Body);
			return tmpPrefab;
		}

		public static CPartialDamageHandler BodyPart(CMainDamageHandler pHandler, EBodyPart pPart)
		{
			// Child<BoxCollider> makes the part's object with a box collider; the mesh renderer
			// and the part handler are added beside it.
			GameObject tmpObject = Child<BoxCollider>(pHandler.gameObject, pPart.ToString()).gameObject;
			tmpObject.AddComponent<MeshRenderer>();
			CPartialDamageHandler tmpPart = tmpObject.AddComponent<CPartialDamageHandler>();
			tmpPart.mainDamageHandler = pHandler;
			CHost.SetField(tmpPart, "bodyPart", pPart);
			// The part is set so that it cannot fall off.
			CHost.SetField(tmpPart, "canFallOff", false);
			return tmpPart;
		}

		/// <summary>The level's map as its scene holds it: the map controller with its navmesh manager, pPlayers player spawn
		/// points (an arena has one a player) and one enemy spawn point far in front of the player.</summary>
		public static CMapController BuildMap(int pPlayers = 1)
		{
			GameObject tmpObject = new GameObject("Map");
			tmpObject.SetActive(false);
			tmpObject.tag = "Map";
			tmpObject.AddComponent<CItemForQualityManager>();
			CMapController tmpMap = tmpObject.AddComponent<CMapController>();
			tmpMap.navmeshManager = Child<CNavmeshManager>(tmpObject, "NavmeshManager");
			// One spawn point per player, named PlayerSpawnPoint0, PlayerSpawnPoint1 and so on;
			// pPlayers 0 gives an empty array.
			tmpMap.playerSpawnPoint = new Transform[pPlayers];
			for (int i = 0; i < pPlayers; i++)
			{
				tmpMap.playerSpawnPoint[i] = Child<Transform>(tmpObject, "PlayerSpawnPoint" + i);
			}
			CSpawnPoint tmpSpawnPoint = Child<CSpawnPoint>(tmpObject, "SpawnPoint");
			// The only enemy spawn point stands 200 units along the z axis from the origin.
			tmpSpawnPoint.transform.position = new Vector3(0f, 0f, 200f);
			CHost.SetField(tmpMap, "spawnPoints", new List<CSpawnPoint> { tmpSpawnPoint });
			// The map is activated here, unlike the game root.
			tmpObject.SetActive(true);
			return tmpMap;
		}

		/// <summary>The map scene pSceneName (a level's map, the tutorial's, an arena's) holds the map of BuildMap for pPlayers.</summary>
		public static void RegisterMap(string pSceneName, int pPlayers = 1)
		{
			// The lambda captures pPlayers and is handed to EngineHost, so BuildMap runs when the
			// engine builds the scene, not during this call.
			EngineHost.RegisterScene(pSceneName, () => BuildMap(pPlayers));
		}

		/// <summary>A prefab asset that pBuilder makes once, as the engine loads it from pPath.</summary>
		public static GameObject Asset(string pPath, System.Func<GameObject> pBuilder)
		{
			// The builder is registered first, so that Resources.Load under the same path returns
			// the prefab it makes.
			EngineHost.RegisterPrefab(pPath, pBuilder);
			return Resources.Load<GameObject>(pPath);
		}

		private static AnimationClip Clip(float pLength)
		{
			return new AnimationClip { length = pLength };
		}

		/// <summary>A weapon prefab as its config names it: the weapon component of the config's kind (CConfigPlayerWeaponX
		/// takes CFPSWeaponX) on an object with its animator, the clips and parts its path uses.</summary>
		public static GameObject WeaponPrefab(CConfigPlayerWeaponBase pConfig)
		{
			GameObject tmpPrefab = new GameObject(pConfig.WeaponID.ToString());
			tmpPrefab.SetActive(false);
			tmpPrefab.AddComponent<Animator>();
			// The weapon's kind is the config class name after "CConfigPlayerWeapon":
			// CConfigPlayerWeaponShooter gives ZombieKiller.CFPSWeaponShooter; a config class
			// without a matching weapon class leaves the type null.
			System.Type tmpType = typeof(CFPSWeaponBase).Assembly.GetType("ZombieKiller.CFPSWeapon" + pConfig.GetType().Name.Substring("CConfigPlayerWeapon".Length));
			Component tmpWeapon = tmpPrefab.AddComponent(tmpType);
			// Shooters get a spawn point, a mesh and reload and fire clips; melee and tools get
			// three attack clips; throwables get hands, a grenade mesh and hold, throw and reload
			// clips; any other kind gets hands, the kit and use and draw clips.
			if (tmpWeapon is CFPSWeaponShooter)
			{
				CHost.SetField(tmpWeapon, "bulletSpawnpoint", Child<Transform>(tmpPrefab, "BulletSpawnpoint"));
				CHost.SetField(tmpWeapon, "weaponMeshRenderer", Child<SkinnedMeshRenderer>(tmpPrefab, "Mesh"));
				CHost.SetField(tmpWeapon, "reloadAnimationClip", Clip(1f));
				CHost.SetField(tmpWeapon, "fireAnimationClip", Clip(0.3f));
				CHost.SetField(tmpWeapon, "aimFireAnimationClip", Clip(0.3f));
			}
			else if (tmpWeapon is CFPSWeaponMelee || tmpWeapon is CFPSWeaponTools)
			{
				CHost.SetField(tmpWeapon, "attackAnimationClip1", Clip(0.5f));
				CHost.SetField(tmpWeapon, "attackAnimationClip2", Clip(0.5f));
				CHost.SetField(tmpWeapon, "attackAnimationClip3", Clip(0.5f));
			}
			else if (tmpWeapon is CFPSWeaponThrowable)
			{
				CHost.SetField(tmpWeapon, "thrownSpawnpoint", Child<Transform>(tmpPrefab, "ThrownSpawnpoint"));
				CHost.SetField(tmpWeapon, "meshRendererHands", Child<SkinnedMeshRenderer>(tmpPrefab, "Hands"));
				CHost.SetField(tmpWeapon, "meshRendererWeapon", Child<SkinnedMeshRenderer>(tmpPrefab, "Grenade"));
				CHost.SetField(tmpWeapon, "holdAnimationClip", Clip(0.3f));
				CHost.SetField(tmpWeapon, "throwAnimationClip", Clip(0.3f));
				CHost.SetField(tmpWeapon, "reloadAnimationClip", Clip(0.3f));
			}
			else
			{
				CHost.SetField(tmpWeapon, "meshRendererHands", Child<SkinnedMeshRenderer>(tmpPrefab, "Hands"));
				CHost.SetField(tmpWeapon, "usableWeaponReference", Child<Transform>(tmpPrefab, "Kit").gameObject);
				CHost.SetField(tmpWeapon, "useAnimationClip", Clip(0.5f));
				CHost.SetField(tmpWeapon, "drawAnimationClip", Clip(0.5f));
			}
			return tmpPrefab;
		}

		/// <summary>The teammate's weapon in its ghost's hands as its config names it: the ghost weapon component of the config's kind
		/// (CConfigPlayerWeaponX takes CTPSGhostWeaponX) on an object with its animator.</summary>
		public static GameObject GhostWeaponPrefab(CConfigPlayerWeaponBase pConfig)
		{
			GameObject tmpPrefab = new GameObject(pConfig.WeaponID.ToString());
			tmpPrefab.AddComponent<Animator>();
			// The same naming rule with CTPSGhostWeapon; unlike the weapon prefab, this one is
			// left active.
			tmpPrefab.AddComponent(typeof(CTPSGhostWeaponBase).Assembly.GetType("ZombieKiller.CTPSGhostWeapon" + pConfig.GetType().Name.Substring("CConfigPlayerWeapon".Length)));
			return tmpPrefab;
		}

		/// <summary>A pool's prefab: the pool id component of pool pId (one object a pool) and the components pComponents.</summary>
		public static GameObject PoolPrefab<T>(string pName, System.Enum pId, params System.Type[] pComponents) where T : CPoolIdBase
		{
			// Created inactive with a pool size of 1, then pComponents are added in the order
			// given.
			GameObject tmpPrefab = new GameObject(pName);
			tmpPrefab.SetActive(false);
			T tmpId = tmpPrefab.AddComponent<T>();
			// pId is typed as System.Enum, so the one helper serves each pool's own id enum.
			CHost.SetField(tmpId, "poolId", pId);
			CHost.SetField(tmpId, "poolSize", 1);
			foreach (System.Type tmpType in pComponents)
			{
				tmpPrefab.AddComponent(tmpType);
			}
			return tmpPrefab;
		}

		/// <summary>The grenade that the throwables pool holds: its body, collider, light and explosion particles.</summary>
		private static GameObject GrenadePrefab()
		{
			// The grenade is the only prefab in the throwables pool; its four particle systems go
			// on children named like their fields.
			GameObject tmpPrefab = PoolPrefab<CThrowablePoolId>("Grenade", EThrowable.Grenade, typeof(MeshRenderer), typeof(MeshCollider), typeof(Rigidbody), typeof(CGrenade));
			CHost.SetField(tmpPrefab.GetComponent<CGrenade>(), "lightFlash", Child<Light>(tmpPrefab, "Light"));
			foreach (string tmpName in new[] { "explosionSmokeParticles", "explosionSparksParticles", "explosionParticles", "explosionShockwaveParticles" })
			{
				CHost.SetField(tmpPrefab.GetComponent<CGrenade>(), tmpName, Child<ParticleSystem>(tmpPrefab, tmpName));
			}
			return tmpPrefab;
		}

		/// <summary>The prefabs that a game loads, as the engine's assets hold them: each enemy under its config's path, where
		/// the enemy pool loads it; each weapon on its config and its ghost weapon under its config's path, the grenade's body
		/// on the grenade's; the tracer, the blood effects and the grenade in the game's pools.</summary>
		public static void RegisterGamePrefabs(CZombieKiller pGame)
		{
			foreach (CConfigEnemy tmpConfig in Field<CConfigEnemy[]>(pGame, "configEnemies"))
			{
				// The type is copied into a local, so the lambda, which runs when the prefab is
				// built, needs only that value.
				EEnemyType tmpType = tmpConfig.enemyType;
				EngineHost.RegisterPrefab(tmpConfig.prefabPath, () => EnemyPrefab(tmpType));
			}
			foreach (CConfigPlayerWeaponBase tmpConfig in pGame.configPlayerWeapon)
			{
				// The weapon prefab is loaded now and set on the config, while the ghost weapon is
				// only registered under its config's path.
				tmpConfig.prefabToWeapon = Asset("Weapons/" + tmpConfig.WeaponID, () => WeaponPrefab(tmpConfig));
				EngineHost.RegisterPrefab(tmpConfig.prefabPathGhostWeapon, () => GhostWeaponPrefab(tmpConfig));
			}
			((CConfigPlayerWeaponThrowable)pGame.weaponDataManager.configPlayerWeaponDic[EWeaponId.Grenade]).throwableItemRigidbody = Asset("Weapons/GrenadeBody", () => new GameObject("GrenadeBody", typeof(Rigidbody))).GetComponent<Rigidbody>();
			GameObject tmpTracer = Asset("Pools/Tracer", () => PoolPrefab<CProjectilePoolId>("Tracer", EProjectile.Base, typeof(TrailRenderer), typeof(Rigidbody), typeof(CReturnToPoolOnDisable)));
			// The projectile pool holds the tracer alone.
			CHost.SetField(pGame.poolManager.Projectile, "prefabs", new CPoolIdBase[] { tmpTracer.GetComponent<CPoolIdBase>() });
			List<CPoolIdBase> tmpBlood = new List<CPoolIdBase>();
			// Six blood types, each registered as Pools/Blood plus its name.
			foreach (EBlood tmpType in new[] { EBlood.Body, EBlood.Headshot, EBlood.BodyBoss, EBlood.HeadshotBoss, EBlood.BodyPlayer, EBlood.HeadshotPlayer })
			{
				tmpBlood.Add(Asset("Pools/Blood" + tmpType, () => PoolPrefab<CBloodPoolId>(tmpType.ToString(), tmpType, typeof(ParticleSystem))).GetComponent<CPoolIdBase>());
			}
			CHost.SetField(pGame.poolManager.Blood, "prefabs", tmpBlood.ToArray());
			CHost.SetField(pGame.poolManager.Throwables, "prefabs", new CPoolIdBase[] { Asset("Pools/Grenade", GrenadePrefab).GetComponent<CPoolIdBase>() });
		}

		/// <summary>The main menu as far as the level-select map's Play button uses it: the main-menu controller with its map config and gun
		/// select, the level-select map menu.</summary>
		public static CMainMenuController BuildLevelSelect()
		{
			GameObject tmpRoot = new GameObject("MainMenuController");
			tmpRoot.SetActive(false);
			CMainMenuController tmpMenu = tmpRoot.AddComponent<CMainMenuController>();
			tmpRoot.AddComponent<CLevelSelectMapConfig>();
			GameObject tmpGunSelect = ChildObject(tmpRoot, "GunSelect");
			// GunSelect is made inactive and stays so when the root is activated, so its
			// controller is referenced but does not wake.
			tmpGunSelect.SetActive(false);
			tmpMenu.gunSelectController = tmpGunSelect.AddComponent<CGunSelectController>();
			// The level-select menu is not kept here; EnterLevel finds it again with
			// GetComponentInChildren.
			Child<CUILevelSelectMapMenu>(tmpRoot, "LevelSelectMapMenu");
			tmpRoot.SetActive(true);
			return tmpMenu;
		}

		/// <summary>The player picks map level pLevel and plays it from the level-select map (of the main menu in the scene, or of
		/// BuildLevelSelect's when the scene holds none): the game scene loads, its map loader starts the game (InitGame) and loads the level's map,
		/// and in the frame that the map is loaded the waves start. The game scene, the level's map and the prefabs are registered first.</summary>
		public static CGameController EnterLevel(CZombieKiller pGame, int pLevel)
		{
			// The game scene, the map scene and the prefabs are registered before Play, so they
			// exist when the load asks for them.
			EngineHost.RegisterScene(CConfigGame.Instance.mainGameSceneName, BuildGameScene);
			// The map scene's name comes from the level's map name through mapNames.
			RegisterMap(pGame.mapNames.GetSceneName(pGame.levelController.GetLevelInfo(pLevel).mapName));
			RegisterGamePrefabs(pGame);
			// The level to play is set in the player data before Play is pressed.
			pGame.GetPlayerData().SetMapLevel(pLevel);
			// A main menu already in the scene, such as one from BuildMenu, is reused;
			// BuildLevelSelect supplies one otherwise.
			CMainMenuController tmpMenu = Object.FindObjectOfType<CMainMenuController>();
			if (tmpMenu == null)
			{
				tmpMenu = BuildLevelSelect();
			}
			// includeInactive is true, so the menu is found even on an inactive object.
			tmpMenu.GetComponentInChildren<CUILevelSelectMapMenu>(true).button_PlayGame();
			CGameController tmpController = null;
			// At most 60 frames; if the controller or its map is still missing, the caller gets
			// null or a controller without a map.
			for (int i = 0; i < 60 && (tmpController == null || tmpController.mapController == null); i++)
			{
				EngineHost.Step();
				tmpController = Object.FindObjectOfType<CGameController>();
			}
			return tmpController;
		}

		/// <summary>Frames until the waves have brought pCount enemies alive; returns them.</summary>
		public static List<CEnemyBase> Enemies(CGameController pController, int pCount)
		{
			// At most 3600 frames; the returned list may hold fewer than pCount, and it is a copy,
			// so later spawns and deaths do not change it.
			for (int i = 0; i < 60 * 60 && pController.enemyManager.enemies.Count < pCount; i++)
			{
				EngineHost.Step();
			}
			return new List<CEnemyBase>(pController.enemyManager.enemies);
		}

		/// <summary>The first enemy that the waves bring hits the player until he dies, then time for the evaluation to open.</summary>
		public static void LoseDay(CGameController pController)
		{
			// Index 0 throws when no enemy arrived within the frame limit.
			CEnemyBase tmpEnemy = Enemies(pController, 1)[0];
			while (pController.playerController.healthController.IsAlive())
			{
				// Hits repeat within the same frame until the health controller reports the player
				// dead.
				tmpEnemy.HitAttackTarget(true);
			}
			// 180 frames, three seconds at the 60 frames a second that Wait assumes, for the
			// evaluation to open.
			EngineHost.Run(60 * 3);
		}

		/// <summary>The evaluation's Continue, then the frames to the main menu.</summary>
		public static void Continue(CGameController pController)
		{
			// Presses Continue on the evaluation's CUIEvalution, then runs five frames.
			pController.hud.evaluationController.GetComponent<CUIEvalution>().button_Continue();
			EngineHost.Run(5);
		}

		/// <summary>A bullet of pGun hits pPart, as the shooter does with what its raycast hit.</summary>
		public static void Hit(CZombieKiller pGame, CPartialDamageHandler pPart, EWeaponId pGun)
		{
			// HitPosition comes first with the part's own position, then the damage of the gun's
			// current level, truncated to int, with the gun's hit force.
			pPart.HitPosition(pPart.transform.position);
			pPart.RecievePartialDamage((int)pGame.weaponDataManager.GetWeaponDamageForActualLevel(pGun), Vector3.back, pGame.weaponDataManager.configPlayerWeaponDic[pGun].hitForce, true, true);
		}

		/// <summary>Revolver shots into pEnemy's body until it dies.</summary>
		public static void Kill(CZombieKiller pGame, CEnemyBase pEnemy)
		{
			while (pEnemy.isAlive)
			{
				// Every shot goes to the body part, none to the head.
				Hit(pGame, pEnemy.damageHandler.pdh_Body, EWeaponId.Revolver);
			}
		}

		/// <summary>Frames until the day ends, each enemy killed through the damage path as the waves bring it; returns the kills.</summary>
		public static int KillEveryEnemy(CZombieKiller pGame, CGameController pController)
		{
			int tmpKills = 0;
			// At most 7200 frames; the end of the day stops the loop sooner.
			for (int i = 0; i < 60 * 120 && !pController.GameEnded; i++)
			{
				EngineHost.Step();
				// ToArray copies the list, since killing can change enemyManager.enemies while it
				// is walked.
				foreach (CEnemyBase tmpEnemy in pController.enemyManager.enemies.ToArray())
				{
					Kill(pGame, tmpEnemy);
					// Every enemy passed to Kill is counted.
					tmpKills++;
				}
			}
			return tmpKills;
		}

		#endregion

		#region Main menu
		/// <summary>The parts of the main-menu scene that the gun select, the shop and the level-select map's Play use, as the scene holds them.</summary>
		public sealed class CMainMenuScene
		{
			/// <summary>
			/// The main-menu root, inactive until BuildMenu activates it at the end.
			/// </summary>
			public GameObject root;
			public CMainMenuController controller;
			/// <summary>
			/// Its id is MainMenu, the prefix of the event keys that SpendInBackground moves.
			/// </summary>
			public CEventControllerNew eventController;
			public CGunSelectMenuManager gunManager;
			public CUIGunMenu gunMenu;
			public CUIGunSelectorMenu gunSelectorMenu;
			public CCoinsController coins;
			public CPanelBelowController panelBelow;
			/// <summary>
			/// The five buttons get their listeners in BuildMenu, so Click reaches the gun menu's
			/// and the panel's handlers.
			/// </summary>
			public Button buyGunButton;
			public Button damageButton;
			public Button ammoButton;
			public Button spreadButton;
			public Button reloadingButton;
			public CShopMenu shop;
			public CShopMenuButton shopButton;
		}

		/// <summary>
		/// The order of the guns in the gun select: index 0 is the Revolver and index 1 the Pistol,
		/// matching Actualgun in the shop tests; BuildMenu makes one CWeaponInfo child per entry,
		/// in this order.
		/// </summary>
		internal static readonly EWeaponId[] guns =
		{
			EWeaponId.Revolver, EWeaponId.Pistol, EWeaponId.DesertEagle, EWeaponId.Shotgun, EWeaponId.SMG, EWeaponId.AK47,
			EWeaponId.M4A1, EWeaponId.M1Garand, EWeaponId.Uzi, EWeaponId.FNScar, EWeaponId.SawnOffShotgun, EWeaponId.DualDesertEagle
		};

		public static GameObject ChildObject(GameObject pParent, string pName)
		{
			// A child that holds only its Transform.
			return Child<Transform>(pParent, pName).gameObject;
		}

		/// <summary>An array field of a private element type, empty as the engine deserializes it.</summary>
		public static void EmptyArray(object pTarget, string pName)
		{
			// Unlike Field, only the target's own class is searched; a field it does not declare
			// leaves tmpField null and throws.
			System.Reflection.FieldInfo tmpField = pTarget.GetType().GetField(pName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
			// Array.CreateInstance makes a zero-length array of the field's element type, which
			// works even when that type is private and cannot be named here.
			CHost.SetField(pTarget, pName, System.Array.CreateInstance(tmpField.FieldType.GetElementType(), 0));
		}

		public static CUIEffects Effect(GameObject pParent, string pName)
		{
			CUIEffects tmpEffect = Child<CUIEffects>(pParent, pName);
			// The effect starts with no particle types.
			EmptyArray(tmpEffect, "particleTypes");
			return tmpEffect;
		}

		public static Button WeaponProperty(GameObject pParent, string pName, CPanelBelowController pPanel, string pField)
		{
			CWeaponProperty tmpProperty = Child<CWeaponProperty>(pParent, pName);
			// The Button goes on the property's own object and is returned so the test can click
			// it.
			Button tmpButton = tmpProperty.gameObject.AddComponent<Button>();
			tmpProperty.value = Child<Text>(tmpProperty.gameObject, "Value");
			tmpProperty.valueAdd = Child<Text>(tmpProperty.gameObject, "ValueAdd");
			tmpProperty.price = Child<Text>(tmpProperty.gameObject, "Price");
			CHost.SetField(tmpProperty, "priceBlock", ChildObject(tmpProperty.gameObject, "PriceBlock"));
			CHost.SetField(tmpProperty, "addBlock", ChildObject(tmpProperty.gameObject, "AddBlock"));
			CHost.SetField(tmpProperty, "maxInfoBlock", ChildObject(tmpProperty.gameObject, "MaxInfoBlock"));
			tmpProperty.progressbar = Child<CWeaponPropertyProgressBar>(tmpProperty.gameObject, "Progressbar");
			CHost.SetField(tmpProperty.progressbar, "progressbarElements", new List<CWeaponPropertyProgressBarElement>());
			// The property is written to the panel's field pField, for example damage.
			CHost.SetField(pPanel, pField, tmpProperty);
			return tmpButton;
		}

		public static GameObject ShopItemPrefab(GameObject pParent)
		{
			GameObject tmpPrefab = new GameObject("ShopItem");
			// The RectTransform is added first, replacing the plain Transform.
			tmpPrefab.AddComponent<RectTransform>();
			tmpPrefab.transform.SetParent(pParent.transform, false);
			// The prefab sits inactive under the shop object, so searches with includeInactive
			// find it among the shop's items, while active-only searches skip it.
			tmpPrefab.SetActive(false);
			CShopItem tmpItem = tmpPrefab.AddComponent<CShopItem>();
			tmpItem.background = Child<Image>(tmpPrefab, "Background");
			tmpItem.icon = Child<Image>(tmpPrefab, "Icon");
			tmpItem.giftLabel = ChildObject(tmpPrefab, "GiftLabel");
			tmpItem.header = Child<Text>(tmpPrefab, "Header");
			tmpItem.unlockIcon = ChildObject(tmpPrefab, "UnlockIcon");
			tmpItem.unlockText = Child<Text>(tmpPrefab, "UnlockText");
			tmpItem.currentCount = Child<Text>(tmpPrefab, "CurrentCount");
			tmpItem.buyButton = Child<Button>(tmpPrefab, "BuyButton");
			tmpItem.buttonCointIcon = Child<Image>(tmpPrefab, "CoinIcon");
			tmpItem.buttonTextLeft = Child<Text>(tmpPrefab, "TextLeft");
			tmpItem.buttonTextRight = Child<Text>(tmpPrefab, "TextRight");
			tmpItem.textTimeToNormalPrice = Child<Text>(tmpPrefab, "TimeToNormalPrice");
			CHost.SetField(tmpItem, "coinsParticleSystem", Child<ParticleSystem>(tmpPrefab, "Coins"));
			tmpItem.giftButton = Child<CHourBonusButtonGift>(tmpPrefab, "GiftButton");
			CHost.SetField(tmpItem.giftButton, "item", tmpItem);
			// GiftItem is the event whose saved start the gift test moves.
			CHost.SetField(tmpItem.giftButton, "eventid", EEventId.GiftItem);
			CHost.SetField(tmpItem.giftButton, "timeText", Child<Text>(tmpItem.giftButton.gameObject, "Time"));
			CHost.SetField(tmpItem.giftButton, "finalTextId", "Notifications.ShopGiftHeader");
			return tmpPrefab;
		}

		/// <summary>Builds the main menu inactive, sets its references, lets pAdd add the parts a test class needs, then
		/// activates it as a scene load does.</summary>
		public static CMainMenuScene BuildMenu(System.Action<CMainMenuScene> pAdd = null)
		{
			CMainMenuScene tmpScene = new CMainMenuScene();
			tmpScene.root = new GameObject("MainMenuController");
			tmpScene.root.SetActive(false);
			tmpScene.eventController = tmpScene.root.AddComponent<CEventControllerNew>();
			// Event keys in PlayerPrefs begin with this id, which is why SpendInBackground builds
			// its keys from "MainMenu".
			CHost.SetField(tmpScene.eventController, "id", "MainMenu");
			tmpScene.root.AddComponent<CLevelSelectMapConfig>();
			CUIEffectsManager tmpEffects = tmpScene.root.AddComponent<CUIEffectsManager>();
			// Fifteen effect fields, each filled with a child made by Effect.
			foreach (string tmpName in new[] { "gloryWinEffect", "hourBonusEffect", "installRewardEffect", "bonusForVideoEffect", "generalCurrencyEffect", "damageCurrencyEffect", "ammoCurrencyEffect", "spreadCurrencyEffect", "reloadingCurrencyEffect", "buyWeaponEffect", "day3BonusEffect", "smallPack", "normalPack", "monsterPack", "topDealPack" })
			{
				CHost.SetField(tmpEffects, tmpName, Effect(tmpScene.root, tmpName));
			}
			CEventManager tmpEventManager = tmpScene.root.AddComponent<CEventManager>();
			// The controller is added after the event manager and event controller and is then
			// given both.
			tmpScene.controller = tmpScene.root.AddComponent<CMainMenuController>();
			tmpScene.controller.eventManager = tmpEventManager;
			tmpScene.controller.eventController = tmpScene.eventController;

			// gun select
			GameObject tmpGunSelect = ChildObject(tmpScene.root, "GunSelectMenu");
			tmpScene.gunSelectorMenu = tmpGunSelect.AddComponent<CUIGunSelectorMenu>();
			tmpScene.coins = tmpGunSelect.AddComponent<CCoinsController>();
			CHost.SetField(tmpScene.coins, "textCoinsGunSelect", Child<Text>(tmpGunSelect, "CoinsGunSelect"));
			CHost.SetField(tmpScene.coins, "textCoinsShop", Child<Text>(tmpGunSelect, "CoinsShop"));
			CHost.SetField(tmpScene.coins, "menuBase", tmpScene.gunSelectorMenu);
			CHost.SetField(tmpScene.coins, "GunSelectCoinsButton", Child<Button>(tmpGunSelect, "GunSelectCoinsButton"));
			CHost.SetField(tmpScene.coins, "ShopCoinsButton", Child<Button>(tmpGunSelect, "ShopCoinsButton"));
			CGunSelectController tmpGunSelectController = tmpGunSelect.AddComponent<CGunSelectController>();
			CHost.SetField(tmpGunSelectController, "dayText", Child<Text>(tmpGunSelect, "Day"));
			tmpGunSelectController.panelBelowRectTransform = Child<RectTransform>(tmpGunSelect, "PanelBelowRect");
			tmpGunSelectController.lockedBlockRectTransform = Child<RectTransform>(tmpGunSelect, "LockedBlockRect");
			tmpGunSelectController.gunsBlockRectTransform = Child<RectTransform>(tmpGunSelect, "GunsBlockRect");
			tmpGunSelectController.gunsLeftRectTransform = Child<RectTransform>(tmpGunSelect, "GunsLeftRect");
			tmpGunSelectController.gunsRightRectTransform = Child<RectTransform>(tmpGunSelect, "GunsRightRect");
			tmpScene.gunManager = tmpGunSelect.AddComponent<CGunSelectMenuManager>();
			tmpGunSelectController.gunSelectMenuManager = tmpScene.gunManager;
			tmpScene.gunMenu = tmpGunSelect.AddComponent<CUIGunMenu>();
			// A 0.5 s change and a 0.2 s delay; the tests wait a second after a gun change, longer
			// than both together.
			CHost.SetField(tmpScene.gunMenu, "gunChangeDuration", 0.5f);
			CHost.SetField(tmpScene.gunMenu, "nextGunDelay", 0.2f);

			GameObject tmpGunsHolder = ChildObject(tmpGunSelect, "Guns");
			GameObject[] tmpGuns = new GameObject[guns.Length];
			for (int i = 0; i < guns.Length; i++)
			{
				// Each gun child carries its id in CWeaponInfo.gun.
				tmpGuns[i] = Child<CWeaponInfo>(tmpGunsHolder, guns[i].ToString()).gameObject;
				tmpGuns[i].GetComponent<CWeaponInfo>().gun = guns[i];
			}
			CHost.SetField(tmpScene.gunManager, "guns", tmpGuns);
			CHost.SetField(tmpScene.gunManager, "panelBelow", ChildObject(tmpGunSelect, "PanelBelow"));
			CHost.SetField(tmpScene.gunManager, "lockedBlock", ChildObject(tmpGunSelect, "LockedBlock"));
			CHost.SetField(tmpScene.gunManager, "lockedBlockBuyPart", ChildObject(tmpGunSelect, "LockedBlockBuyPart"));
			CHost.SetField(tmpScene.gunManager, "lockImage", Child<Image>(tmpGunSelect, "LockImage"));
			CHost.SetField(tmpScene.gunManager, "gunLockedInfo", ChildObject(tmpGunSelect, "GunLockedInfo"));
			CHost.SetField(tmpScene.gunManager, "nextGunAvailableInfo", ChildObject(tmpGunSelect, "NextGunAvailableInfo"));
			tmpScene.gunManager.leftGunSelectButton = Child<Button>(tmpGunSelect, "Left");
			tmpScene.gunManager.rightGunSelectButton = Child<Button>(tmpGunSelect, "Right");
			CModelRotator tmpRotator = Child<CModelRotator>(tmpGunSelect, "ModelRotator");
			EmptyArray(tmpRotator, "controlledAxes");
			CHost.SetField(tmpScene.gunManager, "modelRotator", tmpRotator);

			GameObject tmpPanelObject = ChildObject(tmpGunSelect, "PanelBelowController");
			tmpScene.panelBelow = tmpPanelObject.AddComponent<CPanelBelowController>();
			tmpScene.gunManager.panelBelowController = tmpScene.panelBelow;
			tmpScene.damageButton = WeaponProperty(tmpPanelObject, "Damage", tmpScene.panelBelow, "damage");
			tmpScene.ammoButton = WeaponProperty(tmpPanelObject, "Ammo", tmpScene.panelBelow, "ammo");
			tmpScene.spreadButton = WeaponProperty(tmpPanelObject, "Spread", tmpScene.panelBelow, "spread");
			tmpScene.reloadingButton = WeaponProperty(tmpPanelObject, "Reloading", tmpScene.panelBelow, "reloading");
			// Buttons made in code have no listeners, so each property button is wired to its
			// panel handler here.
			tmpScene.damageButton.onClick.AddListener(tmpScene.panelBelow.button_Damage);
			tmpScene.ammoButton.onClick.AddListener(tmpScene.panelBelow.button_Ammo);
			tmpScene.spreadButton.onClick.AddListener(tmpScene.panelBelow.button_Spread);
			tmpScene.reloadingButton.onClick.AddListener(tmpScene.panelBelow.button_Reloading);
			tmpScene.panelBelow.openMap = Child<Button>(tmpPanelObject, "OpenMap");
			CHost.SetField(tmpScene.panelBelow, "costForBuyGun", Child<Text>(tmpPanelObject, "CostForBuyGun"));
			tmpScene.buyGunButton = Child<Button>(tmpPanelObject, "BuyGun");
			tmpScene.buyGunButton.gameObject.AddComponent<CScaleAnimationComponent>();
			// The buy button calls the gun menu, and the panel holds the same button as its
			// buyUnlockedButton.
			tmpScene.buyGunButton.onClick.AddListener(tmpScene.gunMenu.button_BuyGun);
			CHost.SetField(tmpScene.panelBelow, "buyUnlockedButton", tmpScene.buyGunButton);
			CHost.SetField(tmpScene.panelBelow, "startButton", Child<Button>(tmpPanelObject, "Start"));
			CHost.SetField(tmpScene.panelBelow, "startButtonBossIcon", Child<Image>(tmpPanelObject, "BossIcon"));
			CHost.SetField(tmpScene.panelBelow, "startButtonBonusIcon", Child<Image>(tmpPanelObject, "BonusIcon"));
			tmpScene.controller.gunSelectController = tmpGunSelectController;

			// shop
			GameObject tmpShopObject = ChildObject(tmpScene.root, "ShopMenu");
			tmpScene.shop = tmpShopObject.AddComponent<CShopMenu>();
			GameObject tmpContent = Child<RectTransform>(tmpShopObject, "Content").gameObject;
			CHost.SetField(tmpScene.shop, "contentHolder", tmpContent.GetComponent<RectTransform>());
			CHost.SetField(tmpScene.shop, "shopItemsHolder", tmpContent.transform);
			// The item prefab is put under the shop object itself, not under the content holder.
			CHost.SetField(tmpScene.shop, "shopItemPrefab", ShopItemPrefab(tmpShopObject));
			// The list of shop items starts empty.
			CHost.SetField(tmpScene.shop, "shopItems", new List<CShopItem>());
			tmpScene.shopButton = Child<Button>(tmpScene.root, "ShopButton").gameObject.AddComponent<CShopMenuButton>();
			CHost.SetField(tmpScene.shopButton, "giftAlert", ChildObject(tmpScene.shopButton.gameObject, "GiftAlert"));
			tmpScene.shop.shopMenuButton = tmpScene.shopButton;
			tmpScene.gunSelectorMenu.shopButton = tmpScene.shopButton;
			tmpScene.controller.shopMenuController = tmpScene.shop;
			Child<CUILevelSelectMapMenu>(tmpScene.root, "LevelSelectMapMenu");

			// pAdd runs while the root is still inactive, so what it adds also wakes only on
			// activation.
			if (pAdd != null)
			{
				pAdd(tmpScene);
			}
			// Activating the root runs the components' Awake and OnEnable with every reference
			// above already set.
			tmpScene.root.SetActive(true);
			return tmpScene;
		}

		#endregion
	}
}
