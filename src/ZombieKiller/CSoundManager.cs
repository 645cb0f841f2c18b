/*
 * Routes the game's sound requests to a shared audio base class. Each Play* method turns a typed
 * sound enum into a PlaySound call, either on the manager's own audioHandle (2D) or on a handle
 * the caller passes in (3D), and returns the AudioSource or null. Music goes through PlayMusicSM
 * and StopMusicSM, which cast an EMusicClip to int, the same conversion CAudioMusicClip assets
 * apply. Named volume groups take values from 0 to 1. The tween methods fade the Music group out,
 * swap the track, and fade it back in. Awake builds audioHandle, Start sets every group to 1, and
 * the game-state handlers lower or restore groups as a match starts, ends or is left.
 */
using SolvoTix;
using SolvoTix.Audio;
using System;
using System.Collections;
using UnityEngine;

namespace ZombieKiller
{
    public class CSoundManager : CSoundManagerBase
    {
        /// <summary>
        /// Passed to CAudioHandle in Awake; every 2D Play* method plays through the handle built
        /// from it.
        /// </summary>
        [SerializeField]
        private GameObject holder2Dsounds;

        /// <summary>
        /// Refilled by StopAllAudio on each call with a fresh scene search; nothing else here reads
        /// it.
        /// </summary>
        private AudioSource[] allAudioSources;

        /// <summary>
        /// When true, PlayMusicSM and StopMusicSM log each music change through CDebug.
        /// </summary>
        public bool Debug
        {
            get; set;
        }

        /// <summary>
        /// Used by every 2D Play* method and null until Awake has run.
        /// </summary>
        public CAudioHandle audioHandle
        {
            get; private set;
        }

        /// <summary>
        /// For objects loaded with the scene, Awake runs before any Start, so other components'
        /// Start methods can already play 2D sounds.
        /// </summary>
        private void Awake()
        {
            audioHandle = new CAudioHandle(holder2Dsounds);
            
        }

        private void Start()
        {
            
            SetDefaultVolume();
        }

        /// <summary>
        /// Reads come back from GetVolume("Master") and are converted with DecibelsToLinear. Writes
        /// are deferred one frame through ChangeMasterVolume, so reading straight after an
        /// assignment still returns the old level.
        /// </summary>
        public float MasterVolume
        {
            get {

                float value;
                GetVolume("Master", out value);
                value = DecibelsToLinear(value);
                return value;
            }
            set
            {
                // Several assignments in one frame each start their own coroutine; they apply in
                // order, so the last value assigned ends up set.
                StartCoroutine(ChangeMasterVolume(value));
            }
        }

        /// <summary>
        /// Sets the weapon-effects group to 0, then plays Win or Lose. That group stays at 0 until
        /// SetDefaultVolume or SoundHandleEnterGame sets it back to 1.
        /// </summary>
        public void SoundHandlePlayerWon(bool pPlayerWon)
        {
            SetGameWeaponEffectsVolume(0f);

            if (pPlayerWon)
            {
                //Game over / Final Evaluation

                PlayEvaluationSound2D(EGameEvaluationSounds.Win);
            }
            else
            {
                //Game over / Final Evaluation

                PlayEvaluationSound2D(EGameEvaluationSounds.Lose);
            }
        }

        /// <summary>
        /// Only a false argument has an effect: it plays the player Death sound, while true does
        /// nothing.
        /// </summary>
        public void SoundHandlePlayerSurvived(bool pPlayerSurvived)
        {
            if (pPlayerSurvived)
            {
            }
            else
            {
                //Game over / Final Evaluation

                PlayPlayerSound2D(EGamePlayerSounds.Death);
            }
        }

        /// <summary>
        /// Sets all eight named groups to 1; Master is left as it is.
        /// </summary>
        public void SetDefaultVolume()
        { 
            SetMenuVolume(1f);
            SetMusicVolume(1f);
            SetGameAmbientsVolume(1f);
            SetGameEnvironmentVolume(1f);
            SetGameWeaponEffectsVolume(1f);
            SetGameAnnouncerAndEvaluationVolume(1f);
            SetGamePlayerVolume(1f);
            SetGameEnemiesVolume(1f);
        }

