/*
 * Holds the game's debug switches in one asset singleton, loaded from the ConfigDebug path and
 * shared through CConfigDebug.Instance. Every field is a plain public value that other code reads.
 * CConfigGame.GetGiftTime reads likeABoss. CDebugButtons flips or steps many of the fields while
 * the game runs, and its button_Release puts them back to their declared defaults, except debug,
 * which it sets to false.
 */
using System;
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    /// <summary>
    /// Debug Config akceptuje hlavní boolovské a all in prvky.
    /// 
    /// Tento config se před release musí znúlovat.
    /// </summary>
    [CAssetPath("ConfigDebug")]
    public class CConfigDebug : CScriptableSingleton<CConfigDebug>
    {
        [Header("Main hacks for game")]
        public bool debug = true;
        /// <summary>
        /// This value is separate from Time.timeScale. The speed buttons in CDebugButtons change
        /// Time.timeScale directly and leave this field alone.
        /// </summary>
        public float timeScale = 1.0f;
        public bool debugButtons = false;
        
        [Header("Game Balancing")]
        public int level = -1;
        public int glory = -1;

        [Space(6)]
        public bool dontEndGame = false;

        [Space(6)]
        public bool immortality = false;
        public bool buyAllow = false;

        public bool dontShowPromo = false;
        public bool dontShowTutorial = false;

        [Tooltip("Is music disabled.")]
        public bool musicDisabled = false;

        [Tooltip("Nezobrazuj reklamy... v pripade development buildu sa hodnota premietne / default false.")]
        public bool noShowAds = false;

        [Tooltip("Cut scéna před bonus round.")]
        public bool dontShowCutScenes = false;

        [Tooltip("Povoli analytics v editore")]
        public bool allowAnalyticsInEditor = false;

        public bool likeABoss = false;

        /// <summary>
        /// NonSerialized keeps this field out of the saved asset. It therefore starts empty on each
        /// load, and button_Release does not reset it.
        /// </summary>
        [NonSerialized]
        public string onlyEditorLoadMapName = string.Empty;

        [Header("Weapons")]
        public EWeaponId defaultWeapon = EWeaponId.None;
        public bool infinityAmmo = false;
        public bool kill1shotWithPlayerWeapon = false;

        [Header("Enemies")]
        public bool dontGenerateEnemies = false;
        public bool idleEnemy = false;
        public bool dontKillEnemy = false;
        /// <summary>
        /// CDebugButtons steps this field with ++ and -- without any clamp. Values past the named
        /// members are allowed and show as plain numbers in the label.
        /// </summary>
        public EEnemyType enemyToSpawn = EEnemyType.None; 

        [Header("Maps / Levels")]
        [Tooltip("Kdyz neni nic zadene tak bere default.")]
        public EMap mapName = EMap.None;
        [Tooltip("Nastavi naceteni testovaciho configu enemaku [CConfigEnemyWaveTest].")]
        public ETestConfigEnemyWave testEnemyConfig = ETestConfigEnemyWave.None;

        [Header("Multiplayer")]
        public bool noMatchmaking = false;
        public bool platformIndependentMatchmaking = false;

        [Header("Standalone")]
        public bool noSteam = false;
    }
}
