/*
 * A sound effect asset: one or more AudioClips (one is picked at random per play) with the volume,
 * pitch and mixer output they play with. The game subclass names its category and id, under which
 * CAudioObserverBase registers it with the manager, and may ask for a custom roll-off curve by id.
 */
using UnityEngine;
using UnityEngine.Audio;

namespace SolvoTix.Audio
{
	public abstract class CAudioClipBase : ScriptableObject
	{
		#region Fields
		[SerializeField]
		private AudioClip[] clips;

		[SerializeField]
		[Range(0f, 1f)]
		private float volume = 1f;

		[SerializeField]
		private float pitch = 1f;

		[SerializeField]
		[Tooltip("Mixer group the sound plays through. Optional.")]
		private AudioMixerGroup output;
		#endregion

		#region Constructors
		protected CAudioClipBase() { }
		#endregion

		#region Properties
		internal float Volume
		{
			get { return this.volume; }
		}

		internal float Pitch
		{
			get { return this.pitch; }
		}

		internal AudioMixerGroup Output
		{
			get { return this.output; }
		}

		internal int CustomCurveId
		{
			get { return this.GetCustomCurveId(); }
		}
		#endregion

		#region Public Methods
		public abstract int GetId();

		public abstract int GetCategory();
		#endregion

		#region Protected Methods
		protected abstract CSoundManagerBase GetManager();

		/// <summary>
		/// Id of the CCustomAudioCurveIdBase whose roll-off the sound takes; 0 keeps the source's own.
		/// </summary>
		protected virtual int GetCustomCurveId()
		{
			return 0;
		}
		#endregion

		#region Internal Methods
		/// <summary>
		/// One of the clips at random, or null when there is none.
		/// </summary>
		internal AudioClip GetRandomClip()
		{
			if (this.clips == null || this.clips.Length == 0)
			{
				return null;
			}
			return this.clips[Random.Range(0, this.clips.Length)];
		}
		#endregion
	}
}
