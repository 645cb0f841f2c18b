/*
 * Hides its required MeshRenderer in Awake, so the object stays in the scene but is not drawn
 * during play.
 */
using UnityEngine;

namespace ZombieKiller
{

    [RequireComponent(typeof(MeshRenderer))]
    public class CNavmeshObstacle : MonoBehaviour
    {
        private MeshRenderer meshRenderer;

        private void Awake()
        {
            meshRenderer = GetComponent<MeshRenderer>();
            meshRenderer.enabled = false;
        }
    }
}
