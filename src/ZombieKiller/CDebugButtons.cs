/*
 * Backs a debug panel whose public button_ methods act on the shared CConfigDebug.Instance. Some
 * flip a bool switch. Others step an enum or the level and echo the new value into a Text label.
 * The speed buttons change Time.timeScale, and two buttons act on the running game through
 * CGameController and CButtonDebug. Because each change is written straight to the singleton, any
 * code reading CConfigDebug.Instance sees it at once. button_Release sets every serialized debug
 * field back to its release value.
 */
using UnityEngine;
using SolvoTix;
using UnityEngine.UI;

namespace ZombieKiller
{
    public class CDebugButtons : CExtendedMonoBehaviour 
    {
        [SerializeField]
        private GameObject allButtons;
        [SerializeField]
        private Text spawnEnemy;
        [SerializeField]
        private Text enemyConfig;
        [SerializeField]
        private Text weapon;
        [SerializeField]
        private Text level;

        /// <summary>
        /// Only the level and spawnEnemy labels are filled here. The enemyConfig and weapon labels
        /// keep their scene text until their buttons are first pressed.
        /// </summary>
        void Awake()
        {
            level.text = "" + CConfigDebug.Instance.level;
            spawnEnemy.text = "" + CConfigDebug.Instance.enemyToSpawn;
        }

        /// <summary>
        /// Toggles the whole panel. The show button must sit outside allButtons, or the panel could
        /// not be reopened.
        /// </summary>
        public void button_Show()
        {
            allButtons.SetActive(!allButtons.activeSelf);
        }

        public void button_KillAll()
        {
            // Walks the list from the end, so that if a kill removes an enemy from enemies, the
            // indices still to be visited stay valid.
            for (int i = CGameController.Instance.enemyManager.enemies.Count - 1; i >= 0; i--)
            {
                CEnemyBase enemy = CGameController.Instance.enemyManager.enemies[i];
                // Deals exactly the enemy's maximum health to the head in one call.
                enemy.damageHandler.RecieveDamage(EBodyPart.Head, enemy.damageHandler.MaxHealth(), true);
            }
        }

        public void button_SpeedUp()
        {
            // Each press adds 1, so the scale goes 1, 2, 3 and so on.
            Time.timeScale++;
        }

        /// <summary>
        /// Steps by 1 while the scale is above 1, then by 0.1. For example, 1.5 becomes 0.5 and
        /// then 0.4. The Max call clamps at 0, so 0 minus 0.1 stays at 0, and float drift below
        /// zero is removed.
        /// </summary>
        public void button_SpeedDown()
        {
            if (Time.timeScale > 1.0f)
            {
                Time.timeScale--;
            }
            else
            {
                Time.timeScale -= 0.1f;
            }
            Time.timeScale = Mathf.Max(0, Time.timeScale);
        }

        /// <summary>
        /// Each toggle inverts one field on the shared config. Its effect depends on whichever code
        /// reads that field.
        /// </summary>
        public void button_Idle()
        {
            CConfigDebug.Instance.idleEnemy = !CConfigDebug.Instance.idleEnemy;
        }

        public void button_Immortality()
        {
            CConfigDebug.Instance.immortality = !CConfigDebug.Instance.immortality;
        }

        public void button_DontKill()
        {
            CConfigDebug.Instance.dontKillEnemy = !CConfigDebug.Instance.dontKillEnemy;
        }

        public void button_BuyAllow()
        {
            CConfigDebug.Instance.buyAllow = !CConfigDebug.Instance.buyAllow;
        }

        public void button_ShowPromo()
        {
            CConfigDebug.Instance.dontShowPromo = !CConfigDebug.Instance.dontShowPromo;
        }

        public void button_ShowTutorial()
        {
            CConfigDebug.Instance.dontShowTutorial = !CConfigDebug.Instance.dontShowTutorial;
        }

        public void button_DontEndGame()
        {
            CConfigDebug.Instance.dontEndGame = !CConfigDebug.Instance.dontEndGame;
        }

        public void button_Kill1Shot()
        {
            CConfigDebug.Instance.kill1shotWithPlayerWeapon = !CConfigDebug.Instance.kill1shotWithPlayerWeapon;
        }

        public void button_InfinityAmmo()
        {
            CConfigDebug.Instance.infinityAmmo = !CConfigDebug.Instance.infinityAmmo;
        }

