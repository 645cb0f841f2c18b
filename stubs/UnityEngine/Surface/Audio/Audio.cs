// Stand-in for UnityEngine audio (AudioSource, AudioClip, AudioListener) and UnityEngine.Audio mixers: play state and settings are kept, no sound is made.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }

	public enum AudioSourceCurveType { CustomRolloff = 0, SpatialBlend = 1, ReverbZoneMix = 2, Spread = 3 }

	/// <summary>A sound asset: its name and length (settable here, since clips are not imported).</summary>
	public sealed class AudioClip : Object
	{
		public float length { get; set; } = 1f;
	}

	/// <summary>The ear of the scene: global volume.</summary>
	public sealed class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
	}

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
		public float minDistance { get; set; } = 1f;
		public float maxDistance { get; set; } = 500f;
		public float spread { get; set; }
		public float reverbZoneMix { get; set; } = 1f;
		public AudioRolloffMode rolloffMode { get; set; }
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

		public void Play()
		{
			this.m_Paused = false;
			this.m_Playing = this.clip != null;
			this.SetClock(0f);
		}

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
		#endregion
	}
}

namespace UnityEngine.Audio
{
	/// <summary>A mixer: exposed parameters kept by name.</summary>
	public class AudioMixer : Object
	{
		private readonly Dictionary<string, float> m_Parameters = new Dictionary<string, float>();

		public bool SetFloat(string pName, float pValue) { this.m_Parameters[pName] = pValue; return true; }
		public bool GetFloat(string pName, out float pValue) { return this.m_Parameters.TryGetValue(pName, out pValue); }
	}

	public class AudioMixerGroup : Object { }
}