        /// <summary>
        /// Sets Music and the five in-game effect groups to 1; Menu and GameAmbients keep whatever
        /// level they had.
        /// </summary>
        public void SoundHandleEnterGame() //starting game
        {
            SetMusicVolume(1f);
            SetGameEnvironmentVolume(1f);
            SetGameWeaponEffectsVolume(1f);
            SetGameAnnouncerAndEvaluationVolume(1f);
            SetGamePlayerVolume(1f);
            SetGameEnemiesVolume(1f);
        }

        /// <summary>
        /// Zeroes the five in-game effect groups and sets Music to 1. It then stops every
        /// AudioSource in the scene, the map ambience and the music. PauseAllSounds(false) is
        /// called last to leave the pause state.
        /// </summary>
        public void SoundHandleLeaveGame() //exiting game from pause
        {
            SetMusicVolume(1f);
            SetGameEnvironmentVolume(0f);
            SetGameWeaponEffectsVolume(0f);
            SetGameAnnouncerAndEvaluationVolume(0f);
            SetGamePlayerVolume(0f);
            SetGameEnemiesVolume(0f);

            StopAllAudio();
            StopMapMusic();
            StopMusic();
            PauseAllSounds(false);
        }

        /// <summary>
        /// This is the crossfade shared by the four *WithTween methods. Music drops from 1 to 0;
        /// the completion callback then stops the current track and starts the new one, and Music
        /// rises from 0 to 1. Here the fade-out takes 0.5 s and the fade-in 1 s. Each fade always
        /// starts from 1, whatever the current level, and nothing cancels an earlier tween on this
        /// GameObject.
        /// </summary>
        public void StartTutorialMusicWithTween()
        {
            LeanTween.value(this.gameObject, SetMusicVolume, 1f, 0f, 0.5f).setOnComplete(() => {
                StopMusicSM();
                PlayTutorialSounds();
                LeanTween.value(this.gameObject, SetMusicVolume, 0f, 1f, 1f);
            });
        }

        /// <summary>
        /// Mirror of the tutorial start: 1 s fade-out, back to the Game track, 0.5 s fade-in.
        /// </summary>
        public void StopTutorialMusicWithTween()
        {
            LeanTween.value(this.gameObject, SetMusicVolume, 1f, 0f, 1f).setOnComplete(() => {
                StopMusicSM();
                PlayGameSounds();
                LeanTween.value(this.gameObject, SetMusicVolume, 0f, 1f, 0.5f);
            });
        }

        /// <summary>
        /// Same timing as the tutorial start (0.5 s out, 1 s in), but switches to the Fight track.
        /// </summary>
        public void StartFightMusicWithTween()
        {
            LeanTween.value(this.gameObject, SetMusicVolume, 1f, 0f, 0.5f).setOnComplete(() => {
                StopMusicSM();
                PlayFightSounds();
                LeanTween.value(this.gameObject, SetMusicVolume, 0f, 1f, 1f);
            });
        }

        /// <summary>
        /// 1 s fade-out, then the Game track with a 0.5 s fade-in.
        /// </summary>
        public void StopFightMusicWithTween()
        {
            LeanTween.value(this.gameObject, SetMusicVolume, 1f, 0f, 1f).setOnComplete(() => {
                StopMusicSM();
                PlayGameSounds();
                LeanTween.value(this.gameObject, SetMusicVolume, 0f, 1f, 0.5f);
            });
        }

        private void StopAllAudio()
        {
            // The "as" cast yields null instead of throwing if the array is not of that type, and
            // the null check covers that case.
            allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];

            if (allAudioSources != null)
            {
                for (int i = 0; i < allAudioSources.Length; ++i)
                {
                    allAudioSources[i].Stop();
                }
            }
        }

        #region MAPS

        /// <summary>
        /// Does nothing when no CGameController exists; the map controller starts the ambience
        /// itself.
        /// </summary>
        public void PlayMapMusic()
        {
            
            if(!CGameController.IsNull)
                CGameController.Instance.mapController.PlayMapAmbientSounds();
        }

