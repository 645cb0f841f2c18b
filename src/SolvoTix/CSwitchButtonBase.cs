/*
 * Cycles a fixed set of options with previous and next buttons, shows each option's translated
 * label and leaves the option's effect to RefreshComponent in a subclass. Awake wires both buttons
 * and the language-change event and takes optionsCount from the key array; a subclass can replace
 * that count after calling base.Awake. Every index change goes through UpdateComponent, which
 * wraps the index, then updates the label before calling the subclass hook.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SolvoTix {
    /// <summary>
    /// Base class which changes component by text and another artefacts by overriding RefreshComponent method.
    /// </summary>
    public abstract class CSwitchButtonBase : CExtendedMonoBehaviour {
        [SerializeField]
        private Button previousButton;
        [SerializeField]
        private Button nextButton;
        [SerializeField]
        [UnityEngine.TooltipAttribute("Textové pole, kde se bude vypisovat aktuální kvalita.")]
        private Text currentComponentText;
        [SerializeField]
        [UnityEngine.TooltipAttribute("Klíče pro kvality texty v CTranslation.")]
        private string[] componentTextKeys;

        protected int optionsCount;

        /// <summary>
        /// Starts at 0. The label is first written when UpdateComponent runs or when the language
        /// changes.
        /// </summary>
        protected int currentComponentIndex;

        protected abstract void RefreshComponent();

        protected virtual void Awake() {
            previousButton.onClick.AddListener(button_PreviousOption);
            nextButton.onClick.AddListener(button_NextOption);

            CTranslation.Instance.OnLanguageChanged += RefreshComponentText;

            optionsCount = componentTextKeys.Length;
        }

        private void OnDestroy() {
            if (!CTranslation.IsNull) {
                CTranslation.Instance.OnLanguageChanged -= RefreshComponentText;
            }
        }

        /// <summary>
        /// Callback for previous button.
        /// </summary>
        public void button_PreviousOption() {
            UpdateComponent(currentComponentIndex - 1);
        }
        /// <summary>
        /// Callback for next button.
        /// </summary>
        public void button_NextOption() {
            UpdateComponent(currentComponentIndex + 1);
        }

        /// <summary>
        /// Updates component by text and another artefacts.
        /// </summary>
        public void UpdateComponent(int pComponentIndex) {
            // Wraps in both directions, including negative input. With 3 options, -1 becomes (-1 %
            // 3 + 3) % 3 = 2 and 3 becomes 0. optionsCount must be above zero, or the modulo
            // throws.
            currentComponentIndex = (pComponentIndex % optionsCount + optionsCount) % optionsCount;
            RefreshComponentText();
            RefreshComponent();
        }

        /// <summary>
        /// Refreshes component text.
        /// </summary>
        public void RefreshComponentText(CTranslation pTranslationText = null) {
            // The parameter is ignored; it only lets this method subscribe to OnLanguageChanged.
            if (currentComponentText != null && componentTextKeys.Length > 0)
                currentComponentText.text = CTranslation.Instance.GetText(componentTextKeys[currentComponentIndex]);
        }
    }
}
