/*
 * Holds the level catalogue: an ordered list of single-player levels, per-map damage multipliers,
 * and per-map lists of multiplayer enemy wave configs. Derived classes fill the first two through
 * the protected Add* methods, and AddMultiplayerLevel fills the wave lists. The getters resolve
 * the current level from the player's map level index or, in multiplayer, from the cached map and
 * level id on the CZombieKiller singleton. PrepareMultiplayerLevel, also reached through Refresh,
 * picks one wave config and stores it as the active multiplayer level, which
 * GetMultiplayerLevelInfo returns. The classes at the end are data holders filled by their
 * constructors.
 */
using SolvoTix;

namespace ZombieKiller {

   public class CLevelControllerBase {

      /// <summary>
      /// Index in this list is the level number that GetLevelInfo receives, so the order of the
      /// Add* calls fixes which level is which.
      /// </summary>
      private System.Collections.Generic.List<CSingleLevelInfo> levels = new System.Collections.Generic.List<CSingleLevelInfo>();

      private System.Collections.Generic.Dictionary<EMap, CMapInfo> mapInfos = new System.Collections.Generic.Dictionary<EMap, CMapInfo>();

      /// <summary>
      /// Each map's list index is the wave id used by GetMultiplayerArenaWaveConfig and returned by
      /// GetRandomMultiplayerArenaWaveConfigID.
      /// </summary>
      private System.Collections.Generic.Dictionary<EMap, System.Collections.Generic.List<CConfigEnemyWave>> multiplayerArenaWaveConfigs = new System.Collections.Generic.Dictionary<EMap, System.Collections.Generic.List<CConfigEnemyWave>>();

      /// <summary>
      /// Set only by PrepareMultiplayerLevel; stays null until that runs.
      /// </summary>
      private CMultiplayerLevelInfo actualMultiplayerLevel;

      protected CSingleLevelInfo firstTutorialChurch;

      /// <summary>
      /// Multiplayer asks the arena object for the type; other modes read it from the current
      /// single-player level info, which is null when the map level is out of range.
      /// </summary>
      public ELevelType GetCurrentLevelType() { // Getter pro ELevelType v rámci běžícího levelu
	    ELevelType levelType;
	    if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode) { // multiplayer
		    levelType = CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetLevelType();
	    }
	    else { // single player
		    CSingleLevelInfo levelInfo = CSingleton<CZombieKiller>.Instance.levelController.GetCurrentLevelInfo();
		    levelType = levelInfo.levelType;
	    }
	    return levelType;
      }

      public CSingleLevelInfo GetCurrentLevelInfo() { // Getter pro config aktuálního levelu
	    return GetLevelInfo(CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapLevel());
      }

