/*
 * Wraps a GameObject as a sound handle for the shared audio library and adds one PlaySound
 * overload per game sound enum. Each overload casts its enum value to an int id and pairs it with
 * a fixed ESoundCat category. It forwards both to the base class's integer PlaySound and returns
 * the AudioSource that call gives back. When the CSoundManager's Debug flag is on, every overload
 * first logs the enum name. GetManager supplies the manager from the CZombieKiller singleton, and
 * both the base class and the Debug property rely on it.
 */
using UnityEngine;

namespace ZombieKiller
{
    public class CAudioHandle : SolvoTix.Audio.CAudioHandleBase
    {
        /// <summary>
        /// The handle is bound to pObject, and the base constructor's second argument is always
        /// null from here.
        /// </summary>
        public CAudioHandle(GameObject pObject) : base(pObject, null)
        {
        }

        /// <summary>
        /// The flag is read on each call rather than cached, so toggling Debug on the manager takes
        /// effect at once. The 'as' cast yields null if the manager is not a CSoundManager, and
        /// reading Debug then throws a NullReferenceException.
        /// </summary>
        public bool Debug { get { return (GetManager() as CSoundManager).Debug; } }

        /// <summary>
        /// Example: a menu sound whose enum value is 3 plays as category (int)ESoundCat.MenuSounds
        /// with id 3. A non-null pitch override is forwarded unchanged to the base call.
        /// </summary>
        public AudioSource PlaySound(EMenuSound pMenuSoundType, bool pLoop = false, bool pIs2D = false, float? pOverridePitch = null)
        {
            if (Debug)
                SolvoTix.CDebug.Log("Play " + pMenuSoundType);

            return PlaySound((int)ESoundCat.MenuSounds, (int)pMenuSoundType, pLoop, pIs2D, pOverridePitch);
        }

        public AudioSource PlaySound(EGameReloadingSounds pGameReloadingSounds, bool pLoop = false, bool pIs2D = false, float? pOverridePitch = null)
        {
            if (Debug)
                SolvoTix.CDebug.Log("Play " + pGameReloadingSounds);

            return PlaySound((int)ESoundCat.GameReloadingSounds, (int)pGameReloadingSounds, pLoop, pIs2D, pOverridePitch);
        }

        public AudioSource PlaySound(EGameShootingSounds pGameShootingSounds, bool pLoop = false, bool pIs2D = false, float? pOverridePitch = null)
        {
            if (Debug)
                SolvoTix.CDebug.Log("Play " + pGameShootingSounds);

            return PlaySound((int)ESoundCat.GameShootingSounds, (int)pGameShootingSounds, pLoop, pIs2D, pOverridePitch);
        }

        public AudioSource PlaySound(EGameMeleeAttackSounds pGameMeleeAttackingSounds, bool pLoop = false, bool pIs2D = false, float? pOverridePitch = null)
        {
            if (Debug)
                SolvoTix.CDebug.Log("Play " + pGameMeleeAttackingSounds);

            return PlaySound((int)ESoundCat.GameMeleeAttackSounds, (int)pGameMeleeAttackingSounds, pLoop, pIs2D, pOverridePitch);
        }

        /// <summary>
        /// The enum and category names differ here: EGameEmptyWeaponClickSounds values go to
        /// ESoundCat.GameWeaponEmptySounds, the same pairing CGameEmptyWeaponClip reports.
        /// </summary>
        public AudioSource PlaySound(EGameEmptyWeaponClickSounds pEmptyGameShooting, bool pLoop = false, bool pIs2D = false, float? pOverridePitch = null)
        {
            if (Debug)
                SolvoTix.CDebug.Log("Play " + pEmptyGameShooting);

            return PlaySound((int)ESoundCat.GameWeaponEmptySounds, (int)pEmptyGameShooting, pLoop, pIs2D, pOverridePitch);
        }

