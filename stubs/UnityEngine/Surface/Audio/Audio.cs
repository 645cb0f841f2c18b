// Stand-in for UnityEngine audio (AudioSource, AudioClip, AudioListener) and UnityEngine.Audio mixers: play state and settings are kept, no sound is made.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }

	public enum AudioVelocityUpdateMode { Auto = 0, Fixed = 1, Dynamic = 2 }

	public enum AudioDataLoadState { Unloaded = 0, Loading = 1, Loaded = 2, Failed = 3 }

	public enum AudioClipLoadType { DecompressOnLoad = 0, CompressedInMemory = 1, Streaming = 2 }

	public enum AudioSourceCurveType { CustomRolloff = 0, SpatialBlend = 1, ReverbZoneMix = 2, Spread = 3 }

	/// <summary>A sound asset: its name and length (settable here, since clips are not imported).</summary>
	public sealed class AudioClip : Object
	{
		private float[] m_Data = new float[0];

		public AudioClip() { }

		public float length { get; set; } = 1f;
		public int frequency { get; set; } = 44100;
		public int channels { get; set; } = 1;
		public int samples { get { return (int)(this.length * this.frequency); } }
		public bool preloadAudioData { get; set; } = true;
		public bool loadInBackground { get; set; }
		public bool ambisonic { get { return false; } }
		public AudioClipLoadType loadType { get; set; }
		public AudioDataLoadState loadState { get; private set; } = AudioDataLoadState.Loaded;

		public static AudioClip Create(string pName, int pLengthSamples, int pChannels, int pFrequency, bool pStream)
		{
			AudioClip tmpClip = new AudioClip();
			tmpClip.name = pName;
			tmpClip.channels = Math.Max(1, pChannels);
			tmpClip.frequency = Math.Max(1, pFrequency);
			tmpClip.length = (float)pLengthSamples / tmpClip.frequency;
			tmpClip.m_Data = new float[Math.Max(0, pLengthSamples * tmpClip.channels)];
			return tmpClip;
		}

		public bool LoadAudioData() { this.loadState = AudioDataLoadState.Loaded; return true; }
		public bool UnloadAudioData() { this.loadState = AudioDataLoadState.Unloaded; return true; }

		public bool SetData(float[] pData, int pOffsetSamples)
		{
			int tmpStart = pOffsetSamples * this.channels;
			int tmpCount = Math.Min(pData.Length, Math.Max(0, this.m_Data.Length - tmpStart));
			Array.Copy(pData, 0, this.m_Data, tmpStart, tmpCount);
			return true;
		}

		public bool GetData(float[] pData, int pOffsetSamples)
		{
			int tmpStart = pOffsetSamples * this.channels;
			int tmpCount = Math.Min(pData.Length, Math.Max(0, this.m_Data.Length - tmpStart));
			Array.Copy(this.m_Data, tmpStart, pData, 0, tmpCount);
			return true;
		}
	}

	/// <summary>The ear of the scene: global volume and pause.</summary>
	public sealed class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
		public AudioVelocityUpdateMode velocityUpdateMode { get; set; }
		public static void GetOutputData(float[] pSamples, int pChannel) { Array.Clear(pSamples, 0, pSamples.Length); }
		public static void GetSpectrumData(float[] pSamples, int pChannel, FFTWindow pWindow) { Array.Clear(pSamples, 0, pSamples.Length); }
	}

	public enum FFTWindow { Rectangular = 0, Triangle = 1, Hamming = 2, Hanning = 3, Blackman = 4, BlackmanHarris = 5 }

	/// <summary>
	/// A sound player. Play makes it playing until Stop, or, for a clip that does not loop, until the clip's length
	/// (over the pitch) has run out in unscaled time. Pause/UnPause freeze and resume that clock.
	/// </summary>
	public sealed class AudioSource : Behaviour
	{
		private bool m_Playing;
		private bool m_Paused;
		private float m_StartRealTime;
		private float m_TimeAtStart;
		private float m_OneShotEnd = float.NegativeInfinity;
		private float m_Pitch = 1f;

		#region Settings
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float spatialBlend { get; set; }
		public bool spatialize { get; set; }
		public int priority { get; set; } = 128;
		public float panStereo { get; set; }
		public float minDistance { get; set; } = 1f;
		public float maxDistance { get; set; } = 500f;
		public float dopplerLevel { get; set; } = 1f;
		public float spread { get; set; }
		public float reverbZoneMix { get; set; } = 1f;
		public AudioRolloffMode rolloffMode { get; set; }
		public AudioVelocityUpdateMode velocityUpdateMode { get; set; }
		public bool bypassEffects { get; set; }
		public bool bypassListenerEffects { get; set; }
		public bool bypassReverbZones { get; set; }
		public bool ignoreListenerPause { get; set; }
		public bool ignoreListenerVolume { get; set; }
		public Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }

		private readonly Dictionary<AudioSourceCurveType, AnimationCurve> m_Curves = new Dictionary<AudioSourceCurveType, AnimationCurve>();

		/// <summary>Sets a distance curve (custom rolloff, spatial blend, reverb mix or spread); it is kept, not applied.</summary>
		public void SetCustomCurve(AudioSourceCurveType pType, AnimationCurve pCurve) { this.m_Curves[pType] = pCurve; }

		public AnimationCurve GetCustomCurve(AudioSourceCurveType pType)
		{
			AnimationCurve tmpCurve;
			if (this.m_Curves.TryGetValue(pType, out tmpCurve) && tmpCurve != null)
				return tmpCurve;
			switch (pType)
			{
				case AudioSourceCurveType.CustomRolloff: return AnimationCurve.Linear(0f, 1f, 1f, 0f);
				case AudioSourceCurveType.ReverbZoneMix: return AnimationCurve.Constant(0f, 1f, this.reverbZoneMix);
				case AudioSourceCurveType.Spread: return AnimationCurve.Constant(0f, 1f, this.spread);
				default: return AnimationCurve.Constant(0f, 1f, this.spatialBlend);
			}
		}

		public float pitch
		{
			get { return this.m_Pitch; }
			set { float tmpTime = this.time; this.m_Pitch = value; this.SetClock(tmpTime); }
		}
		#endregion

		#region Play state
		private float Now { get { return Time.unscaledTime; } }

		private float ClipLength { get { return this.clip != null ? this.clip.length : 0f; } }

		/// <summary>Seconds into the clip.</summary>
		public float time
		{
			get
			{
				if (!this.m_Playing || this.m_Paused)
					return this.m_TimeAtStart;
				float tmpTime = this.m_TimeAtStart + (this.Now - this.m_StartRealTime) * Math.Abs(this.m_Pitch);
				return this.loop && this.ClipLength > 0f ? Mathf.Repeat(tmpTime, this.ClipLength) : Math.Min(tmpTime, this.ClipLength);
			}
			set { this.SetClock(value); }
		}

		public int timeSamples
		{
			get { return this.clip != null ? (int)(this.time * this.clip.frequency) : 0; }
			set { if (this.clip != null) this.time = (float)value / this.clip.frequency; }
		}

		private void SetClock(float pTime)
		{
			this.m_TimeAtStart = pTime;
			this.m_StartRealTime = this.Now;
		}

		private bool ClipRunning
		{
			get
			{
				if (!this.m_Playing || this.m_Paused || this.clip == null)
					return false;
				if (this.loop)
					return true;
				return this.m_TimeAtStart + (this.Now - this.m_StartRealTime) * Math.Abs(this.m_Pitch) < this.ClipLength;
			}
		}

		public bool isPlaying { get { return this.ClipRunning || (!this.m_Paused && this.Now < this.m_OneShotEnd); } }
		public bool isVirtual { get { return false; } }

		public void Play()
		{
			this.m_Paused = false;
			this.m_Playing = this.clip != null;
			this.SetClock(0f);
		}

		public void Play(ulong pDelay) { this.Play(); }

		public void PlayDelayed(float pDelay)
		{
			this.Play();
			this.m_StartRealTime = this.Now + Math.Max(0f, pDelay);
		}

		public void PlayScheduled(double pTime) { this.Play(); }
		public void SetScheduledStartTime(double pTime) { }
		public void SetScheduledEndTime(double pTime) { }

		public void Stop()
		{
			this.m_Playing = false;
			this.m_Paused = false;
			this.m_TimeAtStart = 0f;
			this.m_OneShotEnd = float.NegativeInfinity;
		}

		public void Pause()
		{
			if (!this.m_Playing || this.m_Paused)
				return;
			this.m_TimeAtStart = this.time;
			this.m_Paused = true;
		}

		public void UnPause()
		{
			if (!this.m_Paused)
				return;
			this.m_Paused = false;
			this.m_StartRealTime = this.Now;
		}

		/// <summary>Plays pClip over whatever is playing; the source counts as playing until it ends.</summary>
		public void PlayOneShot(AudioClip pClip) { this.PlayOneShot(pClip, 1f); }

		public void PlayOneShot(AudioClip pClip, float pVolumeScale)
		{
			if (pClip == null)
				return;
			float tmpEnd = this.Now + pClip.length / Math.Max(0.01f, Math.Abs(this.m_Pitch));
			this.m_OneShotEnd = Math.Max(this.m_OneShotEnd, tmpEnd);
		}

		/// <summary>Plays a clip from a temporary object at a point, which is destroyed when the clip ends.</summary>
		public static void PlayClipAtPoint(AudioClip pClip, Vector3 pPosition) { PlayClipAtPoint(pClip, pPosition, 1f); }

		public static void PlayClipAtPoint(AudioClip pClip, Vector3 pPosition, float pVolume)
		{
			if (pClip == null)
				return;
			GameObject tmpObject = new GameObject("One shot audio");
			tmpObject.transform.position = pPosition;
			AudioSource tmpSource = tmpObject.AddComponent<AudioSource>();
			tmpSource.clip = pClip;
			tmpSource.spatialBlend = 1f;
			tmpSource.volume = pVolume;
			tmpSource.Play();
			Object.Destroy(tmpObject, pClip.length * (Time.timeScale < 0.01f ? 0.01f : Time.timeScale));
		}

		public void GetOutputData(float[] pSamples, int pChannel) { Array.Clear(pSamples, 0, pSamples.Length); }
		public void GetSpectrumData(float[] pSamples, int pChannel, FFTWindow pWindow) { Array.Clear(pSamples, 0, pSamples.Length); }
		#endregion
	}
}

