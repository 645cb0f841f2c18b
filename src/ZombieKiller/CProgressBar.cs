/*
 * Shows a percentage either by scaling the fill object along x or, when isOnCanvas is set, by
 * setting the fill amount of its Image. It can also write the value into an optional text field.
 */
using UnityEngine;
using UnityEngine.UI;
using SolvoTix;

namespace ZombieKiller
{
    public class CProgressBar : MonoBehaviour
    {
        [SerializeField] [Tooltip("Pivonné. Reference na ProgressBarFill")] GameObject progressBar;
        [SerializeField] [Tooltip("Nepovinné. Textové zobrazení procent progresu. Formát: 100%")] Text progressText;
		[SerializeField] bool isOnCanvas = false;
        
        /// <summary>
        /// Keeps the last value passed in, before negatives are clamped.
        /// </summary>
        public float percentage = 100f;

		Image progressBarImage = null;

		void Awake(){
			CAssert.IsAssigned(progressBar);
			if (isOnCanvas) {
				progressBarImage = progressBar.GetComponent<Image> ();
			}
		}

		public void UpdateProgressBar(float pPercentage)
        {
            percentage = pPercentage;
			// The Image is also fetched here, in case this runs before Awake has.
			if (isOnCanvas && progressBarImage == null) {
				progressBarImage = progressBar.GetComponent<Image> ();
			}
            // Only the lower bound is clamped. For example, 75 gives 0.75 and "75%", while -10
            // gives 0 and "0%".
            pPercentage = Mathf.Max(pPercentage, 0);
			if (!isOnCanvas) {
				progressBar.transform.localScale = new Vector3 (pPercentage / 100f, progressBar.transform.localScale.y, progressBar.transform.localScale.z);
			} else {
				progressBarImage.fillAmount = pPercentage / 100f;
			}
            if (progressText != null)
            {
                progressText.text = pPercentage + "%";
            }
        }
    }
}
