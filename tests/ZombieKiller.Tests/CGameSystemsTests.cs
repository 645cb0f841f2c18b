/*
 * Checks the systems a scene holds, using objects assembled by hand. Helpers build each object
 * inactive, set its private fields with CHost.SetField, and register prefabs or scenes with
 * EngineHost so that Resources.Load and scene loads return what they build. Each test then drives
 * frames with Step or Run and reads the visible state. The errors list filled by OnLog and the
 * debug config snapshot restored in CleanUp are the state the tests share, and CleanUp also puts
 * back timeScale, which the mini-games and the speed buttons change. Boot must come before any
 * scene is built, and the mini-game instance is fetched before the boss hit that plays it.
 */
using System;
using System.Collections.Generic;
using SolvoTix;
using SolvoTix.Mobile;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using ZombieKiller.Player;

using static ZombieKiller.Tests.CTestScenes;

namespace ZombieKiller.Tests
{
	/// <summary>The game's systems that scenes hold: pools, mini-games, cut-scene talks, the tutorial, the automated UI test and the debug panel.</summary>
	public class CGameSystemsTests : CSceneTestBase
	{
		/// <summary>
		/// Error messages logged during the current test, in order; the UI test reports a button it
		/// cannot click as an error, and the reporting test looks for it here.
		/// </summary>
		private readonly List<string> errors = new List<string>();

		/// <summary>The debug config is one asset for the whole process: what the debug panel changes is put back after each test.</summary>
		private readonly string configDebug = JsonUtility.ToJson(CConfigDebug.Instance);

		protected override void CleanUp()
		{
			// Overwriting in place keeps the same asset object that CConfigDebug.Instance returns,
			// instead of replacing it with a new one.
			JsonUtility.FromJsonOverwrite(this.configDebug, CConfigDebug.Instance);
			// A mini-game left running stops time at zero and the speed buttons change it, so
			// timeScale is reset to 1 after every test.
			Time.timeScale = 1f;
		}

		/// <summary>Keeps the exceptions, and the errors the UI test reports.</summary>
		protected override void OnLog(string pCondition, string pStackTrace, LogType pType)
		{
			// The base call comes first so that exceptions are still recorded for
			// AssertNoException; only LogType.Error entries are added here, and warnings and
			// exceptions are not.
			base.OnLog(pCondition, pStackTrace, pType);
			if (pType == LogType.Error)
			{
				this.errors.Add(pCondition);
			}
		}

		#region Scene
		/// <summary>A child of a canvas: a RectTransform and the component.</summary>
		private static T UiChild<T>(GameObject pParent, string pName) where T : Component
		{
			// The child is made with its RectTransform first, and the requested component is then
			// added to the same GameObject; the component is returned, not the RectTransform.
			RectTransform tmpChild = Child<RectTransform>(pParent, pName);
			return tmpChild.gameObject.AddComponent<T>();
		}

		/// <summary>The game scene of BuildGameRoot, started.</summary>
		private static CGameController BuildSystemsScene()
		{
			GameObject tmpRoot = BuildGameRoot();
			// Activating the root wakes its components, and the controller is read from the root
			// object itself.
			tmpRoot.SetActive(true);
			return tmpRoot.GetComponent<CGameController>();
		}
		#endregion

		#region Pools
		/// <summary>A pooled prefab as the engine keeps it among the assets: its pool id, its size and a return to the pool on disable.</summary>
		private static T PoolPrefab<T>(string pPath, object pId, int pSize) where T : CPoolIdBase
		{
			// The factory is registered under the path, so the Resources.Load that follows returns
			// what it builds; the object is named after the last path segment, for example
			// DigoutDirt for Test/DigoutDirt.
			EngineHost.RegisterPrefab(pPath, () =>
			{
				GameObject tmpObject = new GameObject(System.IO.Path.GetFileName(pPath));
				T tmpId = tmpObject.AddComponent<T>();
				CHost.SetField(tmpId, "poolId", pId);
				CHost.SetField(tmpId, "poolSize", pSize);
				tmpObject.AddComponent<CReturnToPoolOnDisable>();
				return tmpObject;
			});
			// Returns the T component of the registered prefab; callers that ignore the result
			// only need the registration.
			return Resources.Load<T>(pPath);
		}

		/// <summary>The pools object of the game singleton as its prefab holds it: the blood pool with the body and swipe blood, the extra map objects with the dug-out dirt, the enemies of the level registered as prefabs.</summary>
		private static CPoolManager PreparePools(CZombieKiller pGame)
		{
			// The pools object comes from the booted singleton, so Boot must run before this.
			CPoolManager tmpPools = pGame.poolManager;
			// SetField replaces the whole prefab array: one prefab for each blood kind, with two
			// copies each.
			CHost.SetField(tmpPools.Blood, "prefabs", new CPoolIdBase[] { PoolPrefab<CBloodPoolId>("Test/BloodBody", EBlood.Body, 2), PoolPrefab<CBloodPoolId>("Test/BloodSwipe", EBlood.Swipe, 2) });
			CHost.SetField(tmpPools.ExtraMapObjects, "prefabs", new CPoolIdBase[] { PoolPrefab<CExtraMapObjectId>("Test/DigoutDirt", EExtraMapObjectId.DigoutDirt, 1) });
			// Every enemy config under Configs/Enemies gets a prefab at its own prefabPath with a
			// pool size of one; the returned component is not needed.
			foreach (CConfigEnemy tmpConfig in Resources.LoadAll<CConfigEnemy>("Configs/Enemies"))
			{
				PoolPrefab<CEnemiesPoolId>(tmpConfig.prefabPath, tmpConfig.enemyType, 1);
			}
			// Returned without Init; StartMiniGame calls Init once the scene is built.
			return tmpPools;
		}
		#endregion