        /// <summary>
        /// Returns without acting when either CGameController or its mapController is missing.
        /// </summary>
        public void StopMapMusic()
        {
            if (!CGameController.IsNull)
            {
                if(CGameController.Instance.mapController != null)
                    CGameController.Instance.mapController.StopAmbientSounds();
            }
        }

        #endregion

        #region Pause

        /// <summary>
        /// true pauses and false resumes. Both go through the soundManager held by
        /// CZombieKiller.Instance rather than acting on this object directly.
        /// </summary>
        public void PauseAllSounds(bool pState)
        {
            if (pState)
            {
                CZombieKiller.Instance.soundManager.PauseAllSounds();
            }
            else
            {
                CZombieKiller.Instance.soundManager.ResumeAllSounds();
            }
        }

        #endregion

        #region Music State Machine

        /// <summary>
        /// Picks MenuXMas when CSeasonalGraphicsMenuController.DateIsFromRange() returns true,
        /// otherwise Menu.
        /// </summary>
        public void PlayMainMenuSounds()
        {
            if (CSeasonalGraphicsMenuController.DateIsFromRange())
            {
                PlayMusicSM(EMusicClip.MenuXMas);
            }
            else
            {
                PlayMusicSM(EMusicClip.Menu);
            }
        }

        public void PlayGameSounds()
        {
            PlayMusicSM(EMusicClip.Game);
        }

        public void PlayFightSounds()
        {
            PlayMusicSM(EMusicClip.Fight);
        }

        public void PlayTutorialSounds()
        {
            PlayMusicSM(EMusicClip.GameTutorial);
        }

        /// <summary>
        /// Uses the GameTutorial clip, the same one PlayTutorialSounds plays.
        /// </summary>
        public void PlayCutsceneSounds()
        {
            PlayMusicSM(EMusicClip.GameTutorial);
        }

        /// <summary>
        /// Fades Music from 1 to 0 over 3 s, then stops the track and leaves the group at 0.
        /// ResetMusicVolume, or another call that sets Music to 1, is needed before the next track
        /// can be heard.
        /// </summary>
        public void FadeOutCutSceneMusic()
        {
            LeanTween.value(gameObject, SetMusicVolume, 1f, 0f, 3f).setOnComplete(StopMusicSM);
        }

      

        public void ResetMusicVolume()
        {
            SetMusicVolume(1f);
        }

        #endregion

        #region Weapon Sounds

        /// <summary>
        /// Pitch is passed as 1 / pPitchCoefficient: a coefficient of 2 sends 0.5, and 0.5 sends 2.
        /// A coefficient of 0 gives float infinity rather than an exception.
        /// </summary>
        public AudioSource PlayMenuSound2D(EMenuSound pMenuSoundType, float pPitchCoefficient=1)
        {
            if (pMenuSoundType != EMenuSound.None)
            {
                return audioHandle.PlaySound(pMenuSoundType,false,true, 1 / pPitchCoefficient);
            }

            return null;
        }

        /// <summary>
        /// Inverts the coefficient like PlayMenuSound2D (1.25 becomes 0.8). The fire, melee and
        /// empty-click methods pass it through unchanged instead.
        /// </summary>
        public AudioSource PlayWeaponReloadSound2D(EGameReloadingSounds pReloadingSoundsType, float pPitchCoefficient=1)
        {
            if (pReloadingSoundsType != EGameReloadingSounds.None)
            {                                
                return audioHandle.PlaySound(pReloadingSoundsType,false,true,1/pPitchCoefficient);
            }

            return null;
        }

        /// <summary>
        /// Same inversion as the 2D reload method, but plays through the caller's handle.
        /// </summary>
        public AudioSource PlayWeaponReloadSound3D(EGameReloadingSounds pReloadingSoundsType, CAudioHandle pAudioHandler, float pPitchCoefficient=1)
        {
            if (pReloadingSoundsType != EGameReloadingSounds.None)
            {
                return pAudioHandler.PlaySound(pReloadingSoundsType,false,true,1/pPitchCoefficient);
            }

            return null;
        }

