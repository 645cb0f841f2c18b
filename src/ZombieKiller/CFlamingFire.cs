/*
 * Jitters this object around its starting local position. Every fireRate physics steps it sets a
 * new random offset of up to fireRange on each axis, measured from the stored original position
 * and not added to the last offset.
 */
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
		private Vector3 originalPosition;
		private int fireRateCounter;

		private void Awake()
		{
			originalTransform = transform;
			originalPosition = originalTransform.localPosition;
		}

		private void FixedUpdate()
		{
			// The counter starts at 0, so the first step moves the object; with fireRate 5 moves
			// happen on steps 0, 5, 10 and so on. fireRate must be above zero, since an int modulo
			// by 0 throws.
			if(fireRateCounter % fireRate == 0)
			{
				transform.localPosition = new Vector3(originalPosition.x + Random.Range(-fireRange, fireRange), 
				                                      originalPosition.y + Random.Range(-fireRange, fireRange),
				                                      originalPosition.z + Random.Range(-fireRange, fireRange));
			}
			fireRateCounter++;
		}
	}
}
