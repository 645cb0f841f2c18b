using UnityEngine;

namespace ZombieKiller
{
	/// <summary>
	/// A group of survivors shooting at a boss: the muzzle particles, lights and sounds under this object, played and stopped together.
	/// </summary>
	public class CGroupShootingEffect : MonoBehaviour
	{
		#region Public

		/// <summary>
		/// Starts all particle systems, lights and sounds of the group.
		/// </summary>
		public void PlayShootingEffect()
		{
			this.gameObject.SetActive(true);

			foreach (ParticleSystem tmpParticles in this.GetComponentsInChildren<ParticleSystem>(true))
			{
				tmpParticles.Play(true);
			}
			foreach (Light tmpLight in this.GetComponentsInChildren<Light>(true))
			{
				tmpLight.enabled = true;
			}
			foreach (AudioSource tmpAudio in this.GetComponentsInChildren<AudioSource>(true))
			{
				tmpAudio.loop = true;
				tmpAudio.Play();
			}
		}

		/// <summary>
		/// Stops all particle systems, lights and sounds of the group.
		/// </summary>
		public void StopShootingEffect()
		{
			foreach (ParticleSystem tmpParticles in this.GetComponentsInChildren<ParticleSystem>(true))
			{
				tmpParticles.Stop(true);
			}
			foreach (Light tmpLight in this.GetComponentsInChildren<Light>(true))
			{
				tmpLight.enabled = false;
			}
			foreach (AudioSource tmpAudio in this.GetComponentsInChildren<AudioSource>(true))
			{
				tmpAudio.Stop();
			}
		}

		#endregion
	}
}