        /// <summary>
        /// Passes pPitchCoefficient unchanged, so 1.2 sends 1.2.
        /// </summary>
        public AudioSource PlayWeaponFireSound2D(EGameShootingSounds pShootingSoundsType, float pPitchCoefficient=1)
        {
            if (pShootingSoundsType != EGameShootingSounds.None)
            {
                
                return audioHandle.PlaySound(pShootingSoundsType,false,true,pPitchCoefficient);
            }

            return null;
        }

        /// <summary>
        /// The 3D variants play through the caller's CAudioHandle instead of audioHandle; this one
        /// forwards the coefficient unchanged.
        /// </summary>
        public AudioSource PlayWeaponFireSound3D(EGameShootingSounds pShootingSoundsType, CAudioHandle pAudioHandler, float pPitchCoefficient=1)
        {
            if (pShootingSoundsType != EGameShootingSounds.None) {
                return pAudioHandler.PlaySound(pShootingSoundsType,false,true,pPitchCoefficient);
            }

            return null;
        }

        public AudioSource PlayMeleeWeaponAttackSound2D(EGameMeleeAttackSounds pMeleeAttackSoundsType, float pPitchCoefficient=1)
        {
            if (pMeleeAttackSoundsType != EGameMeleeAttackSounds.None) {
                return audioHandle.PlaySound(pMeleeAttackSoundsType,false,true,pPitchCoefficient);
            }

            return null;
        }

        public AudioSource PlayMeleeWeaponAttackSound3D(EGameMeleeAttackSounds pMeleeAttackSoundsType, CAudioHandle pAudioHandler, float pPitchCoefficient=1)
        {
            if (pMeleeAttackSoundsType != EGameMeleeAttackSounds.None) {
                return pAudioHandler.PlaySound(pMeleeAttackSoundsType,false,true,pPitchCoefficient);
            }

            return null;
        }

        /// <summary>
        /// There is no pitch argument; PlaySound gets only the sound and the two flags.
        /// </summary>
        public AudioSource PlayWeaponCasingShellsSound2D(EGameCasingsShellsSounds pCasingsShellsSoundsType)
        {
            if (pCasingsShellsSoundsType != EGameCasingsShellsSounds.None) {
                return audioHandle.PlaySound(pCasingsShellsSoundsType,false,true);
            }

            return null;
        }

        public AudioSource PlayWeaponCasingShellsSound3D(EGameCasingsShellsSounds pCasingsShellsSoundsType, CAudioHandle pAudioHandler)
        {
            if (pCasingsShellsSoundsType != EGameCasingsShellsSounds.None) {
                return pAudioHandler.PlaySound(pCasingsShellsSoundsType,false,true);
            }

            return null;
        }
        
        public AudioSource PlayWeaponEmptyClickSound2D(EGameEmptyWeaponClickSounds pWeaponEmptyClickSoundsType, float pPitchCoefficient = 1)
        {
            if (pWeaponEmptyClickSoundsType != EGameEmptyWeaponClickSounds.None) {
                return audioHandle.PlaySound(pWeaponEmptyClickSoundsType,false,true,pPitchCoefficient);
            }

            return null;
        }

        public AudioSource PlayWeaponEmptyClickSound3D(EGameEmptyWeaponClickSounds pWeaponEmptyClickSoundsType, CAudioHandle pAudioHandler, float pPitchCoefficient = 1)
        {
            if (pWeaponEmptyClickSoundsType != EGameEmptyWeaponClickSounds.None) {
                return pAudioHandler.PlaySound(pWeaponEmptyClickSoundsType,false,true,pPitchCoefficient);
            }

            return null;
        }
        #endregion

        #region Player Sounds

        /// <summary>
        /// Returns null for None; SoundHandlePlayerSurvived uses it for the Death sound.
        /// </summary>
        public AudioSource PlayPlayerSound2D(EGamePlayerSounds pPlayerSoundType, float pPitchCoefficient=1)
        {
            
            if(pPlayerSoundType != EGamePlayerSounds.None)
            
                return audioHandle.PlaySound(pPlayerSoundType, false, true,pPitchCoefficient);
            
            return null;
        }

