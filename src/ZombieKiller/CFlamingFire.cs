using UnityEngine;
using UnityEngine.Audio;
using SolvoTix;

namespace ZombieKiller
{
	public class CFlamingFire : CExtendedMonoBehaviour
	{
		[SerializeField]
		[Tooltip("O kolik se zmeni pozice svetla.")]
		private float fireRange = .005f;
		[SerializeField]
		[Tooltip("Jak casto se zmeni pozice svetla.")]
		private int fireRate = 5;
		private Transform originalTransform;
		private int fireRateCounter;

		private void Awake()
		{
			originalTransform = transform;
		}

		private void FixedUpdate()
		{
			if(fireRateCounter % fireRate == 0)
			{
				transform.position = new Vector3(originalTransform.position.x + Random.Range(-fireRange, fireRange), 
				                                 originalTransform.position.y + Random.Range(-fireRange, fireRange),
				                                 originalTransform.position.z + Random.Range(-fireRange, fireRange));
			}
			fireRateCounter++;
		}
	}
}