		#region Mini-games
		/// <summary>Parts every mini-game prefab holds: its content, the progress bar, the bound of its circle, the hint hand, the win and lose icons; the time only where the game is timed.</summary>
		private static T MiniGamePrefab<T>(string pPath, EMiniGameType pType, bool pTimed, Action<T, GameObject> pBuild) where T : CMiniGameControllerBase
		{
			// The factory builds the whole prefab: a UI root named after the mini-game type, and a
			// Content child holding every shared part, with the type-specific parts added last by
			// pBuild.
			EngineHost.RegisterPrefab(pPath, () =>
			{
				GameObject tmpObject = new GameObject(pType.ToString());
				tmpObject.AddComponent<RectTransform>();
				T tmpGame = tmpObject.AddComponent<T>();
				tmpGame.miniGameType = pType;
				GameObject tmpContent = Child<RectTransform>(tmpObject, "Content").gameObject;
				CHost.SetField(tmpGame, "miniGameContent", tmpContent);
				CProgressBar tmpBar = UiChild<CProgressBar>(tmpContent, "ProgressBar");
				CHost.SetField(tmpBar, "progressBar", Child<RectTransform>(tmpBar.gameObject, "Fill").gameObject);
				CHost.SetField(tmpGame, "progressBar", tmpBar);
				RectTransform tmpBound = Child<RectTransform>(tmpContent, "Bound");
				tmpBound.localPosition = new Vector3(100f, 0f, 0f);
				CHost.SetField(tmpGame, "bound", tmpBound);
				CHost.SetField(tmpGame, "hintHand", Child<RectTransform>(tmpContent, "HintHand"));
				// Only the swipe game is built with a time text; the buzzsaw tests end with a
				// press instead of the clock.
				if (pTimed)
				{
					CHost.SetField(tmpGame, "time", Child<Text>(tmpContent, "Time"));
				}
				Image tmpWin = Child<Image>(tmpContent, "Win");
				Image tmpLost = Child<Image>(tmpContent, "Lost");
				CHost.SetField(tmpGame, "winIcon", tmpWin);
				CHost.SetField(tmpGame, "lostIcon", tmpLost);
				// Both icons are listed for fading; the tests read whether their GameObjects are
				// active, not their alpha.
				CHost.SetField(tmpGame, "imagesToFade", new List<Image> { tmpWin, tmpLost });
				// The type-specific parts go under the same Content after every shared field is
				// set.
				pBuild(tmpGame, tmpContent);
				return tmpObject;
			});
			return Resources.Load<T>(pPath);
		}

		/// <summary>The mini-games manager of the game scene with the configs and both mini-game prefabs, on the given day.</summary>
		private static CMiniGameManager BuildMiniGames(CZombieKiller pGame, CGameController pController, int pDay)
		{
			// Day pDay is stored as level and map level pDay - 1: day 30 gives 29, which fits the
			// debug test where map level 11 reads as day 12.
			pGame.GetPlayerData().level = pDay - 1;
			pGame.GetPlayerData().SetMapLevel(pDay - 1);
			CMiniGameSwipeController tmpSwipe = MiniGamePrefab<CMiniGameSwipeController>("Test/MiniGames/Swipe", EMiniGameType.Swipe, true, (pGame2, pContent) =>
			{
				RectTransform tmpIndicator = Child<RectTransform>(pContent, "SwipeIndicator");
				tmpIndicator.gameObject.AddComponent<Animator>();
				CHost.SetField(pGame2, "swipeIndicator", tmpIndicator);
				CHost.SetField(pGame2, "circle", Child<RectTransform>(pContent, "Circle"));
				CHost.SetField(pGame2, "swipeStart", Child<RectTransform>(pContent, "SwipeStart"));
				CHost.SetField(pGame2, "swipeEnd", Child<RectTransform>(pContent, "SwipeEnd"));
				CHost.SetField(pGame2, "track", Child<RectTransform>(pContent, "Track"));
			});
			CMiniGameBuzzsawController tmpBuzzsaw = MiniGamePrefab<CMiniGameBuzzsawController>("Test/MiniGames/Buzzsaw", EMiniGameType.Buzzsaw, false, (pGame2, pContent) =>
			{
				CHost.SetField(pGame2, "indicator", Child<RectTransform>(pContent, "Indicator"));
				CHost.SetField(pGame2, "greenZone", Child<Image>(pContent, "GreenZone"));
			});

			// The manager object is built inactive so that its holder, configs and prefabs are all
			// set before it wakes.
			GameObject tmpObject = new GameObject("MiniGames");
			tmpObject.SetActive(false);
			tmpObject.transform.SetParent(pController.transform, false);
			CMiniGameManager tmpManager = tmpObject.AddComponent<CMiniGameManager>();
			tmpManager.miniGamesCanvasHolder = Child<RectTransform>(tmpObject, "CanvasHolder");
			// The day set above picks the mini-game from these configs: the tests show day 30
			// running the swipe game and day 60 the buzzsaw.
			CHost.SetField(tmpManager, "miniGamesConfigs", new List<CConfigMiniGameBase>(Resources.LoadAll<CConfigMiniGameBase>("Configs/MiniGames")));
			CHost.SetField(tmpManager, "miniGamePrefabs", new List<CMiniGameControllerBase> { tmpSwipe, tmpBuzzsaw });
			// The controller holds the manager before activation, and then one frame runs;
			// StartMiniGame reads the instance under the holder right after this returns, before
			// any boss hit.
			pController.miniGamesManager = tmpManager;
			tmpObject.SetActive(true);
			EngineHost.Step();
			return tmpManager;
		}

		/// <summary>A boss that has reached the player, as it stands when its hit starts the mini-game.</summary>
		private static CEnemyBase AttackingBoss()
		{
			GameObject tmpObject = new GameObject("BossBigRat");
			// The boss is never activated here, so its own frame logic does not run while the
			// mini-game plays.
			tmpObject.SetActive(false);
			tmpObject.transform.position = new Vector3(0f, 0f, 3f);
			CEnemyBase tmpEnemy = tmpObject.AddComponent<CEnemyBossBigRat>();
			// The damage handler points back at the enemy and carries a Rigidbody, the links a
			// boss hit passes to the manager.
			tmpEnemy.damageHandler = tmpObject.AddComponent<CMainDamageHandler>();
			tmpEnemy.damageHandler.enemyScript = tmpEnemy;
			tmpEnemy.damageHandler.rigidBody = tmpObject.AddComponent<Rigidbody>();
			return tmpEnemy;
		}

		/// <summary>The running mini-game the manager shows: the one instance under its canvas holder.</summary>
		private static T RunningMiniGame<T>(CMiniGameManager pManager) where T : CMiniGameControllerBase
		{
			// If the child holds the other mini-game type, GetComponent<T> gives null and the test
			// fails at its first use.
			return pManager.miniGamesCanvasHolder.GetChild(0).GetComponent<T>();
		}