        public AudioSource PlayPlayerSound3D(EGamePlayerSounds pPlayerSoundType,CAudioHandle pAudioHandler, float pPitchCoefficient=1)
        {
            
            if(pPlayerSoundType != EGamePlayerSounds.None)
                return pAudioHandler.PlaySound(pPlayerSoundType, false, true,pPitchCoefficient);
            
            
            return null;
            
        }

        /// <summary>
        /// SoundHandlePlayerWon calls this with Win or Lose after setting weapon effects to 0.
        /// </summary>
        public AudioSource PlayEvaluationSound2D(EGameEvaluationSounds pEvaluationSoundsType)
        {
            if (pEvaluationSoundsType != EGameEvaluationSounds.None)
                return audioHandle.PlaySound(pEvaluationSoundsType, false, true);
            
            return null;
        }

        #endregion

        #region Ambient Sounds 

        /// <summary>
        /// pLoop is forwarded as PlaySound's second argument. The returned AudioSource is the only
        /// reference this method gives back to a looping sound.
        /// </summary>
        public AudioSource PlayAmbientSound2D(EGameAmbientSoundLoops pAmbientSoundsType, bool pLoop)
        {

            if(pAmbientSoundsType != EGameAmbientSoundLoops.None)
                return audioHandle.PlaySound(pAmbientSoundsType, pLoop, true);
            
            return null;
        }

        /// <summary>
        /// Passes false as PlaySound's third argument where the 2D version passes true; the enemy
        /// and environment 3D methods below do the same.
        /// </summary>
        public AudioSource PlayAmbientSound3D(EGameAmbientSoundLoops pAmbientSoundsType, bool pLoop,CAudioHandle pAudioHandler)
        {
            
            if(pAmbientSoundsType != EGameAmbientSoundLoops.None)
                return pAudioHandler.PlaySound(pAmbientSoundsType, pLoop, false);
            
            return null;
        }

        #endregion
        
        #region Enemies Sounds

        public AudioSource PlayEnemyAttackSound2D(EGameEnemyAttackSounds pEnemyAttackSoundType)
        {
            
            if(pEnemyAttackSoundType != EGameEnemyAttackSounds.None)
                return audioHandle.PlaySound(pEnemyAttackSoundType, false, true);
            
            return null;
        }

        public AudioSource PlayEnemyIdleSound2D(EGameEnemyIdleSounds pEnemyIdleSoundType)
        {
            
            if(pEnemyIdleSoundType != EGameEnemyIdleSounds.None)
                return audioHandle.PlaySound(pEnemyIdleSoundType, false, true);
            
            return null;
        }

        public AudioSource PlayEnemyDeathSound2D(EGameEnemyDeathSounds pEnemyDeathSoundType)
        {
            
            if(pEnemyDeathSoundType != EGameEnemyDeathSounds.None)
                return audioHandle.PlaySound(pEnemyDeathSoundType, false, true);
            
            return null;
        }
        
        /// <summary>
        /// Among the enemy sounds only this one accepts pLoop; its 3D counterpart fixes looping at
        /// false.
        /// </summary>
        public AudioSource PlayEnemyAdditionalSound2D(EGameEnemyAdditionalSounds pEnemyAdditionalSoundType, bool pLoop = false)
        {
            
            if(pEnemyAdditionalSoundType != EGameEnemyAdditionalSounds.None)
                return audioHandle.PlaySound(pEnemyAdditionalSoundType, pLoop, true);
            
            return null;
        }

        public AudioSource PlayEnemyAttackSound3D(EGameEnemyAttackSounds pEnemyAttackSoundType,CAudioHandle pAudioHandler)
        {
            
            if(pEnemyAttackSoundType != EGameEnemyAttackSounds.None)
                return pAudioHandler.PlaySound(pEnemyAttackSoundType, false, false);
            
            return null;
        }

        public AudioSource PlayEnemyIdleSound3D(EGameEnemyIdleSounds pEnemyIdleSoundType,CAudioHandle pAudioHandler)
        {
            
            if(pEnemyIdleSoundType != EGameEnemyIdleSounds.None)
                return pAudioHandler.PlaySound(pEnemyIdleSoundType, false, false);
            
            return null;
        }

