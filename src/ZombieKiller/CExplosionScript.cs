using System.Collections;
using UnityEngine;
using SolvoTix;

namespace ZombieKiller
{
public class CExplosionScript : MonoBehaviour
{

	/// <summary>
	/// The lights.
	/// </summary>
	[Header("Light")]
	[SerializeField]
	Light lightFlash;
	/// <summary>
	/// This is the particles that will spawn on the map.
	/// </summary>
	[SerializeField,Tooltip("Povinné. Particle systém, který se spustí.")]
	ParticleSystem particles;
	/// <summary>
	/// This is the despawn time of the explosion.
	/// </summary>
	[Header("Customizable Options")]
	[SerializeField]
	float despawnTime = 10.0f;
	[SerializeField]
	float lightDuration = 0.02f;

	private void Awake()
	{
		CAssert.IsAssigned(this.particles);
	}

	private void Start()
	{
		StartCoroutine(DisableTimer());
		StartCoroutine(LightFlash());
		particles.Play();
	}

	// Flashes of light
	private IEnumerator LightFlash()
	{
		lightFlash.GetComponent<Light>().enabled = true;
		yield return new WaitForSeconds(lightDuration);
		lightFlash.GetComponent<Light>().enabled = false;
	}

	// Disables the game object after the despawn time
	private IEnumerator DisableTimer()
	{
		yield return new WaitForSeconds(despawnTime);
		gameObject.SetActive(false);
	}
}
}