		/// <summary>One finger drawn 135 points across the swipe circle: down, a move each frame, up.</summary>
		private static void Swipe()
		{
			// Began at x = -60, then Moved at -45, -30 and so on up to 75 in nine steps of 15,
			// then Ended at 75: 135 points over twelve frames, counting the empty one.
			Input.SetTouches(new Touch { position = new Vector2(-60f, 0f), phase = TouchPhase.Began });
			EngineHost.Step();
			for (float tmpX = -45f; tmpX <= 75f; tmpX += 15f)
			{
				Input.SetTouches(new Touch { position = new Vector2(tmpX, 0f), phase = TouchPhase.Moved });
				EngineHost.Step();
			}
			Input.SetTouches(new Touch { position = new Vector2(75f, 0f), phase = TouchPhase.Ended });
			EngineHost.Step();
			// Clearing the touches and stepping once more lifts the finger, so the next Swipe
			// starts a new touch.
			Input.SetTouches();
			EngineHost.Step();
		}

		/// <summary>The game boots on pDay with the game scene, its pools and mini-games; a boss that reached the player starts the mini-game and pFrames run.</summary>
		private T StartMiniGame<T>(int pDay, int pFrames, out CMiniGameManager pManager) where T : CMiniGameControllerBase
		{
			CZombieKiller tmpGame = this.Boot();
			CGameController tmpController = BuildSystemsScene();
			// Pools are filled and initialised before the mini-games are built, and the running
			// instance is taken before TryPlayMiniGame; pFrames then let it open, 60 frames for
			// the swipe and 90 for the buzzsaw in these tests.
			PreparePools(tmpGame).Init();
			pManager = BuildMiniGames(tmpGame, tmpController, pDay);
			T tmpMiniGame = RunningMiniGame<T>(pManager);
			pManager.TryPlayMiniGame(AttackingBoss());
			EngineHost.Run(pFrames);
			return tmpMiniGame;
		}

		private static Image Icon(CMiniGameControllerBase pGame, string pName)
		{
			// Icons are found by their path under Content, the names MiniGamePrefab gives them,
			// instead of through the controller's private fields.
			return pGame.transform.Find("Content/" + pName).GetComponent<Image>();
		}

		[Fact]
		public void EnoughSwipesInTimeWinTheSwipeMiniGameAndTheGameGoesOn()
		{
			CMiniGameSwipeController tmpMiniGame = this.StartMiniGame<CMiniGameSwipeController>(30, 60, out CMiniGameManager tmpManager);

			// A running mini-game stops game time: timeScale is zero while it plays and returns to
			// 1 once it closes.
			Assert.Equal(0f, Time.timeScale);
			Assert.True(tmpMiniGame.gameObject.activeSelf);
			// Four swipes leave the bar at 20 percent, so each adds 5; the fifth brings it to 25
			// and shows the win icon.
			for (int i = 0; i < 5; i++)
			{
				Swipe();
			}
			Assert.True(Icon(tmpMiniGame, "Win").gameObject.activeSelf);
			Assert.False(Icon(tmpMiniGame, "Lost").gameObject.activeSelf);
			// 120 frames let the end of the mini-game play out and close it.
			EngineHost.Run(120);

			Assert.False(tmpMiniGame.gameObject.activeSelf);
			Assert.Equal(1f, Time.timeScale);
			// A win leaves IsActualMinigameDone false; the losing tests show that a loss sets it
			// true.
			Assert.False(tmpManager.IsActualMinigameDone());
			this.AssertNoException();
		}

		[Fact]
		public void TooFewSwipesLoseTheSwipeMiniGameWhenItsTimeRunsOut()
		{
			CMiniGameSwipeController tmpMiniGame = this.StartMiniGame<CMiniGameSwipeController>(30, 60, out CMiniGameManager tmpManager);

			for (int i = 0; i < 4; i++)
			{
				Swipe();
			}
			Assert.False(Icon(tmpMiniGame, "Win").gameObject.activeSelf);
			// Four swipes of 5 percent each give 20, short of the win.
			Assert.Equal(20f, tmpMiniGame.GetComponentInChildren<CProgressBar>().percentage);
			// 60 * 5 frames let the swipe time run out, even though timeScale stays at zero
			// meanwhile.
			EngineHost.Run(60 * 5);

			Assert.True(Icon(tmpMiniGame, "Lost").gameObject.activeSelf);
			EngineHost.Run(120);
			Assert.True(tmpManager.IsActualMinigameDone());
			Assert.False(tmpMiniGame.gameObject.activeSelf);
			Assert.Equal(1f, Time.timeScale);
			this.AssertNoException();
		}

		/// <summary>How far clockwise the saw's indicator stands past the start of the green zone as drawn: a radial fill from its origin (bottom, right, top, left), clockwise.</summary>
		private static float DegreesIntoGreenZone(CMiniGameBuzzsawController pMiniGame)
		{
			Image tmpZone = pMiniGame.transform.Find("Content/GreenZone").GetComponent<Image>();
			// Radial fill origins are indexed bottom, right, top, left; as z rotations, top is 0
			// and each quarter counter-clockwise adds 90, so left is 90, bottom 180 and right 270.
			float tmpOrigin = new[] { 180f, 270f, 0f, 90f }[tmpZone.fillOrigin];
			float tmpIndicator = pMiniGame.transform.Find("Content/Indicator").rotation.eulerAngles.z;
			// Clockwise distance is origin minus the indicator's z, wrapped into 0 to 360: with
			// the origin at the top (0) and the indicator at z = 330, Repeat(-330, 360) gives 30.
			return Mathf.Repeat(tmpOrigin - tmpIndicator, 360f);
		}

		/// <summary>Frames until the saw's indicator stands between the two angles into the green zone.</summary>
		private static void WaitForIndicator(CMiniGameBuzzsawController pMiniGame, float pFrom, float pTo)
		{
			// The wait lasts at most 600 frames before the test fails.
			for (int i = 0; i < 600; i++)
			{
				float tmpDegrees = DegreesIntoGreenZone(pMiniGame);
				// Both bounds are inclusive, and the check comes before the step, so an indicator
				// already in range returns without a frame.
				if (tmpDegrees >= pFrom && tmpDegrees <= pTo)
				{
					return;
				}
				EngineHost.Step();
			}
			Assert.Fail("The saw's indicator never came between " + pFrom + " and " + pTo + " degrees into the green zone.");
		}

