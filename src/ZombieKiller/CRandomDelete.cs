/*
 * Deactivates its game object on Awake with chanceToDelete percent odds: 0 never hides it, 100
 * always does.
 */
using UnityEngine;

namespace ZombieKiller{
	public class CRandomDelete : CExtendedMonoBehaviour{
		[Tooltip("Procentuální šance na smazání GO.")]
		[UnityEngine.Range(0, 100)]
		[SerializeField]
		private int chanceToDelete;

		private void Awake(){
			if (Random.Range(0, 100) < chanceToDelete){
				gameObject.SetActive(false); 
			}
		}
	}
}