        /// <summary>
        /// Passes the enemy type currently selected by the previous and next buttons to
        /// CButtonDebug.DebugSpawnEnemy.
        /// </summary>
        public void button_Spawn()
        {
            CButtonDebug.DebugSpawnEnemy(CConfigDebug.Instance.enemyToSpawn);
        }

        /// <summary>
        /// Enum decrement has no clamp or wrap. Going below the first member yields an unnamed
        /// value, which the label shows as a number.
        /// </summary>
        public void button_PreviousEnemy()
        {
            CConfigDebug.Instance.enemyToSpawn--;
            spawnEnemy.text = "" + CConfigDebug.Instance.enemyToSpawn;
        }

        public void button_NextEnemy()
        {
            CConfigDebug.Instance.enemyToSpawn++;
            spawnEnemy.text = "" + CConfigDebug.Instance.enemyToSpawn;
        }

        public void button_PreviousEnemyConfig()
        {
            CConfigDebug.Instance.testEnemyConfig--;
            enemyConfig.text = "" + CConfigDebug.Instance.testEnemyConfig;
        }

        public void button_NextEnemyConfig()
        {
            CConfigDebug.Instance.testEnemyConfig++;
            enemyConfig.text = "" + CConfigDebug.Instance.testEnemyConfig;
        }

        public void button_PreviousWeapon()
        {
            CConfigDebug.Instance.defaultWeapon--;
            weapon.text = "" + CConfigDebug.Instance.defaultWeapon;
        }

        public void button_NextWeapon()
        {
            CConfigDebug.Instance.defaultWeapon++;
            weapon.text = "" + CConfigDebug.Instance.defaultWeapon;
        }

        /// <summary>
        /// Shared by the four level buttons. It adds the step with no bounds and refreshes the
        /// label, so -1 + (-10) gives -11.
        /// </summary>
        private void SetLevel(int pLevelIncrement)
        {
            CConfigDebug.Instance.level += pLevelIncrement;
            level.text = "" + CConfigDebug.Instance.level;
        }

        public void button_PreviousLevel()
        {
            SetLevel(-1);
        }

        public void button_PreviousLevel10()
        {
            SetLevel(-10);
        }

        public void button_NextLevel10()
        {
            SetLevel(10);
        }

        public void button_NextLevel()
        {
            SetLevel(1);
        }

        /// <summary>
        /// Each field set here gets its declared default from CConfigDebug, except debug, which is
        /// declared true but set to false here. onlyEditorLoadMapName is left as it is, and none of
        /// the on-screen labels are refreshed.
        /// </summary>
        public void button_Release()
        {
            CConfigDebug.Instance.immortality = false;
            CConfigDebug.Instance.buyAllow = false;
            CConfigDebug.Instance.infinityAmmo = false;
            CConfigDebug.Instance.dontGenerateEnemies = false;
            CConfigDebug.Instance.dontShowPromo = false;
            CConfigDebug.Instance.dontShowTutorial = false;
            CConfigDebug.Instance.defaultWeapon = EWeaponId.None;

            CConfigDebug.Instance.debugButtons = false;
            CConfigDebug.Instance.dontShowCutScenes = false;
            CConfigDebug.Instance.noShowAds = false;

            CConfigDebug.Instance.allowAnalyticsInEditor = false;

            CConfigDebug.Instance.mapName = EMap.None;
            CConfigDebug.Instance.testEnemyConfig = ETestConfigEnemyWave.None;

            CConfigDebug.Instance.kill1shotWithPlayerWeapon = false;
            CConfigDebug.Instance.dontKillEnemy = false;
            CConfigDebug.Instance.dontEndGame = false;
            CConfigDebug.Instance.idleEnemy = false;

            CConfigDebug.Instance.debug = false;
            CConfigDebug.Instance.timeScale = 1.0f;

            CConfigDebug.Instance.level = -1;
            CConfigDebug.Instance.glory = -1;

            CConfigDebug.Instance.likeABoss = false;

            CConfigDebug.Instance.enemyToSpawn = EEnemyType.None;

            CConfigDebug.Instance.noMatchmaking = false;
            CConfigDebug.Instance.platformIndependentMatchmaking = false;

            CConfigDebug.Instance.noSteam = false;

            CConfigDebug.Instance.musicDisabled = false;
        }
    }
}
