/*
 * Defines audio clip asset types for the shared audio library. An abstract CAudioClip supplies the
 * sound manager from the CZombieKiller singleton plus an inspector-set curve id. Each concrete
 * class is an asset with its own menu entry and stores one inspector-chosen enum value. It reports
 * that value as an integer id through GetId, paired with a fixed ESoundCat value from GetCategory.
 * These enum-to-category pairs are the same ones CAudioHandle's PlaySound overloads use, so an
 * asset and a play call for the same enum value carry the same category and id.
 */
using UnityEngine;

namespace ZombieKiller
{
    /// <summary>
    /// Base for every clip asset below: it supplies the manager and the curve id and leaves GetId
    /// and GetCategory to the subclasses.
    /// </summary>
    public abstract class CAudioClip : SolvoTix.Audio.CAudioClipBase
    {
        /// <summary>
        /// Chosen in the inspector from the same enum CCustomAudioCurveId uses. Its integer value
        /// is what GetCustomCurveId reports.
        /// </summary>
        [SerializeField]
        private ECustomCurveId id;

        protected CAudioClip() : base() { }

        protected override SolvoTix.Audio.CSoundManagerBase GetManager()
        {
            return SolvoTix.CSingleton<CZombieKiller>.Instance.soundManager;
        }

        /// <summary>
        /// Example: if the inspector picks an ECustomCurveId whose value is 2, the base library
        /// receives 2.
        /// </summary>
        protected override int GetCustomCurveId()
        {
            return (int)id;
        }
    }

    /// <summary>
    /// The menuName path gives each concrete clip its own entry under the Assets create menu, so a
    /// clip of the right category can be made in the editor.
    /// </summary>
    [CreateAssetMenu(menuName = "Audio/Menu sound")]
    public class CMenuSoundClip : CAudioClip
    {
        [SerializeField]
        private EMenuSound soundType;

        /// <summary>
        /// The id only has meaning together with GetCategory, since values from different enums can
        /// share the same integer. Example: shooting id 1 and reloading id 1 differ only by
        /// category.
        /// </summary>
        public override int GetId()
        {
            return (int)soundType;
        }

        /// <summary>
        /// The category is fixed per class, so every asset of this type is a menu sound whatever
        /// soundType is picked.
        /// </summary>
        public override int GetCategory()
        {
            return (int)ESoundCat.MenuSounds;
        }
    }

    [CreateAssetMenu(menuName = "Audio/Game shooting sound")]
    public class CGameShootingClip : CAudioClip
    {
        [SerializeField]
        private EGameShootingSounds soundType;

        public override int GetId()
        {
            return (int)soundType;
        }

        public override int GetCategory()
        {
            return (int)ESoundCat.GameShootingSounds;
        }
    }

    [CreateAssetMenu(menuName = "Audio/Game reloading sound")]
    public class CGameReloadingClip : CAudioClip
    {
        [SerializeField]
        private EGameReloadingSounds soundType;

        public override int GetId()
        {
            return (int)soundType;
        }

        public override int GetCategory()
        {
            return (int)ESoundCat.GameReloadingSounds;
        }
    }

    [CreateAssetMenu(menuName = "Audio/Game casings shells sound")]
    public class CGameCasingsShellsClip : CAudioClip
    {
        [SerializeField]
        private EGameCasingsShellsSounds soundType;

        public override int GetId()
        {
            return (int)soundType;
        }

        public override int GetCategory()
        {
            return (int)ESoundCat.GameCasingsShellsSounds;
        }
    }

    [CreateAssetMenu(menuName = "Audio/Game empty weapon sound")]
    public class CGameEmptyWeaponClip : CAudioClip
    {
        [SerializeField]
        private EGameEmptyWeaponClickSounds soundType;

        public override int GetId()
        {
            return (int)soundType;
        }

        public override int GetCategory()
        {
            // Maps to ESoundCat.GameWeaponEmptySounds, matching the category CAudioHandle uses for
            // EGameEmptyWeaponClickSounds.
            return (int)ESoundCat.GameWeaponEmptySounds;
        }
    }

    [CreateAssetMenu(menuName = "Audio/Game melee attack sound")]
    public class CGameMeleeAttackClip : CAudioClip
    {
        [SerializeField]
        private EGameMeleeAttackSounds soundType;

