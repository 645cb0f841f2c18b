using UnityEngine;

namespace ZombieKiller
{
    public class CAudioHandle : SolvoTix.Audio.CAudioHandleBase
    {
        public CAudioHandle(GameObject pObject) : base(pObject, null)
        {
        }

        public bool Debug { get { return (GetManager() as CSoundManager).Debug; } }

        public AudioSource PlaySound(EMenuSound pMenuSoundType, bool pLoop = false, bool pIs2D = false, float? pOverridePitch = null)
        {
            if (Debug)
                SolvoTix.CDebug.Log("Play " + pMenuSoundType);

            return PlaySound((int)ESoundCategoryType.MenuSound, (int)pMenuSoundType, pLoop, pIs2D, pOverridePitch);
        }

        public AudioSource PlaySound(EGameReloadingSounds pGameReloadingSounds, bool pLoop = false, bool pIs2D = false, float? pOverridePitch = null)
        {
            if (Debug)
                SolvoTix.CDebug.Log("Play " + pGameReloadingSounds);

            return PlaySound((int)ESoundCategoryType.GameReloading, (int)pGameReloadingSounds, pLoop, pIs2D, pOverridePitch);
        }

        public AudioSource PlaySound(EGameShootingSounds pGameShootingSounds, bool pLoop = false, bool pIs2D = false, float? pOverridePitch = null)
        {
            if (Debug)
                SolvoTix.CDebug.Log("Play " + pGameShootingSounds);

            return PlaySound((int)ESoundCategoryType.GameShooting, (int)pGameShootingSounds, pLoop, pIs2D, pOverridePitch);
        }

        public AudioSource PlaySound(EGameMeleeAttackSounds pGameMeleeAttackingSounds, bool pLoop = false, bool pIs2D = false, float? pOverridePitch = null)
        {
            if (Debug)
                SolvoTix.CDebug.Log("Play " + pGameMeleeAttackingSounds);

            return PlaySound((int)ESoundCategoryType.GameMeleeAttacking, (int)pGameMeleeAttackingSounds, pLoop, pIs2D, pOverridePitch);
        }

        public AudioSource PlaySound(EGameEmptyWeaponClickSounds pEmptyGameShooting, bool pLoop = false, bool pIs2D = false, float? pOverridePitch = null)
        {
            if (Debug)
                SolvoTix.CDebug.Log("Play " + pEmptyGameShooting);

            return PlaySound((int)ESoundCategoryType.GameEmptyWeaponSound, (int)pEmptyGameShooting, pLoop, pIs2D, pOverridePitch);
        }

        public AudioSource PlaySound(EGameCasingsShellsSounds pGameCasingsShellsSounds, bool pLoop = false, bool pIs2D = false)
        {
            if (Debug)
                SolvoTix.CDebug.Log("Play " + pGameCasingsShellsSounds);

            return PlaySound((int)ESoundCategoryType.GameCasingsShellsSound, (int)pGameCasingsShellsSounds, pLoop, pIs2D);
        }

        public AudioSource PlaySound(EGameAmbientSoundLoops pAmbientSoundGameLoops, bool pLoop = false, bool pIs2D = false)
        {
            if (Debug)
                SolvoTix.CDebug.Log("Play " + pAmbientSoundGameLoops);

            return PlaySound((int)ESoundCategoryType.GameAmbientSoundLoops, (int)pAmbientSoundGameLoops, pLoop, pIs2D);
        }

        public AudioSource PlaySound(EGameEvaluationSounds pGameEvaluationSounds, bool pLoop = false, bool pIs2D = false)
        {
            if (Debug)
                SolvoTix.CDebug.Log("Play " + pGameEvaluationSounds);

            return PlaySound((int)ESoundCategoryType.GameEvaluationSounds, (int)pGameEvaluationSounds, pLoop, pIs2D);
        }

        public AudioSource PlaySound(EGamePlayerSounds pGamePlayerSounds, bool pLoop = false, bool pIs2D = false, float? pOverridePitch = null)
        {
            if (Debug)
                SolvoTix.CDebug.Log("Play " + pGamePlayerSounds);

            return PlaySound((int)ESoundCategoryType.GamePlayerSounds, (int)pGamePlayerSounds, pLoop, pIs2D, pOverridePitch);
        }

        public AudioSource PlaySound(EGameEnemyAttackSounds pGameEnemyAttackSounds, bool pLoop = false, bool pIs2D = false)
        {
            if (Debug)
                SolvoTix.CDebug.Log("Play " + pGameEnemyAttackSounds);

            return PlaySound((int)ESoundCategoryType.GameEnemyAttackSounds, (int)pGameEnemyAttackSounds, pLoop, pIs2D);
        }

        public AudioSource PlaySound(EGameEnemyIdleSounds pGameEnemyIdleSounds, bool pLoop = false, bool pIs2D = false)
        {
            if (Debug)
                SolvoTix.CDebug.Log("Play " + pGameEnemyIdleSounds);

            return PlaySound((int)ESoundCategoryType.GameEnemyIdleSounds, (int)pGameEnemyIdleSounds, pLoop, pIs2D);
        }

        public AudioSource PlaySound(EGameEnemyDeathSounds pGameEnemyDeathSounds, bool pLoop = false, bool pIs2D = false)
        {
            if (Debug)
                SolvoTix.CDebug.Log("Play " + pGameEnemyDeathSounds);

            return PlaySound((int)ESoundCategoryType.GameEnemyDeathSounds, (int)pGameEnemyDeathSounds, pLoop, pIs2D);
        }

        public AudioSource PlaySound(EGameEnemyAdditionalSounds pGameEnemyAdditionalSounds, bool pLoop = false, bool pIs2D = false)
        {
            if (Debug)
                SolvoTix.CDebug.Log("Play " + pGameEnemyAdditionalSounds);

            return PlaySound((int)ESoundCategoryType.GameEnemyAdditionalSounds, (int)pGameEnemyAdditionalSounds, pLoop, pIs2D);
        }

        public AudioSource PlaySound(EGameEnvironmentSounds pGameEnvironmentSounds, bool pLoop = false, bool pIs2D = false)
        {
            if (Debug)
                SolvoTix.CDebug.Log("Play " + pGameEnvironmentSounds);

            return PlaySound((int)ESoundCategoryType.GameEnvironmentSounds, (int)pGameEnvironmentSounds, pLoop, pIs2D);
        }

        protected override SolvoTix.Audio.CSoundManagerBase GetManager()
        {
            return SolvoTix.CSingleton<CZombieKiller>.Instance.soundManager;
        }
    }
}
