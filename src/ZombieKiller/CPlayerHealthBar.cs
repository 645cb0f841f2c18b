/*
 * Shows player health as a heart-shaped progress bar. UpdateHealthbar sets the fill through the
 * base bar and pulses the heart when health is low. Init picks the heart's position and sprites
 * for multiplayer or for the current single-player level type.
 */
using UnityEngine;
using UnityEngine.UI;
using SolvoTix;

namespace ZombieKiller {

	public class CPlayerHealthBar : CProgressBar {
		[SerializeField] [Tooltip("Ikona srdce grey.")] 
		Image heartIcon;
		[SerializeField] [Tooltip("Ikona srdce red fill.")]
		Image heartProgressFillIcon;
		[SerializeField] [Tooltip("Ikona dítěte (zobrazeno při sniper modu).")] 
		RectTransform babyIcon;

		[SerializeField] [Tooltip("Pozice healthbaru při standart levelu.")] 
		RectTransform standartPosition;
		[SerializeField] [Tooltip("Pozice healthbaru při standart multiplayer levelu.")] 
		RectTransform multiplayerStandardPosition;
		[SerializeField] [Tooltip("Pozice healthbaru při sniper levelu.")] 
		RectTransform sniperModePosition;

		[SerializeField] [Tooltip("Multiplayer Ikona srdce grey.")]
		Sprite multiplayerHeartIcon;
		[SerializeField] [Tooltip("Multiplayer Ikona srdce red fill.")]
		Sprite multiplayerHeartProgressFillIcon;

		[SerializeField] [Tooltip("Pulzování healthbaru při životech < 25.")]
		CScaleAnimationComponent scaleAnimation;

		void Awake() {
			CAssert.IsAssigned(heartIcon);
			CAssert.IsAssigned(babyIcon);
			CAssert.IsAssigned(standartPosition);
			CAssert.IsAssigned(sniperModePosition);
			CAssert.IsAssigned(heartProgressFillIcon);
			CAssert.IsAssigned(scaleAnimation);
		}

		public void UpdateHealthbar(float pPercent) {
			UpdateProgressBar(pPercent);
			// pPercent is read on a 0–100 scale. Values in (0, 25] pulse, so 20 pulses, while 0 or
			// 30 stop the pulse.
			if (pPercent > 0f && pPercent <= 25) {
				scaleAnimation.StartPulse();
			} else {
				scaleAnimation.StopPulse(false);
			}
		}

		public void Init() {
			if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode) {
				heartIcon.rectTransform.localPosition = multiplayerStandardPosition.localPosition;
				this.heartIcon.sprite = multiplayerHeartIcon;
				this.heartProgressFillIcon.sprite = multiplayerHeartProgressFillIcon;
				
				this.heartIcon.preserveAspect = true;
				this.heartProgressFillIcon.preserveAspect = true;
				
				// Sizes the icons from the sprite's bounds in world units times 100. Bounds of
				// 1.28 × 1.28 give a 128 × 128 rect.
				this.heartIcon.rectTransform.sizeDelta = heartIcon.sprite.bounds.size * 100f;
				this.heartProgressFillIcon.rectTransform.sizeDelta = heartProgressFillIcon.sprite.bounds.size * 100f;
			} else {
				ELevelType tELevelType = CSingleton<CZombieKiller>.Instance.levelController.GetCurrentLevelType();
				switch (tELevelType) {
					// Sniper levels use their own heart position and also show the baby icon.
					case ELevelType.Sniper: {
						heartIcon.rectTransform.localPosition = sniperModePosition.localPosition;
						babyIcon.gameObject.SetActive(true);
						break;
					}
					default: {
						heartIcon.rectTransform.localPosition = standartPosition.localPosition;
						break;
					}
				}
			}
		}
	}
}