        /// <summary>
        /// This overload and the others without pOverridePitch call the four-argument base
        /// PlaySound, so pitch is left to whatever the base does by default.
        /// </summary>
        public AudioSource PlaySound(EGameCasingsShellsSounds pGameCasingsShellsSounds, bool pLoop = false, bool pIs2D = false)
        {
            if (Debug)
                SolvoTix.CDebug.Log("Play " + pGameCasingsShellsSounds);

            return PlaySound((int)ESoundCat.GameCasingsShellsSounds, (int)pGameCasingsShellsSounds, pLoop, pIs2D);
        }

        public AudioSource PlaySound(EGameAmbientSoundLoops pAmbientSoundGameLoops, bool pLoop = false, bool pIs2D = false)
        {
            if (Debug)
                SolvoTix.CDebug.Log("Play " + pAmbientSoundGameLoops);

            return PlaySound((int)ESoundCat.GameAmbientLoopSounds, (int)pAmbientSoundGameLoops, pLoop, pIs2D);
        }

        public AudioSource PlaySound(EGameEvaluationSounds pGameEvaluationSounds, bool pLoop = false, bool pIs2D = false)
        {
            if (Debug)
                SolvoTix.CDebug.Log("Play " + pGameEvaluationSounds);

            return PlaySound((int)ESoundCat.GameEvaluationSounds, (int)pGameEvaluationSounds, pLoop, pIs2D);
        }

        public AudioSource PlaySound(EGamePlayerSounds pGamePlayerSounds, bool pLoop = false, bool pIs2D = false, float? pOverridePitch = null)
        {
            if (Debug)
                SolvoTix.CDebug.Log("Play " + pGamePlayerSounds);

            return PlaySound((int)ESoundCat.GamePlayerSounds, (int)pGamePlayerSounds, pLoop, pIs2D, pOverridePitch);
        }

        public AudioSource PlaySound(EGameEnemyAttackSounds pGameEnemyAttackSounds, bool pLoop = false, bool pIs2D = false)
        {
            if (Debug)
                SolvoTix.CDebug.Log("Play " + pGameEnemyAttackSounds);

            return PlaySound((int)ESoundCat.GameEnemyAttackSounds, (int)pGameEnemyAttackSounds, pLoop, pIs2D);
        }

        public AudioSource PlaySound(EGameEnemyIdleSounds pGameEnemyIdleSounds, bool pLoop = false, bool pIs2D = false)
        {
            if (Debug)
                SolvoTix.CDebug.Log("Play " + pGameEnemyIdleSounds);

            return PlaySound((int)ESoundCat.GameEnemyIdleSounds, (int)pGameEnemyIdleSounds, pLoop, pIs2D);
        }

        public AudioSource PlaySound(EGameEnemyDeathSounds pGameEnemyDeathSounds, bool pLoop = false, bool pIs2D = false)
        {
            if (Debug)
                SolvoTix.CDebug.Log("Play " + pGameEnemyDeathSounds);

            return PlaySound((int)ESoundCat.GameEnemyDeathSounds, (int)pGameEnemyDeathSounds, pLoop, pIs2D);
        }

        public AudioSource PlaySound(EGameEnemyAdditionalSounds pGameEnemyAdditionalSounds, bool pLoop = false, bool pIs2D = false)
        {
            if (Debug)
                SolvoTix.CDebug.Log("Play " + pGameEnemyAdditionalSounds);

            return PlaySound((int)ESoundCat.GameEnemyAdditionalSounds, (int)pGameEnemyAdditionalSounds, pLoop, pIs2D);
        }

        public AudioSource PlaySound(EGameEnvironmentSounds pGameEnvironmentSounds, bool pLoop = false, bool pIs2D = false)
        {
            if (Debug)
                SolvoTix.CDebug.Log("Play " + pGameEnvironmentSounds);

            return PlaySound((int)ESoundCat.GameEnvironmentSounds, (int)pGameEnvironmentSounds, pLoop, pIs2D);
        }

        /// <summary>
        /// The lookup goes through the singleton at call time. CZombieKiller.Instance and its
        /// soundManager must therefore exist whenever the handle plays or checks Debug.
        /// </summary>
        protected override SolvoTix.Audio.CSoundManagerBase GetManager()
        {
            return SolvoTix.CSingleton<CZombieKiller>.Instance.soundManager;
        }
    }
}
