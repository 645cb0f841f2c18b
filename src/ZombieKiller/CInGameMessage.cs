namespace ZombieKiller
{
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Class for showing different in-game message such as suite.
    /// </summary>
    public class CInGameMessage : MonoBehaviour
    {
        [SerializeField]
        private Image background;

        [SerializeField]
        private Text text;

        /// <summary>
        /// Sets active state of game object.
        /// </summary>
        /// <param name="pActive">The active state.</param>
        public void SetActive(bool pActive)
        {
            this.gameObject.SetActive(pActive);
        }

        /// <summary>
        /// Sets text of message.
        /// </summary>
        /// <param name="pText">The message text.</param>
        public void SetText(string pText)
        {
            this.text.text = pText;
        }
    }
}