        public AudioSource PlayEnemyDeathSound3D(EGameEnemyDeathSounds pEnemyDeathSoundType,CAudioHandle pAudioHandler)
        {
            
            if(pEnemyDeathSoundType != EGameEnemyDeathSounds.None)
                return pAudioHandler.PlaySound(pEnemyDeathSoundType, false, false);
            
            return null;
        }

        public AudioSource PlayEnemyAdditionalSound3D(EGameEnemyAdditionalSounds pEnemyAdditionalSoundType,CAudioHandle pAudioHandler)
        {
            
            if(pEnemyAdditionalSoundType != EGameEnemyAdditionalSounds.None)
                return pAudioHandler.PlaySound(pEnemyAdditionalSoundType, false, false);
            
            return null;
        }
        
        #endregion
        
        #region Environment Sounds

        public AudioSource PlayEnvironmentSound2D(EGameEnvironmentSounds pEnvironmentSoundType)
        {
            
            if(pEnvironmentSoundType != EGameEnvironmentSounds.None)
                return audioHandle.PlaySound(pEnvironmentSoundType, false, true);
            
            return null;
        }

        public AudioSource PlayEnvironmentSound3D(EGameEnvironmentSounds pEnvironmentSoundType, CAudioHandle pAudioHandler)
        {
            
            if(pEnvironmentSoundType != EGameEnvironmentSounds.None)
                return pAudioHandler.PlaySound(pEnvironmentSoundType, false, false);
            
            return null;
        }

        #endregion

        #region MusicMachine

        /// <summary>
        /// Returns before logging or playing when CConfigDebug.Instance.musicDisabled is set. The
        /// enum reaches PlayMusic as an int, the same conversion CAudioMusicClip.GetMusicId applies
        /// to its stored EMusicClip.
        /// </summary>
        public void PlayMusicSM(EMusicClip pMusic)
        {
            if(CConfigDebug.Instance.musicDisabled)
                return;
            
            if(Debug)
                CDebug.Log("CSoundManager -> Play music: "+ pMusic + ".");
            
            PlayMusic((int)pMusic);
        }

        /// <summary>
        /// Also skipped when music is disabled. In that mode the tween callbacks change no track,
        /// though their volume fades still run.
        /// </summary>
        public void StopMusicSM()
        {
            if(CConfigDebug.Instance.musicDisabled)
                return;
            
            if(Debug)
                CDebug.Log("CSoundManager -> Stop music.");
            
            StopMusic();
        }
        
        #endregion
        
        #region VOLUMEMIXER

        /// <summary>
        /// Each group setter forwards pValue to SetVolume under one fixed name. SetDefaultVolume
        /// and the game-state handlers use these same eight names.
        /// </summary>
        private void SetMenuVolume(float pValue)
        {
            SetVolume("Menu", pValue);
        }

        /// <summary>
        /// Also serves as the LeanTween update callback, receiving each interpolated value between
        /// the fade's endpoints.
        /// </summary>
        private void SetMusicVolume(float pValue)
        {
            SetVolume("Music", pValue);
        }

        private void SetGameAmbientsVolume(float pValue)
        {
            SetVolume("GameAmbients", pValue);
        }

        private void SetGameWeaponEffectsVolume(float pValue)
        {
            SetVolume("GameWeaponEffects", pValue);
        }

        private void SetGameAnnouncerAndEvaluationVolume(float pValue)
        {
            SetVolume("GameAnnouncerAndEvaluation", pValue);
        }

        private void SetGamePlayerVolume(float pValue)
        {
            SetVolume("GamePlayer", pValue);
        }

        private void SetGameEnemiesVolume(float pValue)
        {
            SetVolume("GameEnemies", pValue);
        }
        
        private void SetGameEnvironmentVolume(float pValue)
        {
            SetVolume("GameEnvironment", pValue);
        }

        /// <summary>
        /// Waits one frame (yield return null) before setting Master, so MasterVolume's setter does
        /// not take effect at once.
        /// </summary>
        IEnumerator ChangeMasterVolume(float pValue)
        {
            yield return null;
            SetVolume("Master", pValue);

        }
        #endregion
    }
}
