/*
 * Renders a given object once with this camera into a small offscreen texture, so that the object
 * has already been drawn before it is first needed on screen. Awake creates the 64 by 64 target
 * with a 24-bit depth buffer. Each preload places the camera 40 units above the object, aims it at
 * the object and renders.
 */
using UnityEngine;

namespace SolvoTix
{
    [RequireComponent(typeof(Camera))]
    public class CAssetGPULoader : MonoBehaviour
    {
        private RenderTexture renderTexture;
        private Camera        _activeCamera;

        private Camera activeCamera
        {
            get
            {
                if (_activeCamera == null)
                {
                    _activeCamera = GetComponent<Camera>();
                }

                return _activeCamera;
            }
        }

        private void Awake()
        {
            renderTexture = new RenderTexture(64, 64, 24);
            renderTexture.Create();
            activeCamera.targetTexture = renderTexture;
        }

        private void OnDestroy()
        {
            Destroy(renderTexture);
        }

        /// <summary>
        ///     Prenačítací dave renderování
        /// </summary>
        /// <param name="pObj"></param>
        public void PreLoadObject(GameObject pObj)
        {
            SnapshotObject(pObj);
        }

        private void SnapshotObject(GameObject pObj)
        {
            // Inactive objects are not rendered, so the object is switched on and stays active
            // afterwards.
            if (!pObj.activeSelf)
            {
                pObj.SetActive(true);
            }

            var pos = pObj.transform.position;
            pos += new Vector3(0, 40, 0);
            activeCamera.transform.position = pos;

            activeCamera.transform.LookAt(pObj.transform.position);
            activeCamera.targetTexture = renderTexture;
            activeCamera.Render();

            RenderTexture.active       = renderTexture;
            activeCamera.targetTexture = null;
            RenderTexture.active       = null;
        }
    }
}