       /// <summary>
       /// The range check runs before the tutorial check, so even in tutorial mode pLevel must be
       /// below the level count. With 10 levels, pLevel 10 logs an error and returns null. A
       /// negative index is not caught here.
       /// </summary>
       public CSingleLevelInfo GetLevelInfo(int pLevel) {
           if (pLevel >= levels.Count) {
               CDebug.LogError("Level " + pLevel + " neni zadany.");
               return null;
           }

           if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.TutorialGameMode) {
               return firstTutorialChurch;
           }
           return levels[pLevel];
       }

       /// <summary>
       /// Returns null after logging when AddMapInfo was never called for the map.
       /// </summary>
       public CMapInfo GetMapInfo(EMap pMap) {
           CMapInfo mapInfo;
           if (mapInfos.TryGetValue(pMap, out mapInfo)) {
               return mapInfo;
           }
           UnityEngine.Debug.LogError("CLevelController -> GetMapInfo(EMap pMap) -> Maps info not found . No map with EMap id.");
           return null;
       }

       public CMapInfo GetMapInfoForCurrentMap() {
           EMap actualMap;
           if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode) {
               actualMap = CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer;
           }
           else {
               // A map level past the end of the list makes GetLevelInfo return null, and reading
               // mapName then throws.
               actualMap = GetLevelInfo(CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapLevel()).mapName;
           }

           var mapInfo = GetMapInfo(actualMap);
           if (mapInfo != null) {
               return mapInfo;
           }

           UnityEngine.Debug.Log("CLevelController -> GetMapInfoForCurrentMap(EMap pMap) -> Maps info not found . -> Returning default multipliers");
           // The fallback uses multipliers of 1, which leave damage unscaled when they are used as
           // factors. It takes the cached multiplayer map id in every game mode.
           return new CMapInfo(CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer,1,1,1,1);
       }

       public int GetLevelsCount() {
           return levels.Count;
       }

       /// <summary>
       /// Appends the wave to the map's list and creates the list on the map's first wave. A wave's
       /// position in that list becomes its id: the first wave added for a map is id 0, the next id
       /// 1.
       /// </summary>
       public void AddMultiplayerLevel(EMap pMultiplayerMapID, CConfigEnemyWave pWave) {
           if (multiplayerArenaWaveConfigs.ContainsKey(pMultiplayerMapID)) {
               System.Collections.Generic.List<CConfigEnemyWave> configs;
               multiplayerArenaWaveConfigs.TryGetValue(pMultiplayerMapID, out configs);
               if (configs == null) {
                   configs = new System.Collections.Generic.List<CConfigEnemyWave>() { pWave };
                   multiplayerArenaWaveConfigs.Add(pMultiplayerMapID, configs);
               }
               else {
                   multiplayerArenaWaveConfigs[pMultiplayerMapID].Add(pWave);
               }
           }
           else {

               System.Collections.Generic.List<CConfigEnemyWave> configs = new System.Collections.Generic.List<CConfigEnemyWave>() { pWave };
               multiplayerArenaWaveConfigs.Add(pMultiplayerMapID, configs); // pridavam Enum mapy as Key
           }
       }

       /// <summary>
       /// Only multiplayer does anything here. It rebuilds the active level from the cached map and
       /// level id, so those must be set first.
       /// </summary>
       public void Refresh() {
           if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode) {
               PrepareMultiplayerLevel(CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer, CSingleton<CZombieKiller>.Instance.cachedLevelIDOfMultiplayer);
           }
       }

       public void PrepareMultiplayerLevel(EMap pMap, int pWaveID) {
           // A -1 id, which GetRandomMultiplayerArenaWaveConfigID returns for an empty list, is
           // logged and replaced by 0.
           if (pWaveID == -1) {
               CDebug.LogError("Nedostal jsem spravne propsany config(-1) pro zadani");
               pWaveID = 0;
           }
           // For an unknown map this is null, and the level info then wraps a null config.
           CConfigEnemyWave config = GetMultiplayerArenaWaveConfig(pMap, pWaveID);
           CMultiplayerLevelInfo pConfig = new CMultiplayerLevelInfo(config);

           actualMultiplayerLevel = pConfig;
       }

       public CMultiplayerLevelInfo GetMultiplayerLevelInfo() {
           return actualMultiplayerLevel;
       }

       /// <summary>
       /// The indexer throws KeyNotFoundException for a map that has no waves registered. The int
       /// overload of Random.Range excludes its upper bound, so 3 waves give 0, 1 or 2.
       /// </summary>
       public int GetRandomMultiplayerArenaWaveConfigID(EMap pMap = EMap.None) {
           if (pMap == EMap.None) {
               pMap = CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer;
           }
           var list = multiplayerArenaWaveConfigs[pMap];
           if (list.Count == 0) {
               return -1;
           }
           return UnityEngine.Random.Range(0, list.Count);
       }

       /// <summary>
       /// A missing map is logged and gives null. An id outside the map's list throws
       /// ArgumentOutOfRangeException.
       /// </summary>
       public CConfigEnemyWave GetMultiplayerArenaWaveConfig(EMap pMap, int pWaveID) {
           
           System.Collections.Generic.List<CConfigEnemyWave> listOfConfigs;
           multiplayerArenaWaveConfigs.TryGetValue(pMap, out listOfConfigs);
           if (listOfConfigs == null) { //Doslo k chybe
               UnityEngine.Debug.LogError("Missing map key -> CLevelController -> GetRandomMultiplayerArenaWaveConfig : " + pMap);
               return null;
           }

           return multiplayerArenaWaveConfigs[pMap][pWaveID]; 
       }

       /// <summary>
       /// Dumps every map key and each of its wave configs to the error log, with a separator line
       /// after each non-null list.
       /// </summary>
       public void CheckMultiplayerConfigs() {
           foreach (var item in multiplayerArenaWaveConfigs) {
               UnityEngine.Debug.LogError(item.Key);

               if (item.Value != null) {
                   foreach (var item2 in item.Value) {
                       UnityEngine.Debug.LogError(item2);
                   }
                   UnityEngine.Debug.LogError("---------------------------------------------------");
               }

           }
    }

       protected void AddLevel(EMap pMap, ELevelType pLevelType, CConfigEnemyWave pConfig) {
           var level = new CSingleLevelInfo(pConfig, pMap, pLevelType);
           levels.Add(level);
       }

       protected void AddLevelBoss(EMap pMap, ELevelType pLevelType, CConfigEnemyWave pConfig, EEnemyType pEnemyType) {
           var level = new CSingleLevelInfo(pConfig, pMap, pLevelType, pBossType: pEnemyType);
           levels.Add(level);
       }

       /// <summary>
       /// Builds the level the same way as AddLevelSniper. Only the pLevelType passed in sets the
       /// two apart.
       /// </summary>
       protected void AddLevelBonus(EMap pMap, ELevelType pLevelType, CConfigEnemyWave pConfig, EWeaponId pWeaponId = EWeaponId.None, int pDamage = -1) {
           var level = new CSingleLevelInfo(pConfig, pMap, pLevelType, pWeaponId, pDamage);
           levels.Add(level);
       }

       protected void AddLevelSniper(EMap pMap, ELevelType pLevelType, CConfigEnemyWave pConfig, EWeaponId pWeaponId = EWeaponId.None, int pDamage = -1) {
           var level = new CSingleLevelInfo(pConfig, pMap, pLevelType, pWeaponId, pDamage);
           levels.Add(level);
       }

       /// <summary>
       /// Dictionary.Add throws ArgumentException when the same map is added twice.
       /// </summary>
       protected void AddMapInfo(EMap pMapName, int pGrenadeDamageMultiplier, int pSniperDamageMultiplier, int pMeleeShopDamageMultiplier, int pBarrelDamageMultiplier) {
           var info = new CMapInfo(pMapName, pGrenadeDamageMultiplier, pSniperDamageMultiplier, pMeleeShopDamageMultiplier, pBarrelDamageMultiplier);
           mapInfos.Add(pMapName, info);
       }
   }

   public class CMapInfo {
       public EMap mapName;

       public int grenadeDamageMultiplier, sniperDamageMultiplier, meleeShopDamageMultiplier, barrelDamageMultiplier;

       public CMapInfo(EMap pMapName, int pGrenadeDamageMultiplier, int pSniperDamageMultiplier, int pMeleeShopDamageMultiplier, int pBarrelDamageMultiplier) {
           mapName = pMapName;
           grenadeDamageMultiplier = pGrenadeDamageMultiplier;
           sniperDamageMultiplier = pSniperDamageMultiplier;
           meleeShopDamageMultiplier = pMeleeShopDamageMultiplier;
           barrelDamageMultiplier = pBarrelDamageMultiplier;
       }
   }

   public class CLevelInfoBase {
     public EMap mapName;
     public CConfigEnemyWave configLevel;
     public ELevelType levelType;
     public EWeaponId weaponId;
   }

    public class CSingleLevelInfo :CLevelInfoBase{

       public int weaponDamage;
       public EEnemyType bossType;

       /// <summary>
       /// Optional values default to None, and weaponDamage defaults to -1.
       /// </summary>
       public CSingleLevelInfo(CConfigEnemyWave pConfigLevel, EMap pMapName, ELevelType pLevelType = ELevelType.None, EWeaponId pWeaponId = EWeaponId.None, int pWeaponDamage = -1, EEnemyType pBossType = EEnemyType.None) {
         configLevel = pConfigLevel;
         mapName = pMapName;
         levelType = pLevelType;
         weaponId = pWeaponId;
         weaponDamage = pWeaponDamage;
         bossType = pBossType;
       }
    }

    public class CMultiplayerLevelInfo : CLevelInfoBase{

       /// <summary>
       /// This declaration hides CLevelInfoBase.configLevel. The constructor fills this field, so
       /// code that reads configLevel through a CLevelInfoBase reference gets the base field
       /// instead.
       /// </summary>
       public CConfigEnemyWave configLevel;

       public CMultiplayerLevelInfo(CConfigEnemyWave pConfigLevel) {
           configLevel = pConfigLevel;
       }
   }
}
