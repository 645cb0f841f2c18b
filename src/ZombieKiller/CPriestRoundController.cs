/*
 * Plays the priest cutscene. StartPriestScene fades to black, turns off aiming, input and the HUD,
 * and schedules EndPriestScene. Once the fade ends, StartAnimation plays the cutscene sound,
 * resets the player's rotation, fades back in and sets the priest animator bool for one second.
 * EndPriestScene restores input and the HUD, hides the boss welcome, ends the special round state,
 * starts fight music and turns aiming back on.
 */
using UnityEngine;
using SolvoTix;

namespace ZombieKiller
{
	public class CPriestRoundController : MonoBehaviour
	{
		[SerializeField]
		private Animator playerHeadAnimator;

		[SerializeField]
		private AnimationClip priestAnimation;

		public void StartPriestScene()
		{
			// StartAnimation runs as the callback once the black screen reaches full alpha.
			CSingleton<CGameController>.Instance.playerController.SetBlackScreenAlpha( 1f, 1f, StartAnimation );
			CSingleton<CGameController>.Instance.playerController.ActivateThrowableWeaponAim( false );
			CSingleton<CGameController>.Instance.hud.sniperModeSliderController.ResetSliderToDefault();
			CSingleton<CGameController>.Instance.playerController.EnableTouchController( false );
				
			CSingleton<CGameController>.Instance.hud.SetHudComponentsVisible( false );
			CSingleton<CGameController>.Instance.OnSpecialRoundVideoStart( true );

			// Example: a 4 second clip ends the scene 5 seconds after this call. The time is
			// counted from here, not from the end of the fade.
			float delay = priestAnimation.length + 1f;
			
			this.Timer( EndPriestScene, delay );
		}

		private void StartAnimation()
		{
			CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAdditionalSound2D( EGameEnemyAdditionalSounds.BossPriestCutscene );
			
			CSingleton<CGameController>.Instance.fpsTouchController.ResetPlayerRotation();
			CSingleton<CGameController>.Instance.playerController.SetBlackScreenAlpha( 0f, 1f );

			CPlayerAnimator animator = CSingleton<CGameController>.Instance.playerController.playerAnimator;
			
			animator.EnableAnimator( true );
			animator.SetBool("priest", true);

			// The bool is cleared after one second so the transition to the priest animation
			// triggers once.
			this.Timer(() =>
			{
				animator.SetBool("priest", false);
			}, 1f );
		}
		
		private void EndPriestScene()
		{
			CSingleton<CGameController>.Instance.playerController.EnableTouchController( true );
			CSingleton<CGameController>.Instance.hud.SetHudComponentsVisible( true );
			
			CSingleton<CGameController>.Instance.hud.levelWelcome.bossWelcome.SetActive( false );
			
			CSingleton<CGameController>.Instance.OnSpecialRoundVideoStart( false );

			CSingleton<CZombieKiller>.Instance.soundManager.StartFightMusicWithTween();
			
			CSingleton<CGameController>.Instance.playerController.ActivateThrowableWeaponAim( true );
		}
	}
}
