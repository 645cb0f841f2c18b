/*
 * Plays a material-specific hit sound from this object's position. Only Metal has a sound, played
 * 0.08 s after PlayHitSound through a CAudioHandle created in Awake.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public class CHitMaterialSound : MonoBehaviour {

        private CAudioHandle audioHandle;

        [SerializeField]
        private TargetMaterial targetMaterial = TargetMaterial.None;

        private enum TargetMaterial
        {
            None,
            Metal
        }

        void Awake()
        {
            // None is the default, so a component left unset logs an error and plays nothing.
            if (targetMaterial == TargetMaterial.None)
                Debug.LogError("You did not assigned target material ... HitMaterialSound script -> Awake initialization check");

            audioHandle = new CAudioHandle(gameObject);
        }

        public void PlayHitSound()
        {
            if (targetMaterial == TargetMaterial.Metal)
            {
                this.Timer(() =>
                    CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAdditionalSound3D(EGameEnemyAdditionalSounds.MutantShieldHit, audioHandle),

                    0.08f, true);
            }
        }
    }
}
