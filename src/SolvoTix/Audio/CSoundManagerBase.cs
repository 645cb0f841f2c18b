/*
 * The game's sound hub. It keeps the registered sound clips by category and id and configures and
 * plays the AudioSources that the audio handles pass to it, the music on a source of its own, the
 * mixer volumes (kept here in decibels and passed to the mixer when one is assigned; without a
 * mixer the master volume goes to the AudioListener), pause and resume of every source it played,
 * and the periodic cleanup of the registered handles.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

namespace SolvoTix.Audio
{
	public abstract class CSoundManagerBase : MonoBehaviour
	{
		#region Constants
		private const float MIN_DECIBELS = -80f;
		private const string MASTER_VOLUME = "Master";
		#endregion

		#region Fields
		[SerializeField]
		[Tooltip("Mixer with the exposed volume parameters. Optional.")]
		private AudioMixer mixer;

		[SerializeField]
		[Tooltip("Music tracks. Empty loads them from musicResourcesPath.")]
		private CAudioMusicClipBase[] musicClips;

		[SerializeField]
		private string musicResourcesPath = "Audio/Music";

		private readonly Dictionary<int, Dictionary<int, CAudioClipBase>> clips = new Dictionary<int, Dictionary<int, CAudioClipBase>>(new IntDictionaryComparer());
		private readonly Dictionary<int, CCustomAudioCurveIdBase> customCurves = new Dictionary<int, CCustomAudioCurveIdBase>(new IntDictionaryComparer());
		private readonly List<CAudioHandleBase> cleanupHandles = new List<CAudioHandleBase>();
		private readonly List<AudioSource> playedSources = new List<AudioSource>();
		private readonly List<AudioSource> pausedSources = new List<AudioSource>();
		private readonly Dictionary<string, float> volumes = new Dictionary<string, float>();
		private MonoBehaviour owner;
		private AudioSource musicSource;
		private int currentMusicId = -1;
		#endregion

		#region Unity Methods
		protected virtual void Update()
		{
			for (int i = this.cleanupHandles.Count - 1; i >= 0; i--)
			{
				if (i < this.cleanupHandles.Count)
				{
					this.cleanupHandles[i].CleanUp();
				}
			}
			this.playedSources.RemoveAll(tmpSource => tmpSource == null);
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Sets the manager up for pOwner, the object whose life the music follows: takes the custom
		/// roll-off templates among its children and the music tracks.
		/// </summary>
		public void Init(MonoBehaviour pOwner)
		{
			this.owner = pOwner;
			this.customCurves.Clear();
			CCustomAudioCurveIdBase[] tmpCurves = this.GetComponentsInChildren<CCustomAudioCurveIdBase>(true);
			for (int i = 0; i < tmpCurves.Length; i++)
			{
				this.customCurves[tmpCurves[i].GetCurveId()] = tmpCurves[i];
			}
			if ((this.musicClips == null || this.musicClips.Length == 0) && !string.IsNullOrEmpty(this.musicResourcesPath))
			{
				this.musicClips = Resources.LoadAll<CAudioMusicClipBase>(this.musicResourcesPath);
			}
		}

		/// <summary>
		/// Registers pClip under its category and id; a later clip with the same pair replaces it.
		/// </summary>
		public void RegisterClip(CAudioClipBase pClip)
		{
			if (pClip == null)
			{
				return;
			}
			Dictionary<int, CAudioClipBase> tmpCategory;
			if (!this.clips.TryGetValue(pClip.GetCategory(), out tmpCategory))
			{
				tmpCategory = new Dictionary<int, CAudioClipBase>(new IntDictionaryComparer());
				this.clips.Add(pClip.GetCategory(), tmpCategory);
			}
			tmpCategory[pClip.GetId()] = pClip;
		}

		public void RegisterCleanupClip(CAudioHandleBase pHandle)
		{
			if (pHandle != null && !this.cleanupHandles.Contains(pHandle))
			{
				this.cleanupHandles.Add(pHandle);
			}
		}

		public void UnRegisterCleanupClip(CAudioHandleBase pHandle)
		{
			this.cleanupHandles.Remove(pHandle);
		}

		/// <summary>
		/// Plays the clip registered under pCategoryId and pId on pSource: 2D or 3D, looped or not,
		/// at the clip's pitch unless pOverridePitch is given. An unknown clip leaves the source idle.
		/// </summary>
		public void PlaySound(AudioSource pSource, int pCategoryId, int pId, bool pIs2D, bool pLoop, float? pOverridePitch)
		{
			if (pSource == null)
			{
				return;
			}
			Dictionary<int, CAudioClipBase> tmpCategory;
			CAudioClipBase tmpClip;
			if (!this.clips.TryGetValue(pCategoryId, out tmpCategory) || !tmpCategory.TryGetValue(pId, out tmpClip) || tmpClip == null)
			{
				Debug.LogWarning("CSoundManagerBase: no clip registered for category " + pCategoryId + ", id " + pId + ".");
				return;
			}

			pSource.enabled = true;
			pSource.clip = tmpClip.GetRandomClip();
			pSource.volume = tmpClip.Volume;
			pSource.pitch = pOverridePitch ?? tmpClip.Pitch;
			pSource.loop = pLoop;
			pSource.spatialBlend = pIs2D ? 0f : 1f;
			pSource.outputAudioMixerGroup = tmpClip.Output;
			this.ApplyCustomCurve(pSource, tmpClip.CustomCurveId);
			pSource.Play();

			if (!this.playedSources.Contains(pSource))
			{
				this.playedSources.Add(pSource);
			}
		}

		/// <summary>
		/// Plays the music track of pMusicId, looped; the track already playing just goes on.
		/// </summary>
		public void PlayMusic(int pMusicId)
		{
			AudioSource tmpSource = this.GetMusicSource();
			if (this.currentMusicId == pMusicId && tmpSource.isPlaying)
			{
				return;
			}
			CAudioMusicClipBase tmpMusic = this.FindMusic(pMusicId);
			if (tmpMusic == null)
			{
				Debug.LogWarning("CSoundManagerBase: no music track with id " + pMusicId + ".");
				this.StopMusic();
				return;
			}
			this.currentMusicId = pMusicId;
			tmpSource.clip = tmpMusic.Clip;
			tmpSource.volume = tmpMusic.Volume;
			tmpSource.outputAudioMixerGroup = tmpMusic.Output;
			tmpSource.loop = true;
			tmpSource.spatialBlend = 0f;
			tmpSource.Play();
		}

		public void StopMusic()
		{
			this.currentMusicId = -1;
			if (this.musicSource != null)
			{
				this.musicSource.Stop();
				this.pausedSources.Remove(this.musicSource);
			}
		}

		/// <summary>
		/// Pauses every playing source that the manager played, the music too.
		/// </summary>
		public void PauseAllSounds()
		{
			for (int i = 0; i < this.playedSources.Count; i++)
			{
				this.PauseSource(this.playedSources[i]);
			}
			this.PauseSource(this.musicSource);
		}

		/// <summary>
		/// Resumes the sources that PauseAllSounds paused.
		/// </summary>
		public void ResumeAllSounds()
		{
			for (int i = 0; i < this.pausedSources.Count; i++)
			{
				if (this.pausedSources[i] != null)
				{
					this.pausedSources[i].UnPause();
				}
			}
			this.pausedSources.Clear();
		}

		/// <summary>
		/// Reads the mixer volume parameter pName in decibels; false (and 0 dB) when it was never set.
		/// </summary>
		public bool GetVolume(string pName, out float pDecibels)
		{
			if (this.mixer != null && this.mixer.GetFloat(pName, out pDecibels))
			{
				return true;
			}
			if (this.volumes.TryGetValue(pName, out pDecibels))
			{
				return true;
			}
			pDecibels = 0f;
			return false;
		}

		/// <summary>
		/// Sets the mixer volume parameter pName from a linear volume, 0 (silent) to 1 (full).
		/// </summary>
		public void SetVolume(string pName, float pLinear)
		{
			float tmpLinear = Mathf.Clamp01(pLinear);
			float tmpDecibels = LinearToDecibels(tmpLinear);
			this.volumes[pName] = tmpDecibels;
			if (this.mixer != null)
			{
				this.mixer.SetFloat(pName, tmpDecibels);
			}
			else if (pName == MASTER_VOLUME)
			{
				AudioListener.volume = tmpLinear;
			}
		}

		/// <summary>
		/// Decibels to a linear volume; MIN_DECIBELS and below are silence.
		/// </summary>
		public static float DecibelsToLinear(float pDecibels)
		{
			if (pDecibels <= MIN_DECIBELS)
			{
				return 0f;
			}
			return Mathf.Clamp01(Mathf.Pow(10f, pDecibels / 20f));
		}
		#endregion

		#region Private Methods
		private static float LinearToDecibels(float pLinear)
		{
			if (pLinear <= 0.0001f)
			{
				return MIN_DECIBELS;
			}
			return Mathf.Max(MIN_DECIBELS, 20f * Mathf.Log10(pLinear));
		}

		private AudioSource GetMusicSource()
		{
			if (this.musicSource == null)
			{
				GameObject tmpHost = this.owner != null ? this.owner.gameObject : this.gameObject;
				this.musicSource = tmpHost.AddComponent<AudioSource>();
				this.musicSource.playOnAwake = false;
			}
			return this.musicSource;
		}

		private CAudioMusicClipBase FindMusic(int pMusicId)
		{
			if (this.musicClips == null)
			{
				return null;
			}
			for (int i = 0; i < this.musicClips.Length; i++)
			{
				if (this.musicClips[i] != null && this.musicClips[i].GetMusicId() == pMusicId)
				{
					return this.musicClips[i];
				}
			}
			return null;
		}

		private void PauseSource(AudioSource pSource)
		{
			if (pSource != null && pSource.isPlaying && !this.pausedSources.Contains(pSource))
			{
				pSource.Pause();
				this.pausedSources.Add(pSource);
			}
		}

		/// <summary>
		/// Gives pSource the roll-off of the template with pCurveId, if there is one.
		/// </summary>
		private void ApplyCustomCurve(AudioSource pSource, int pCurveId)
		{
			CCustomAudioCurveIdBase tmpTemplate;
			if (pCurveId == 0 || !this.customCurves.TryGetValue(pCurveId, out tmpTemplate) || tmpTemplate == null)
			{
				return;
			}
			AudioSource tmpTemplateSource = tmpTemplate.GetComponent<AudioSource>();
			if (tmpTemplateSource == null)
			{
				return;
			}
			pSource.rolloffMode = tmpTemplateSource.rolloffMode;
			pSource.minDistance = tmpTemplateSource.minDistance;
			pSource.maxDistance = tmpTemplateSource.maxDistance;
			if (tmpTemplateSource.rolloffMode == AudioRolloffMode.Custom)
			{
				pSource.SetCustomCurve(AudioSourceCurveType.CustomRolloff, tmpTemplateSource.GetCustomCurve(AudioSourceCurveType.CustomRolloff));
			}
		}
		#endregion
	}
}