		[Fact]
		public void APressWhileTheSawIsInTheGreenZoneWinsTheBuzzsawMiniGame()
		{
			CMiniGameBuzzsawController tmpMiniGame = this.StartMiniGame<CMiniGameBuzzsawController>(60, 90, out CMiniGameManager tmpManager);
			// A fill of 60/360 makes the zone 60 degrees wide, so 15 to 45 lies well inside it and
			// 180 to 240 well outside; the two are compared to four decimals.
			Assert.Equal(60f / 360f, tmpMiniGame.transform.Find("Content/GreenZone").GetComponent<Image>().fillAmount, 4);

			WaitForIndicator(tmpMiniGame, 15f, 45f);
			// The press calls the button handler directly, with no pointer event.
			tmpMiniGame.button_Press();

			Assert.True(Icon(tmpMiniGame, "Win").gameObject.activeSelf);
			EngineHost.Run(120);
			Assert.False(tmpMiniGame.gameObject.activeSelf);
			Assert.False(tmpManager.IsActualMinigameDone());
			this.AssertNoException();
		}

		[Fact]
		public void APressOutsideTheGreenZoneLosesTheBuzzsawMiniGame()
		{
			CMiniGameBuzzsawController tmpMiniGame = this.StartMiniGame<CMiniGameBuzzsawController>(60, 90, out CMiniGameManager tmpManager);

			WaitForIndicator(tmpMiniGame, 180f, 240f);
			tmpMiniGame.button_Press();

			Assert.True(Icon(tmpMiniGame, "Lost").gameObject.activeSelf);
			EngineHost.Run(120);
			Assert.True(tmpManager.IsActualMinigameDone());
			Assert.Equal(1f, Time.timeScale);
			this.AssertNoException();
		}

		[Fact]
		public void ALostBuzzsawMiniGameEndsWhileTheAppIsAwayAndTheGameGoesOnAfterResume()
		{
			CMiniGameBuzzsawController tmpMiniGame = this.StartMiniGame<CMiniGameBuzzsawController>(60, 90, out CMiniGameManager tmpManager);
			CMainGameMenuManager tmpMenus = CSingleton<CGameController>.Instance.menuManager;
			// A pause menu is added so that the game has a menu to close on resume; its id marks
			// it as the in-game pause menu.
			CMenuBaseZK tmpPause = Child<CMenuBaseZK>(tmpMenus.gameObject, "PauseMenu");
			CHost.SetField(tmpPause, "id", EGameMenuId.InGame_PauseMenu);
			AddMenu(tmpMenus, tmpPause);
			tmpMenus.Init();
			WaitForIndicator(tmpMiniGame, 180f, 240f);
			tmpMiniGame.button_Press();

			// Pausing the engine right after the losing press puts the game controller in its
			// paused state; after resume and closing the menu, the checks show the mini-game
			// closed and time restored.
			EngineHost.Pause(true);
			EngineHost.Run(120);
			Assert.True(CSingleton<CGameController>.Instance.isGamePaused);
			EngineHost.Pause(false);
			tmpMenus.CloseCurrentMenu();
			EngineHost.Run(120);

			Assert.True(tmpManager.IsActualMinigameDone());
			Assert.False(tmpMiniGame.gameObject.activeSelf);
			Assert.Equal(1f, Time.timeScale);
			this.AssertNoException();
		}
		#endregion

		#region Cut scenes
		private static CCutSceneTalkPanel TalkPanel(GameObject pParent, string pName)
		{
			// Shown finds the Text and Avatar children by these same names.
			CCutSceneTalkPanel tmpPanel = UiChild<CCutSceneTalkPanel>(pParent, pName);
			CHost.SetField(tmpPanel, "textDialog", UiChild<Text>(tmpPanel.gameObject, "Text"));
			CHost.SetField(tmpPanel, "avatarImage", UiChild<Image>(tmpPanel.gameObject, "Avatar"));
			return tmpPanel;
		}

		/// <summary>The cut-scene map as far as its talk uses it: the talk with its two panels and avatars, and the timeline whose last event ends the cut scene.</summary>
		private static T BuildCutSceneMap<T>() where T : CCutSceneTalkManager
		{
			GameObject tmpRoot = new GameObject("CutScene");
			// Built inactive so the talk fields and avatars are in place before the timeline and
			// talk components wake on activation.
			tmpRoot.SetActive(false);
			// The timeline sits on the same root as the talk, where the timeline test finds it
			// with GetComponent.
			tmpRoot.AddComponent<CCutSceneTimeline>();
			T tmpTalk = tmpRoot.AddComponent<T>();
			CHost.SetField(tmpTalk, "talkPanelLeft", TalkPanel(tmpRoot, "TalkPanelLeft"));
			CHost.SetField(tmpTalk, "talkPanelRight", TalkPanel(tmpRoot, "TalkPanelRight"));
			foreach (string tmpName in new[] { "Boris", "Sergej" })
			{
				// One 4x4 sprite per speaker, named after them so that the avatar test can tell
				// them apart; the fields set are avatarBoris and avatarSergej.
				Sprite tmpAvatar = Sprite.Create(new Texture2D(4, 4), new Rect(0f, 0f, 4f, 4f), Vector2.zero);
				tmpAvatar.name = tmpName;
				CHost.SetField(tmpTalk, "avatar" + tmpName, tmpAvatar);
			}
			tmpRoot.SetActive(true);
			return tmpTalk;
		}

		/// <summary>What the talk shows: "L:" or "R:" and the text of the shown panel, "-" when none is shown.</summary>
		private static string Shown(CCutSceneTalkManager pTalk)
		{
			// Left is checked first, so if both panels were active only the left one would be
			// reported.
			foreach (string tmpSide in new[] { "L", "R" })
			{
				Transform tmpPanel = pTalk.transform.Find(tmpSide == "L" ? "TalkPanelLeft" : "TalkPanelRight");
				if (tmpPanel.gameObject.activeSelf)
				{
					return tmpSide + ":" + tmpPanel.Find("Text").GetComponent<Text>().text;
				}
			}
			return "-";
		}

		/// <summary>Frames for pSeconds, noting each change of what the talk shows.</summary>
		private static List<string> WatchTalk(CCutSceneTalkManager pTalk, float pSeconds)
		{
			// The list starts with the state before any frame and records only changes, so a line
			// shown over many frames appears once; 60 seconds give 3600 steps.
			List<string> tmpShown = new List<string> { Shown(pTalk) };
			for (int i = 0; i < pSeconds * 60f; i++)
			{
				EngineHost.Step();
				string tmpNow = Shown(pTalk);
				if (tmpNow != tmpShown[tmpShown.Count - 1])
				{
					tmpShown.Add(tmpNow);
				}
			}
			return tmpShown;
		}

