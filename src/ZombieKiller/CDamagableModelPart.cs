/*
 * Swaps a model piece for its damaged version: the first Affect call hides this object and shows
 * the assigned replacement, and later calls do nothing.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public class CDamagableModelPart : MonoBehaviour
    {
        [SerializeField] [Tooltip("Objekt, který nahradí tento po poškození.")] GameObject affectedPart;

        bool affected = false;

        public void Affect()
        {
            if (affected)
            {
                return;
            }
            affected = true;
            gameObject.SetActive(false);
            affectedPart.SetActive(true);
        }
    }
}
