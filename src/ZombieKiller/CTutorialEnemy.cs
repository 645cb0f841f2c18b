/*
 * Plays one tutorial enemy's sounds at its own position through the game's sound manager, using an
 * audio handle created in Start. The four public methods have no callers here and must run after
 * Start.
 */
using SolvoTix;
using Beebyte.Obfuscator;
using UnityEngine;
using ZombieKiller;

namespace ZombieKiller
{
    public class CTutorialEnemy : MonoBehaviour
    {
        public CAudioHandle audioHandle;

        void Start()
        {
            audioHandle = new CAudioHandle(this.gameObject);
        }

        /// <summary>
        /// The clip comes from the death-sound set (DeathRunner) through PlayEnemyDeathSound3D.
        /// </summary>
        public void PlayAttackSound()
        {
            CZombieKiller.Instance.soundManager.PlayEnemyDeathSound3D(EGameEnemyDeathSounds.DeathRunner, audioHandle);
        }

        public void PlayIdleSound()
        {
            CZombieKiller.Instance.soundManager.PlayEnemyIdleSound3D(EGameEnemyIdleSounds.IdlePrisoner, audioHandle);
        }

        public void PlayDeathSound()
        {
            CZombieKiller.Instance.soundManager.PlayEnemyDeathSound3D(EGameEnemyDeathSounds.DeathZombieSoldier, audioHandle);
        }

        public void PlayDeathSound2()
        {
            CZombieKiller.Instance.soundManager.PlayEnemyDeathSound3D(EGameEnemyDeathSounds.DeathSheriff, audioHandle);
        }
    }
}
