/*
 * Snaps this object's world position to another object's position on the chosen axes whenever it
 * starts or is enabled, leaving the other axes unchanged; it does not follow the target each
 * frame.
 */
using System;
using UnityEngine;

namespace ZombieKiller
{
    public class CAttachToObject : MonoBehaviour
    {
        [TooltipAttribute("GO, ke kterému tento GO přichytáváme.")]
        [SerializeField]
        public GameObject attachToGO;
        [SerializeField]
        public Boolean attachToX;
        [SerializeField]
        public Boolean attachToY;
        [SerializeField]
        public Boolean attachToZ;

        void Awake () 
        {
        }
         
        void Start ()
        {
            RefreshPosition();
        }

        /// <summary>
        /// OnEnable also runs before Start on first activation, so the first snap happens twice
        /// with the same result.
        /// </summary>
        private void OnEnable()
        {
            RefreshPosition();
        }

        /// <summary>
        /// Example: own position (1,2,3), target (5,6,7), X and Z ticked gives (5,2,7).
        /// </summary>
        public void RefreshPosition()
        {
            var actualPosition = transform.position;

            if (attachToX)
                actualPosition.x = attachToGO.transform.position.x;

            if (attachToY)
                actualPosition.y = attachToGO.transform.position.y;

            if (attachToZ)
                actualPosition.z = attachToGO.transform.position.z;

            gameObject.transform.position = actualPosition;
        }
    }
}