        public override int GetId()
        {
            return (int)soundType;
        }

        public override int GetCategory()
        {
            return (int)ESoundCat.GameMeleeAttackSounds;
        }
    }

    [CreateAssetMenu(menuName = "Audio/Game ambient loop sounds")]
    public class CAmbientLoopSoundClips : CAudioClip
    {
        /// <summary>
        /// This serialized field's name differs from the soundType most siblings use. Unity stores
        /// values by field name, so renaming it would drop the values saved on existing assets.
        /// </summary>
        [SerializeField]
        private EGameAmbientSoundLoops gameAmbientSoundLoopType;

        public override int GetId()
        {
            return (int)gameAmbientSoundLoopType;
        }

        public override int GetCategory()
        {
            return (int)ESoundCat.GameAmbientLoopSounds;
        }
    }

    [CreateAssetMenu(menuName = "Audio/Game environment sounds")]
    public class CGameEnvironmentSoundClip : CAudioClip
    {
        [SerializeField]
        private EGameEnvironmentSounds gameEnvironmentSoundType;

        public override int GetId()
        {
            return (int)gameEnvironmentSoundType;
        }

        public override int GetCategory()
        {
            return (int)ESoundCat.GameEnvironmentSounds;
        }
    }

    [CreateAssetMenu(menuName = "Audio/Game evaluation sound")]
    public class CGameEvaluationClip : CAudioClip
    {
        /// <summary>
        /// The same rule holds here: soundsType is the stored name on existing evaluation assets.
        /// </summary>
        [SerializeField]
        private EGameEvaluationSounds soundsType;

        public override int GetId()
        {
            return (int)soundsType;
        }

        public override int GetCategory()
        {
            return (int)ESoundCat.GameEvaluationSounds;
        }
    }

    [CreateAssetMenu(menuName = "Audio/Game player sound")]
    public class CGamePlayerClip : CAudioClip
    {
        [SerializeField]
        private EGamePlayerSounds soundType;

        public override int GetId()
        {
            return (int)soundType;
        }

        public override int GetCategory()
        {
            return (int)ESoundCat.GamePlayerSounds;
        }
    }

    [CreateAssetMenu(menuName = "Audio/Game enemy attack sound")]
    public class CGameEnemyAttackClip : CAudioClip
    {
        /// <summary>
        /// Each of the four enemy clip classes stores its own enemy enum under a distinct field
        /// name and reports its own enemy category.
        /// </summary>
        [SerializeField]
        private EGameEnemyAttackSounds attackSoundType;

        public override int GetId()
        {
            return (int)attackSoundType;
        }

        public override int GetCategory()
        {
            return (int)ESoundCat.GameEnemyAttackSounds;
        }
    }

    [CreateAssetMenu(menuName = "Audio/Game enemy idle sound")]
    public class CGameEnemyIdleClip : CAudioClip
    {
        [SerializeField]
        private EGameEnemyIdleSounds idleEnemySoundType;

        public override int GetId()
        {
            return (int)idleEnemySoundType;
        }

        public override int GetCategory()
        {
            return (int)ESoundCat.GameEnemyIdleSounds;
        }
    }

    [CreateAssetMenu(menuName = "Audio/Game enemy death sound")]
    public class CGameEnemyDeathClip : CAudioClip
    {
        [SerializeField]
        private EGameEnemyDeathSounds deathEnemySoundType;

        public override int GetId()
        {
            return (int)deathEnemySoundType;
        }

        public override int GetCategory()
        {
            return (int)ESoundCat.GameEnemyDeathSounds;
        }
    }

    [CreateAssetMenu(menuName = "Audio/Game enemy additional sound")]
    public class CGameEnemyAdditionalClip : CAudioClip
    {
        [SerializeField]
        private EGameEnemyAdditionalSounds additionalEnemySoundType;

        public override int GetId()
        {
            return (int)additionalEnemySoundType;
        }

        /// <summary>
        /// Example: an additional-enemy asset whose enum value is 0 is looked up as
        /// (GameEnemyAdditionalSounds, 0), never as an attack or death sound.
        /// </summary>
        public override int GetCategory()
        {
            return (int)ESoundCat.GameEnemyAdditionalSounds;
        }
    }
}