		private static string Line(string pSide, string pKey)
		{
			// Builds an expected entry the way Shown reports it, with Translated giving the
			// displayed text of the key.
			return pSide + ":" + Translated(pKey);
		}

		[Fact]
		public void TheLoversTalkShowsEachLineOnItsSpeakersPanelInTurn()
		{
			this.Boot();
			CCutSceneTheLover tmpTalk = BuildCutSceneMap<CCutSceneTheLover>();

			List<string> tmpShown = WatchTalk(tmpTalk, 60f);

			// Sergej speaks on the left and Boris on the right; a gap with no panel follows the
			// second exchange, the last two Boris lines follow each other on the right, and the
			// list ends with "-" when the talk closes.
			Assert.Equal(new List<string> { "-",
				Line("L", "Cutscene2.SergejTalk1"), Line("R", "Cutscene2.BorisTalk1"), Line("L", "Cutscene2.SergejTalk2"), Line("R", "Cutscene2.BorisTalk2"), "-",
				Line("L", "Cutscene2.SergejTalk3"), Line("R", "Cutscene2.BorisTalk3"), Line("L", "Cutscene2.SergejTalk4"), Line("R", "Cutscene2.BorisTalk4"),
				Line("L", "Cutscene2.SergejTalk5"), Line("R", "Cutscene2.BorisTalk5"), Line("R", "Cutscene2.BorisTalk6"), "-" }, tmpShown);
			// An entry ending in a colon would mean a panel shown with empty text.
			Assert.DoesNotContain(tmpShown, pLine => pLine.EndsWith(":"));
			this.AssertNoException();
		}

		[Fact]
		public void TheTutorialTalkStartsAfterItsIntroAndShowsTheSpeakersAvatar()
		{
			this.Boot();
			CCutSceneTutorial tmpTalk = BuildCutSceneMap<CCutSceneTutorial>();

			// Both panels stay hidden for 44.9 seconds, and the first Sergej line appears within
			// the next 0.2, so the talk starts close to 45 seconds in.
			Assert.Equal(new List<string> { "-" }, WatchTalk(tmpTalk, 44.9f));
			Assert.Equal(new List<string> { "-", Line("L", "Cutscene1.SergejTalk1") }, WatchTalk(tmpTalk, 0.2f));
			Assert.Equal("Sergej", tmpTalk.transform.Find("TalkPanelLeft/Avatar").GetComponent<Image>().sprite.name);
			List<string> tmpShown = WatchTalk(tmpTalk, 50f);

			// Entry 0 is the Sergej line still on screen when this watch starts, so entry 1 is the
			// first change.
			Assert.Equal(Line("R", "Cutscene1.BorisTalk1"), tmpShown[1]);
			Assert.Equal(new List<string> { Line("L", "Cutscene1.SergejTalk8"), "-" }, tmpShown.GetRange(tmpShown.Count - 2, 2));
			this.AssertNoException();
		}

