/*
 * Progress bar used for health that copies the FPS camera's rotation each frame so it faces the
 * camera. It hides itself once the value reaches zero or below, and Init(true) shows it again at
 * 100.
 */
using UnityEngine;
using SolvoTix;

namespace ZombieKiller
{
    public class CHealthBar : CProgressBar
    {

        private void OnEnable()
        {
            gameObject.SetActive(true);
        }

        private void Update ()
        {
            transform.rotation = CGameController.Instance.fpsCamera.transform.rotation;
        }

        public void UpdateHealthBar(float pPercentage)
        {
            if(!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }
            UpdateProgressBar(pPercentage);

			if (pPercentage <= 0)
				Init (false);
        }

		public void Init(bool pSetActive){
			gameObject.SetActive (pSetActive);
			if (pSetActive) {
				UpdateHealthBar (100);
			}
		}

    }
}
