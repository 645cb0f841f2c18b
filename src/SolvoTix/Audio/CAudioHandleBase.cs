/*
 * Gives one GameObject a reusable set of AudioSource components, grouped by category id and then
 * sound id. PlaySound reuses the first idle source for that pair, or adds a new component to the
 * object, and then passes playback to the manager from GetManager. When a cleanup period is given,
 * the handle registers with that manager, and CleanUp disables every idle source at most once per
 * period. Dispose or the finalizer unregisters the handle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SolvoTix.Audio
{
    public abstract class CAudioHandleBase : IDisposable
    {
        protected readonly GameObject soundSource;
        public readonly Dictionary<int, Dictionary<int, List<AudioSource>>> Sources;
        float cleanupPeriaod;
        float cleanupTime;
        public bool registered;

        protected abstract CSoundManagerBase GetManager();

        /// <summary>
        /// GetManager is abstract and is called from this constructor, so a subclass override runs
        /// before the subclass constructor body. It must not rely on fields that body sets.
        /// </summary>
        protected CAudioHandleBase(GameObject pObject, float? pCleanupPeriod = null)
        {
            soundSource = pObject;
            Sources = new Dictionary<int, Dictionary<int, List<AudioSource>>>(new IntDictionaryComparer());
            if (pCleanupPeriod != null)
            {
                GetManager().RegisterCleanupClip(this);
                registered = true;
                // The first cleanup deadline is one period after time zero, not after now. For
                // example, with a period of 5 and a handle created at time 100, the first CleanUp
                // runs at once.
                cleanupPeriaod = cleanupTime = pCleanupPeriod.Value;
            }
        }

        ~CAudioHandleBase()
        {
            // Dispose clears registered, so a disposed handle is not unregistered again here.
            if (registered)
            {
                GetManager().UnRegisterCleanupClip(this);
            }
        }

        public AudioSource PlaySound(int pCategoryId, int pId, bool pLoop = false, bool pIs2D = false, float? pOverridePitch = null)
        {
            // There are three cases. If both the category and the id are known, an idle source is
            // reused or a new one appended. If only the category is known, a new list is made for
            // the id. If the category is new, a new map is made holding the new source.
            if (Sources.TryGetValue(pCategoryId, out Dictionary<int, List<AudioSource>> categotyId))
            {
                if (categotyId.TryGetValue(pId, out List<AudioSource> audioSources))
                {
                    for (int i = 0; i < audioSources.Count; i++)
                    {
                        // A source disabled by CleanUp reports that it is not playing, so it can
                        // be picked here.
                        if (!audioSources[i].isPlaying)
                        {
                            PlaySound(audioSources[i], pCategoryId, pId, pIs2D, pLoop, pOverridePitch);
                            return audioSources[i];
                        }
                    }

                    // With no idle source the list grows by one component, and nothing here ever
                    // shrinks it.
                    AudioSource gameObjectAudioSource = GetNewSource();
                    audioSources.Add(gameObjectAudioSource);
                    
                    PlaySound(gameObjectAudioSource, pCategoryId, pId, pIs2D, pLoop, pOverridePitch);
                    return gameObjectAudioSource;
                }
                else
                {
                    AudioSource gameObjectAudioSource = GetNewSource();
                    PlaySound(gameObjectAudioSource, pCategoryId, pId, pIs2D, pLoop, pOverridePitch);
                    audioSources = new List<AudioSource>{gameObjectAudioSource};
                    categotyId.Add(pId, audioSources);
                    return gameObjectAudioSource;
                }
            }
            else
            {
                AudioSource gameObjectAudioSource = GetNewSource();
                categotyId = new Dictionary<int, List<AudioSource>>
                {
                    { pId, new List<AudioSource>{gameObjectAudioSource} }
                };
                Sources.Add(pCategoryId, categotyId);
                PlaySound(gameObjectAudioSource, pCategoryId, pId, pIs2D, pLoop, pOverridePitch);
                return gameObjectAudioSource;
            }
        }

        /// <summary>
        /// Example: with a period of 2, a call at time 10.5 after a cleanupTime of 10 disables idle
        /// sources and sets the next run to 12.5. Earlier calls return straight away.
        /// </summary>
        public void CleanUp()
        {
            float time = Time.time;
            if (cleanupTime > time)
            {
                return;
            }

            cleanupTime = time + cleanupPeriaod;
            foreach (KeyValuePair<int, Dictionary<int, List<AudioSource>>> audiosources in Sources)
            {
                foreach (KeyValuePair<int, List<AudioSource>> audiosource in audiosources.Value)
                {
                    for (int i = 0; i < audiosource.Value.Count; i++)
                    {
                        if (!audiosource.Value[i].isPlaying)
                        {
                            // Idle sources are only disabled, never removed from Sources or
                            // destroyed.
                            audiosource.Value[i].enabled = false;
                        }
                    }
                }
            }
        }

        public void Dispose()
        {
            registered = false;
            GetManager().UnRegisterCleanupClip(this);
        }

        /// <summary>
        /// Each new source is one more component on the same GameObject.
        /// </summary>
        private AudioSource GetNewSource()
        {
            AudioSource source = soundSource.AddComponent<AudioSource>();
            return source;
        }

        private void PlaySound(AudioSource pSource, int pCategoryId, int pId, bool pIs2D, bool pLoop, float? pOverridePitch)
        {
            GetManager().PlaySound(pSource, pCategoryId, pId, pIs2D, pLoop, pOverridePitch);
        }
    }
}
