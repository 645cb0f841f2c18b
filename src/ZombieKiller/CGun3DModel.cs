/*
 * Spins this object's own transform, copying the Inspector speed into the inherited auto-rotation
 * speed at Start.
 */
using UnityEngine;
using SolvoTix;

namespace ZombieKiller
{
    public class CGun3DModel : CModelRotator
    {
        [SerializeField] [Tooltip("Rychlost rotace objektu. Vhodné hodnoty: 1 - 5")]
        public float rotationSpeed;

        private void Start()
        {
            objectToRotate = this.gameObject.transform;
            autoRotationSpeed = rotationSpeed;
        }
    }
}