namespace UnityEngine.Audio
{
	public enum AudioMixerUpdateMode { Normal = 0, UnscaledTime = 1 }

	/// <summary>A mixer: exposed parameters kept by name, groups and snapshots found by name.</summary>
	public class AudioMixer : Object
	{
		private readonly Dictionary<string, float> m_Parameters = new Dictionary<string, float>();
		private readonly Dictionary<string, AudioMixerGroup> m_Groups = new Dictionary<string, AudioMixerGroup>();
		private readonly Dictionary<string, AudioMixerSnapshot> m_Snapshots = new Dictionary<string, AudioMixerSnapshot>();

		public AudioMixerGroup outputAudioMixerGroup { get; set; }
		public AudioMixerUpdateMode updateMode { get; set; }

		public bool SetFloat(string pName, float pValue) { this.m_Parameters[pName] = pValue; return true; }
		public bool GetFloat(string pName, out float pValue) { return this.m_Parameters.TryGetValue(pName, out pValue); }
		public bool ClearFloat(string pName) { return this.m_Parameters.Remove(pName); }

		/// <summary>The group named by the last part of pSubPath ("Master" when empty), made on first use.</summary>
		public AudioMixerGroup[] FindMatchingGroups(string pSubPath)
		{
			string tmpName = string.IsNullOrEmpty(pSubPath) ? "Master" : pSubPath.Substring(pSubPath.LastIndexOf('/') + 1);
			AudioMixerGroup tmpGroup;
			if (!this.m_Groups.TryGetValue(tmpName, out tmpGroup))
			{
				tmpGroup = new AudioMixerGroup();
				tmpGroup.name = tmpName;
				tmpGroup.m_Mixer = this;
				this.m_Groups[tmpName] = tmpGroup;
			}
			return new AudioMixerGroup[] { tmpGroup };
		}

