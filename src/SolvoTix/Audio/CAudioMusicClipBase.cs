/*
 * A music track asset: the clip with its volume and mixer output. The game subclass names its
 * music id, which CSoundManagerBase.PlayMusic asks for.
 */
using UnityEngine;
using UnityEngine.Audio;

namespace SolvoTix.Audio
{
	public abstract class CAudioMusicClipBase : ScriptableObject
	{
		#region Fields
		[SerializeField]
		private AudioClip clip;

		[SerializeField]
		[Range(0f, 1f)]
		private float volume = 1f;

		[SerializeField]
		[Tooltip("Mixer group the music plays through. Optional.")]
		private AudioMixerGroup output;
		#endregion

		#region Properties
		internal AudioClip Clip
		{
			get { return this.clip; }
		}

		internal float Volume
		{
			get { return this.volume; }
		}

		internal AudioMixerGroup Output
		{
			get { return this.output; }
		}
		#endregion

		#region Public Methods
		public abstract int GetMusicId();
		#endregion
	}
}
