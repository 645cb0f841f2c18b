/*
 * Shows a name label that always faces the first-person camera: setting PlayerName updates the
 * text and resizes the background plate to fit, and Update copies the camera's rotation each
 * frame.
 */
using UnityEngine;
using SolvoTix;

namespace ZombieKiller
{
    public class CPlayerName : CExtendedMonoBehaviour
    {
        [SerializeField]
        private TextMesh playerName;
        [SerializeField]
        private Renderer playerNameRenderer;
        [SerializeField]
        private Transform background;

        public string PlayerName
        {
            set
            {
                playerName.text = value;
                // Width follows the rendered text width times 122, with a fixed height of 60, so
                // longer names get wider plates; the bounds are read right after the text changes.
                background.localScale = new Vector3(playerNameRenderer.bounds.size.x * 122.0f, 60.0f, 1.0f);
            }
        }

        private void Awake()
        {
            CAssert.IsAssigned(playerName);
        }

        private void Update()
        {
            transform.rotation = CSingleton<CGameController>.Instance.fpsCamera.transform.rotation;
        }
    }
}
