using UnityEngine;
using UnityEngine.UI;

namespace SolvoTix {
    /// <summary>
    /// Switch button which changes text with translation and image (like quality setter).
    /// </summary>
    public abstract class CSwitchButtonImage : CSwitchButtonBase {

        [Header("CSwitchButtonImage")]
        [SerializeField]
        private Image currentImage;
        [SerializeField]
        private Sprite[] sprites;

        protected override void Awake() {
            base.Awake();

            CAssert.IsAssigned(currentImage);
            CAssert.IsNull(sprites);

            optionsCount = sprites.Length;
        }

        protected override void RefreshComponent() {
            currentImage.sprite = sprites[currentComponentIndex];
        }
    }
}