		public AudioMixerSnapshot FindSnapshot(string pName)
		{
			AudioMixerSnapshot tmpSnapshot;
			if (!this.m_Snapshots.TryGetValue(pName, out tmpSnapshot))
			{
				tmpSnapshot = new AudioMixerSnapshot();
				tmpSnapshot.name = pName;
				tmpSnapshot.m_Mixer = this;
				this.m_Snapshots[pName] = tmpSnapshot;
			}
			return tmpSnapshot;
		}

		/// <summary>The snapshot most recently transitioned to.</summary>
		public AudioMixerSnapshot currentSnapshot { get; internal set; }

		public void TransitionToSnapshots(AudioMixerSnapshot[] pSnapshots, float[] pWeights, float pTimeToReach)
		{
			int tmpBest = -1;
			for (int tmpI = 0; tmpI < pSnapshots.Length; tmpI++)
				if (tmpBest < 0 || pWeights[tmpI] > pWeights[tmpBest])
					tmpBest = tmpI;
			if (tmpBest >= 0)
				this.currentSnapshot = pSnapshots[tmpBest];
		}
	}

	public class AudioMixerGroup : Object
	{
		internal AudioMixer m_Mixer;
		public AudioMixer audioMixer { get { return this.m_Mixer; } }
	}

	public class AudioMixerSnapshot : Object
	{
		internal AudioMixer m_Mixer;
		public AudioMixer audioMixer { get { return this.m_Mixer; } }
		public void TransitionTo(float pTimeToReach) { if (this.m_Mixer != null) this.m_Mixer.currentSnapshot = this; }
	}
}
