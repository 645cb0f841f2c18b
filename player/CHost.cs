using System;
using System.Reflection;
using SolvoTix;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace ZombieKiller.Player
{
	/// <summary>
	/// The engine's part of the start: the prefabs that the game loads from Resources, the loading scene (scene 0) with
	/// the game's loader and the frame loop. Scenes and prefabs are engine assets: they hold only
	/// the components and serialized references that the game's code asks for.
	/// </summary>
	public static class CHost
	{
		#region Boot
		/// <summary>A fresh engine on pPersistentDataPath, the loading scene and the prefab builders registered.</summary>
		public static void Prepare(string pPersistentDataPath)
		{
			EngineHost.Reset(pPersistentDataPath);
			EngineHost.RegisterScene(CScriptableSingleton<CConfigGame>.Instance.loadingSceneName, BuildLoading);
			EngineHost.RegisterPrefab("Singletons/CZombieKiller", BuildZombieKiller);
			EngineHost.RegisterPrefab("Singletons/CGoogleAnalytics", BuildGoogleAnalytics);
		}

		/// <summary>A fresh engine on pPersistentDataPath, then its first scene.</summary>
		public static CZombieKiller Boot(string pPersistentDataPath)
		{
			Prepare(pPersistentDataPath);
			return LoadFirstScene();
		}

		/// <summary>Loads scene 0, the loading scene, whose loader creates the game singleton (its Init runs the whole
		/// start-up) and goes on to the tutorial or the main menu.</summary>
		public static CZombieKiller LoadFirstScene()
		{
			SceneManager.LoadScene(0);
			EngineHost.Step();
			EngineHost.Step();
			return CSingleton<CZombieKiller>.Instance;
		}
		#endregion

		#region Scenes
		private static void BuildLoading()
		{
			new GameObject("GameLoader").AddComponent<CGameLoader>();
		}
		#endregion

		#region Prefabs
		private static GameObject BuildZombieKiller()
		{
			GameObject tmpObject = new GameObject("CZombieKiller");
			tmpObject.AddComponent<CMapNames>();
			tmpObject.AddComponent<CCutScenesManager>();
			CSoundManager tmpSound = tmpObject.AddComponent<CSoundManager>();
			SetField(tmpSound, "holder2Dsounds", Child(tmpObject, "2DSounds").gameObject);
			tmpObject.AddComponent<AdMobRewarded>();
			tmpObject.AddComponent<CAdController>();
			tmpObject.AddComponent<CGooglePlayInAppBilling>();
			tmpObject.AddComponent<CFirebaseMessaging>();
			tmpObject.AddComponent<CFirebaseAnalytics>();
			tmpObject.AddComponent<CGooglePlayServices>();
			tmpObject.AddComponent<CPhotonController>();
			tmpObject.AddComponent<CMultiplayerStatistics>();

			CZombieKiller tmpGame = tmpObject.AddComponent<CZombieKiller>();
			tmpGame.configPlayerWeapon = Resources.LoadAll<CConfigPlayerWeaponBase>("Configs/Weapons");
			tmpGame.configShopItems = Resources.LoadAll<CConfigShopItemBase>("Configs/ShopItems");
			SetField(tmpGame, "configEnemies", Resources.LoadAll<CConfigEnemy>("Configs/Enemies"));
			SetField(tmpGame, "configMultiplayerArenas", Resources.LoadAll<CConfigMultiplayerArena>("Configs/MultiplayerArenas"));
			SetField(tmpGame, "configCutScenes", Resources.LoadAll<CConfigCutScene>("Configs/CutScenes"));
			SetField(tmpGame, "configDayRewards", Resources.Load<CDayRewards>(CDayRewards.AssetPath));
			tmpGame.poolManager = Child(tmpObject, "Pools").gameObject.AddComponent<CPoolManager>();
			foreach (FieldInfo tmpPool in typeof(CPoolManager).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
			{
				if (tmpPool.GetValue(tmpGame.poolManager) is CPoolControllerBase tmpController)
				{
					SetField(tmpController, "poolHolder", Child(tmpGame.poolManager.gameObject, tmpPool.Name));
				}
			}
			tmpGame.enemyBodyPartsHolder = Child(tmpObject, "EnemyBodyParts");
			return tmpObject;
		}

		private static GameObject BuildGoogleAnalytics()
		{
			GameObject tmpObject = new GameObject("CGoogleAnalytics");
			tmpObject.AddComponent<GoogleAnalyticsV4>();
			tmpObject.AddComponent<CGoogleAnalyticsZK>();
			return tmpObject;
		}

		private static Transform Child(GameObject pParent, string pName)
		{
			GameObject tmpChild = new GameObject(pName);
			tmpChild.transform.SetParent(pParent.transform, false);
			return tmpChild.transform;
		}

		/// <summary>Sets a serialized field, as the engine does when it loads an asset.</summary>
		public static void SetField(object pTarget, string pName, object pValue)
		{
			for (Type tmpType = pTarget.GetType(); tmpType != null; tmpType = tmpType.BaseType)
			{
				FieldInfo tmpField = tmpType.GetField(pName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (tmpField != null)
				{
					tmpField.SetValue(pTarget, pValue);
					return;
				}
			}
			throw new MissingFieldException(pTarget.GetType().Name, pName);
		}
		#endregion
	}
}
