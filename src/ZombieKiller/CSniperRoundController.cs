/*
 * Sniper version of the bonus round intro. It adds a baby sound 0.9 seconds into the welcome
 * animation, stops the sound when control returns to the player, and attaches the sniper camera
 * component.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using SolvoTix;

namespace ZombieKiller
{
	public class CSniperRoundController : CBonusRoundController
	{
		private AudioSource cachedBabySound;
		
		#region Overrides of CBonusRoundController

		public override void PlayWelcomeAnimation(bool pAllowSkipIntro = true)
		{
			base.PlayWelcomeAnimation(pAllowSkipIntro);
			
			this.Timer(() =>
			{
				cachedBabySound = CSingleton<CZombieKiller>.Instance.soundManager.PlayEnvironmentSound2D( EGameEnvironmentSounds.BabyCutscene2D );
			}, 0.9f);
		}

		public override void SwitchBackToPlayerCamera()
		{
			// Null if the switch happens before the delayed sound has started.
			if ( cachedBabySound != null )
			{
				cachedBabySound.Stop();
			}
			
			base.SwitchBackToPlayerCamera();
		}

		protected override void SetCameraController()
		{
			cameraController = playerCamera.gameObject.AddComponent<CSniperRoundCameraController>();
		}

		#endregion
	}
}