		[Fact]
		public void TheCutSceneTimelineEndLoadsTheGameOfTheDay()
		{
			CZombieKiller tmpGame = this.Boot();
			// Loading the game scene builds a systems scene through this registration; the second
			// load builds a new controller, which the NotSame check relies on.
			EngineHost.RegisterScene(CConfigGame.Instance.mainGameSceneName, () => BuildSystemsScene());
			// Level and map level 10 make it day 11, a day on which the assertion below shows a
			// cut scene is due.
			tmpGame.GetPlayerData().level = 10;
			tmpGame.GetPlayerData().SetMapLevel(10);
			UnityEngine.SceneManagement.SceneManager.LoadScene(CConfigGame.Instance.mainGameSceneName);
			EngineHost.Step();
			CGameController tmpController = CGameController.Instance;
			Assert.True(tmpGame.cutScenesManager.CanPlayCutScene());
			tmpGame.cutScenesManager.PlayIntroAndCutScene();
			// The talk map is built after PlayIntroAndCutScene, and 60 seconds cover the whole
			// talk, as in the lover test.
			CCutSceneTheLover tmpTalk = BuildCutSceneMap<CCutSceneTheLover>();
			WatchTalk(tmpTalk, 60f);

			// After the timeline ends, five seconds of frames let the game scene load again with a
			// new controller, and the cut scene is no longer due.
			tmpTalk.GetComponent<CCutSceneTimeline>().EndCutScene();
			EngineHost.Run(60 * 5);

			Assert.Equal(CConfigGame.Instance.mainGameSceneName, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
			Assert.NotSame(tmpController, CGameController.Instance);
			Assert.False(tmpGame.cutScenesManager.CanPlayCutScene());
			this.AssertNoException();
		}
		#endregion

		#region Tutorial
		private static bool HintShown(CGameController pController, string pName)
		{
			// Hints are found by child name under the tutorial object, and shown means active in
			// themselves.
			return pController.gameControlTutorial.transform.Find(pName).gameObject.activeSelf;
		}

		/// <summary>The player turns by pDegrees, a degree a frame.</summary>
		private static void TurnPlayer(CGameController pController, int pDegrees)
		{
			for (int i = 0; i < pDegrees; i++)
			{
				// One degree about y for each frame spreads the turn over frames; 60 of them hide
				// the aim hint in the tutorial test.
				pController.playerController.transform.Rotate(0f, 1f, 0f);
				EngineHost.Step();
			}
		}

		[Fact]
		public void TheControlHintsShowInTheFirstTutorialAndEachHidesOnItsFirstUse()
		{
			CZombieKiller tmpGame = this.Boot(false);
			// The mode is set before BuildSystemsScene, so the scene's components see the tutorial
			// mode when they start.
			tmpGame.gameModeType = EGameModeType.TutorialGameMode;
			CGameController tmpController = BuildSystemsScene();
			CInputController tmpInput = tmpController.GetComponent<CInputController>();
			tmpController.gameControlTutorial.Init();
			Assert.True(HintShown(tmpController, "tutorialShot"));
			Assert.True(HintShown(tmpController, "tutorialReload"));
			Assert.True(HintShown(tmpController, "tutorialAim"));

			// Starting to fire hides the shot hint at once, without a frame; the aim hint stays
			// until the player turns, and the reload hint stays after that too.
			tmpInput.button_SetStateFiringStart();
			Assert.False(HintShown(tmpController, "tutorialShot"));
			Assert.True(HintShown(tmpController, "tutorialAim"));
			TurnPlayer(tmpController, 60);

			Assert.False(HintShown(tmpController, "tutorialAim"));
			Assert.True(HintShown(tmpController, "tutorialReload"));
			this.AssertNoException();
		}

		[Fact]
		public void NoControlHintsShowOnceTheTutorialWasPlayed()
		{
			CZombieKiller tmpGame = this.Boot(false);
			tmpGame.gameModeType = EGameModeType.TutorialGameMode;
			// With playedInitialTutorial set, Init shows none of the three hints even in tutorial
			// mode.
			tmpGame.playedInitialTutorial = true;
			CGameController tmpController = BuildSystemsScene();

			tmpController.gameControlTutorial.Init();

			Assert.False(HintShown(tmpController, "tutorialShot"));
			Assert.False(HintShown(tmpController, "tutorialReload"));
			Assert.False(HintShown(tmpController, "tutorialAim"));
		}

		/// <summary>The special rounds of the game scene as far as the tutorial round uses them: the round with its skip screen and camera animation, the player's camera animator and fade.</summary>
		private static CTutorialRoundController BuildTutorialRound(CGameController pController)
		{
			GameObject tmpObject = new GameObject("SpecialRounds");
			tmpObject.SetActive(false);
			tmpObject.transform.SetParent(pController.transform, false);
			CSpecialRoundsManager tmpRounds = tmpObject.AddComponent<CSpecialRoundsManager>();
			tmpRounds.tutorialRound = Child<CTutorialRoundController>(tmpObject, "TutorialRound");
			// The tutorial and bonus rounds share one BlackScreen button, and each gets an empty
			// RuntimeAnimatorController of its own.
			Button tmpBlackScreen = UiChild<Button>(tmpObject, "BlackScreen");
			tmpBlackScreen.gameObject.AddComponent<Image>();
			CHost.SetField(tmpRounds.tutorialRound, "blackScreen", tmpBlackScreen);
			CHost.SetField(tmpRounds.tutorialRound, "animatorController", new RuntimeAnimatorController());
			tmpRounds.bonusRound = Child<CBonusRoundController>(tmpObject, "BonusRound");
			CHost.SetField(tmpRounds.bonusRound, "blackScreen", tmpBlackScreen);
			CHost.SetField(tmpRounds.bonusRound, "animatorController", new RuntimeAnimatorController());
			pController.specialRoundsManager = tmpRounds;
			// The camera starts under the player's head; the cut-scene test checks that it leaves
			// that parent while the cut scene runs and returns to it afterwards.
			pController.fpsCamera.transform.SetParent(pController.playerController.head, false);
			tmpObject.SetActive(true);
			return tmpRounds.tutorialRound;
		}

		[Fact]
		public void TheTutorialCutSceneRunsOnTheCameraAndItsEndGivesThePlayerBackTheCamera()
		{
			CZombieKiller tmpGame = this.Boot(false);
			tmpGame.gameModeType = EGameModeType.TutorialGameMode;
			CGameController tmpController = BuildSystemsScene();
			CTutorialRoundController tmpRound = BuildTutorialRound(tmpController);
			Camera tmpCamera = tmpController.fpsCamera;

			tmpRound.PlayWelcomeAnimation(true);
			// After 60 frames of the welcome animation the cut scene runs, the HUD's black screen
			// is up, the camera has no parent and its Animator is on.
			EngineHost.Run(60);
			Assert.True(tmpRound.IsTutorialCutsceneRunning());
			Assert.True(tmpController.hud.transform.Find("BlackScreenCutscene").gameObject.activeSelf);
			Assert.Null(tmpCamera.transform.parent);
			Assert.True(tmpCamera.GetComponent<Animator>().enabled);

			// The animation event that ends the camera cut scene is called directly; the flag and
			// the black screen change at once, while putting the camera back under the head takes
			// the frames after.
			tmpCamera.GetComponent<CTutorialRoundCameraController>().animation_SwitchBackToPlayerCamera();
			Assert.False(tmpRound.IsTutorialCutsceneRunning());
			Assert.False(tmpController.hud.transform.Find("BlackScreenCutscene").gameObject.activeSelf);
			Assert.Null(tmpCamera.transform.parent);
			EngineHost.Run(100);

			Assert.Same(tmpController.playerController.head, tmpCamera.transform.parent);
			Assert.False(tmpCamera.GetComponent<Animator>().enabled);
			Assert.False(tmpController.specialRoundVideoVisible);
			this.AssertNoException();
		}

		/// <summary>The game scene as the tutorial uses it: the systems scene with the tutorial round and the map loader, the
		/// game's prefabs registered.</summary>
		private static void BuildTutorialScene()
		{
			// The game's prefabs come from the booted singleton and are registered first, so the
			// scene built next can load them.
			RegisterGamePrefabs(CSingleton<CZombieKiller>.Instance);
			CGameController tmpController = BuildSystemsScene();
			BuildTutorialRound(tmpController);
			tmpController.gameObject.AddComponent<CGameLoaderMap>();
		}

		[Fact]
		public void ANewPlayerStartsInTheTutorialAndOnceItIsWonTheNextStartOpensTheMainMenu()
		{
			// A new player starts from Prepare and LoadFirstScene instead of Boot; the game scene
			// and the tutorial map are registered first, and ScenesLoaded collects scene names
			// from here on.
			CHost.Prepare(this.dataPath);
			EngineHost.RegisterScene(CConfigGame.Instance.mainGameSceneName, BuildTutorialScene);
			RegisterMap(CConfigGame.Instance.tutorialSceneName);
			List<string> tmpScenes = ScenesLoaded();
			CZombieKiller tmpGame = CHost.LoadFirstScene();
			EngineHost.Run(5);
			CGameController tmpController = CSingleton<CGameController>.Instance;

			Assert.Equal(EGameModeType.TutorialGameMode, tmpGame.gameModeType);
			// The scenes load in this order: the loading scene, the game scene, then the tutorial
			// map.
			Assert.Equal(new[] { CConfigGame.Instance.loadingSceneName, CConfigGame.Instance.mainGameSceneName, CConfigGame.Instance.tutorialSceneName }, tmpScenes);
			Assert.True(tmpController.specialRoundsManager.tutorialRound.IsTutorialCutsceneRunning());
			Assert.True(HintShown(tmpController, "tutorialShot"));
			Assert.Equal(EWeaponId.TutorialGun, tmpController.playerController.weaponController.GetLastNonSpecialWeaponId());
			CConfigEnemyWave tmpConfig = tmpController.enemyWaveController.GetEnemyConfigForActualLevel();
			Assert.IsType<CConfigEnemyWaveTutorial>(tmpConfig);
			// Ending the camera cut scene gives the player control back before the enemies are
			// killed.
			tmpController.fpsCamera.GetComponent<CTutorialRoundCameraController>().animation_SwitchBackToPlayerCamera();

			// KillEveryEnemy returns how many enemies died, which must equal the tutorial wave's
			// unit count.
			Assert.Equal(tmpConfig.GetUnitsCount(), KillEveryEnemy(tmpGame, tmpController));
			Assert.True(tmpGame.playedInitialTutorial);
			// Continue on the evaluation screen leads to the main menu within five frames.
			tmpController.hud.evaluationController.GetComponent<CUIEvalution>().button_Continue();
			EngineHost.Run(5);
			Assert.Equal(CConfigGame.Instance.mainMenuSceneName, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
			this.AssertNoException();
			EngineHost.Quit();

			// A second start after the quit must open the main menu, because the won tutorial is
			// remembered across the restart.
			this.Boot(false);
			Assert.Equal(CConfigGame.Instance.mainMenuSceneName, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		}
		#endregion

		#region Automated UI test
		private static Button ScriptedButton(string pName, List<string> pClicks)
		{
			Button tmpButton = new GameObject(pName).AddComponent<Button>();
			// Each click adds the button's name, so the list records the order of the clicks.
			tmpButton.onClick.AddListener(() => pClicks.Add(pName));
			return tmpButton;
		}

		private static EventTrigger ScriptedTrigger(string pName, List<string> pClicks)
		{
			EventTrigger tmpTrigger = new GameObject(pName).AddComponent<EventTrigger>();
			// Each trigger gets a PointerDown and a PointerClick entry that log name:type, so the
			// list shows both events reaching it and in what order.
			foreach (EventTriggerType tmpType in new[] { EventTriggerType.PointerDown, EventTriggerType.PointerClick })
			{
				EventTrigger.Entry tmpEntry = new EventTrigger.Entry { eventID = tmpType };
				tmpEntry.callback.AddListener(pData => pClicks.Add(pName + ":" + tmpType));
				tmpTrigger.triggers.Add(tmpEntry);
			}
			return tmpTrigger;
		}

		/// <summary>The UI test as its scene holds it: the scenario of buttons to click, each after its wait.</summary>
		private static CUITest BuildUITest(params (Component Button, float Wait)[] pScenarios)
		{
			GameObject tmpObject = new GameObject("UITest");
			tmpObject.SetActive(false);
			CUITest tmpTest = tmpObject.AddComponent<CUITest>();
			// Scenario is a private nested type of CUITest, so it is made and filled by
			// reflection; GetField without flags finds only public fields, so button and
			// waitBefore are public.
			Type tmpType = typeof(CUITest).GetNestedType("Scenario", System.Reflection.BindingFlags.NonPublic);
			Array tmpScenarios = Array.CreateInstance(tmpType, pScenarios.Length);
			for (int i = 0; i < pScenarios.Length; i++)
			{
				object tmpScenario = Activator.CreateInstance(tmpType);
				tmpType.GetField("button").SetValue(tmpScenario, pScenarios[i].Button.gameObject);
				tmpType.GetField("waitBefore").SetValue(tmpScenario, pScenarios[i].Wait);
				tmpScenarios.SetValue(tmpScenario, i);
			}
			CHost.SetField(tmpTest, "scenarios", tmpScenarios);
			// Activated only after the scenarios array is set.
			tmpObject.SetActive(true);
			return tmpTest;
		}

		[Fact]
		public void TheUITestClicksItsScriptedButtonsInOrderEachAfterItsWait()
		{
			this.Boot();
			List<string> tmpClicks = new List<string>();
			// The waits are 1, 0.5 and 0 seconds, each counted after the previous click: Play,
			// then Shop, then Map right after Shop.
			BuildUITest((ScriptedButton("Play", tmpClicks), 1f), (ScriptedButton("Shop", tmpClicks), 0.5f), (ScriptedTrigger("Map", tmpClicks), 0f));

			// 55 frames fall short of Play's one second, 65 pass it, and 100 in all cover Shop's
			// half second and Map's zero wait.
			EngineHost.Run(55);
			Assert.Empty(tmpClicks);
			EngineHost.Run(10);
			Assert.Equal(new List<string> { "Play" }, tmpClicks);
			EngineHost.Run(35);

			Assert.Equal(new List<string> { "Play", "Shop", "Map:PointerDown", "Map:PointerClick" }, tmpClicks);
			this.AssertNoException();
		}

		[Fact]
		public void TheUITestReportsAButtonThatCannotBeClickedAndGoesOn()
		{
			this.Boot();
			List<string> tmpClicks = new List<string>();
			Button tmpLocked = ScriptedButton("Locked", tmpClicks);
			// A button that cannot be clicked is reported in an error that names it, and Play is
			// still clicked within the same five frames.
			tmpLocked.interactable = false;
			BuildUITest((tmpLocked, 0f), (ScriptedButton("Play", tmpClicks), 0f));

			EngineHost.Run(5);

			Assert.Equal(new List<string> { "Play" }, tmpClicks);
			Assert.Contains(this.errors, pError => pError.Contains("Locked"));
		}
		#endregion

		#region Debug panel
		/// <summary>The debug panel the HUD makes when the config asks for it: its buttons and the texts of the chosen enemy, enemy config, weapon and level.</summary>
		private static CDebugButtons BuildDebugPanel()
		{
			GameObject tmpObject = new GameObject("DebugButtons");
			tmpObject.SetActive(false);
			CDebugButtons tmpPanel = tmpObject.AddComponent<CDebugButtons>();
			// AllButtons starts hidden, and button_Show turns it on.
			GameObject tmpButtons = Child<RectTransform>(tmpObject, "AllButtons").gameObject;
			tmpButtons.SetActive(false);
			CHost.SetField(tmpPanel, "allButtons", tmpButtons);
			foreach (string tmpName in new[] { "spawnEnemy", "enemyConfig", "weapon", "level" })
			{
				// Each text field has the same name as its child.
				CHost.SetField(tmpPanel, tmpName, Child<Text>(tmpButtons, tmpName));
			}
			tmpObject.SetActive(true);
			return tmpPanel;
		}

		private static string PanelText(CDebugButtons pPanel, string pName)
		{
			return Field<Text>(pPanel, pName).text;
		}

		[Fact]
		public void TheDebugLevelButtonsChooseTheDayThatIsPlayed()
		{
			CZombieKiller tmpGame = this.Boot();
			CDebugButtons tmpPanel = BuildDebugPanel();
			// A fresh boot shows level -1 before any level button is pressed.
			Assert.Equal("-1", PanelText(tmpPanel, "level"));

			tmpPanel.button_Show();
			Assert.True(tmpPanel.transform.Find("AllButtons").gameObject.activeSelf);
			// From -1: plus 10 gives 9, then two single steps give 11, which is map level 11 and
			// day 12; Release then puts the level back to 0.
			tmpPanel.button_NextLevel10();
			tmpPanel.button_NextLevel();
			tmpPanel.button_NextLevel();

			Assert.Equal("11", PanelText(tmpPanel, "level"));
			Assert.Equal(11, tmpGame.GetPlayerData().GetMapLevel());
			Assert.Equal(12, tmpGame.GetPlayerData().GetDay());
			tmpPanel.button_Release();
			Assert.Equal(0, tmpGame.GetPlayerData().GetLevel());
		}

		[Fact]
		public void TheDebugSpeedButtonsSpeedUpAndSlowDownTheGame()
		{
			this.Boot();
			CDebugButtons tmpPanel = BuildDebugPanel();

			// From 1, the speed-up reaches 2, and two speed-downs land at 0.9, compared to four
			// decimals because of float rounding.
			tmpPanel.button_SpeedUp();
			Assert.Equal(2f, Time.timeScale);
			tmpPanel.button_SpeedDown();
			tmpPanel.button_SpeedDown();

			Assert.Equal(0.9f, Time.timeScale, 4);
		}

		[Fact]
		public void TheDebugImmortalityButtonKeepsThePlayersHealth()
		{
			CZombieKiller tmpGame = this.Boot();
			tmpGame.gameModeType = EGameModeType.SinglePlayerGameMode;
			CGameController tmpController = BuildSystemsScene();
			CDebugButtons tmpPanel = BuildDebugPanel();

			// With immortality on, a hit of 30 leaves health at 100; after Release the same hit
			// takes it to 70.
			tmpPanel.button_Immortality();
			tmpController.playerController.healthController.RecieveHit(30, null, false);
			Assert.Equal(100, (int)tmpController.playerController.healthController.health);
			tmpPanel.button_Release();
			tmpController.playerController.healthController.RecieveHit(30, null, false);

			Assert.Equal(70, (int)tmpController.playerController.healthController.health);
			this.AssertNoException();
		}

		[Fact]
		public void TheDebugTutorialButtonHidesTheControlHints()
		{
			CZombieKiller tmpGame = this.Boot(false);
			tmpGame.gameModeType = EGameModeType.TutorialGameMode;
			CGameController tmpController = BuildSystemsScene();
			CDebugButtons tmpPanel = BuildDebugPanel();

			// The button is pressed before Init, and Init then shows neither hint, although
			// playedInitialTutorial is not set here.
			tmpPanel.button_ShowTutorial();
			tmpController.gameControlTutorial.Init();

			Assert.False(HintShown(tmpController, "tutorialShot"));
			Assert.False(HintShown(tmpController, "tutorialAim"));
		}

		[Fact]
		public void TheDebugDontEndGameButtonKeepsAMiniGameRunningPastItsTime()
		{
			CZombieKiller tmpGame = this.Boot();
			CGameController tmpController = BuildSystemsScene();
			// No pools are prepared here, yet the boss hit still starts the swipe game of day 30.
			CMiniGameManager tmpManager = BuildMiniGames(tmpGame, tmpController, 30);
			CMiniGameSwipeController tmpMiniGame = RunningMiniGame<CMiniGameSwipeController>(tmpManager);
			CDebugButtons tmpPanel = BuildDebugPanel();

			tmpPanel.button_DontEndGame();
			tmpManager.TryPlayMiniGame(AttackingBoss());
			// Eight seconds of frames run well past the time that made the swipe game lose in the
			// losing test, yet no Lost icon shows and time stays stopped.
			EngineHost.Run(60 * 8);

			Assert.True(tmpMiniGame.gameObject.activeSelf);
			Assert.False(Icon(tmpMiniGame, "Lost").gameObject.activeSelf);
			Assert.Equal(0f, Time.timeScale);
			this.AssertNoException();
		}

		[Fact]
		public void TheDebugBuyAllowButtonLetsThePlayerBuyWithoutCoins()
		{
			CZombieKiller tmpGame = this.Boot();
			GameObject tmpObject = new GameObject("Coins");
			// The coins controller is built inactive with its texts, menu and buttons, then
			// activated.
			tmpObject.SetActive(false);
			CCoinsController tmpCoins = tmpObject.AddComponent<CCoinsController>();
			CHost.SetField(tmpCoins, "textCoinsGunSelect", Child<Text>(tmpObject, "GunSelectCoins"));
			CHost.SetField(tmpCoins, "textCoinsShop", Child<Text>(tmpObject, "ShopCoins"));
			CHost.SetField(tmpCoins, "menuBase", Child<CMenuBaseZK>(tmpObject, "GunSelectMenu"));
			CHost.SetField(tmpCoins, "GunSelectCoinsButton", Child<Button>(tmpObject, "GunSelectCoinsButton"));
			CHost.SetField(tmpCoins, "ShopCoinsButton", Child<Button>(tmpObject, "ShopCoinsButton"));
			tmpObject.SetActive(true);
			CDebugButtons tmpPanel = BuildDebugPanel();
			int tmpBank = (int)tmpGame.GetCoins();
			// tmpBank + 1000 is more than the bank holds, so the spend fails before BuyAllow.
			Assert.False(tmpCoins.SpendCoins(tmpBank + 1000));

			tmpPanel.button_BuyAllow();

			// After BuyAllow the same amount counts as held and the spend succeeds, yet the bank
			// stays unchanged.
			Assert.True(tmpCoins.IsHaveCoins(tmpBank + 1000));
			Assert.True(tmpCoins.SpendCoins(tmpBank + 1000));
			Assert.Equal(tmpBank, (int)tmpGame.GetCoins());
			this.AssertNoException();
		}
		#endregion
	}
}
