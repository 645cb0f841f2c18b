/*
 * Runs the bonus round intro cutscene. PlayWelcomeAnimation detaches the player camera and drives
 * it with the cutscene animator. It also hides the HUD and weapon camera, holds back the enemy
 * wave start and fades the screen. After 2.5 seconds, players at level 20 or above can skip by
 * clicking, which fades for 2 seconds and then calls SwitchBackToPlayerCamera. Without a skip, the
 * camera component added by SetCameraController can make that call by name.
 * SwitchBackToPlayerCamera returns the camera to the player's head, restores input and the HUD,
 * and starts the held wave; a flag lets it run once per instance.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using SolvoTix;

namespace ZombieKiller
{
	public class CBonusRoundController : CExtendedMonoBehaviour
	{
		[SerializeField]
		[Tooltip( "Pod objektem Canvas. Na zachycení kliku hráče na obrazovku pro přeskočení intra." )]
		private Button blackScreen;

		[SerializeField]
		[Tooltip( "Animátor pro cut scénu." )]
		private RuntimeAnimatorController animatorController;

		protected Camera playerCamera;

		private Camera weaponCamera;

		protected CBonusRoundCameraController cameraController;

		[System.NonSerialized]
		public GameObject screenFade;

		/// <summary>
		/// True only between SetSkipIntroOption enabling the skip and the first skip or camera
		/// switch; Update polls the left mouse button only while it is set.
		/// </summary>
		private bool canSkipCutscene;

		/// <summary>
		/// Set at the end of SwitchBackToPlayerCamera and never cleared, so later calls from the
		/// skip timer or the camera component return at once.
		/// </summary>
		private bool isBackToPlayerCamera = false;

		private void Awake( )
		{
			CAssert.IsAssigned( blackScreen );
			CAssert.IsAssigned( animatorController );
			
			// Keeps the skip prompt in the current language; OnDestroy removes this handler.
			CSingleton<CTranslation>.Instance.OnLanguageChanged += OnLanguageChanged;
		}

		private void Update()
		{
			if( canSkipCutscene && ( Input.GetMouseButtonDown(0) ) )
			{
				SkipCutScene( );
			}
		}

		private void OnDestroy( )
		{
			// Unsubscribes only while the translation singleton still exists.
			if (!CSingleton<CTranslation>.IsNull)
			{
				CSingleton<CTranslation>.Instance.OnLanguageChanged -= OnLanguageChanged;
			}
		}
		
		private void SetSkipIntroOption( )
		{
			// Below player level 20 no skip is offered and the cutscene runs to the end.
			if ( CSingleton<CZombieKiller>.Instance.GetPlayerData( ).GetLevel( ) < 20 )
			{
				return;
			}
			
			if ( !CAssert.IsNull( cameraController ) )
			{
				canSkipCutscene = true;
				CSingleton<CGameController>.Instance.hud.inGameMessage.SetActive( true );
			
				RefreshMessage( );
				// A click on the black screen button also skips. The listener stays attached until
				// SwitchBackToPlayerCamera removes all listeners.
				blackScreen.interactable            = true;
				blackScreen.GetComponent<Image>( ).raycastTarget = true;
				blackScreen.onClick.AddListener( SkipCutScene );
			}
		}

		private void OnLanguageChanged( CTranslation pTranslationText )
		{
			RefreshMessage( );
		}

		private void RefreshMessage( )
		{
			CSingleton<CGameController>.Instance.hud.inGameMessage.SetText(CSingleton<CTranslation>.Instance.GetText("MainMenu.BonusRound.SkipIntro"));
		}

		public void SkipCutScene()
		{
			CSingleton<CGameController>.Instance.hud.inGameMessage.SetActive( false );
			
			if ( !CAssert.IsNull( cameraController ) )
			{
				blackScreen.GetComponent<Image>().raycastTarget = false;
				CSingleton<CGameController>.Instance.playerController.ScreenFade(false, 2f, false );
				
				// Waits the same 2 seconds as the fade before swapping cameras.
				this.Timer(SwitchBackToPlayerCamera, 2f );
			}
			else
			{
				Debug.LogError( "@@@ cameraController is NULL" );
			}
			
			// Cleared even when cameraController is null, so a later click does not retry the
			// skip.
			canSkipCutscene = false;
		}

		public virtual void PlayWelcomeAnimation(bool pAllowSkipIntro = true)
		{
			CSingleton<CGameController>.Instance.OnSpecialRoundVideoStart(true);
			
			playerCamera = CSingleton<CGameController>.Instance.fpsCamera;
			weaponCamera = CSingleton<CGameController>.Instance.weaponCamera;

			Animator cameraAnimator = playerCamera.GetComponent<Animator>();

			cameraAnimator.runtimeAnimatorController = animatorController;
			cameraAnimator.enabled = true;
			CSingleton<CGameController>.Instance.playerController.cameraShaker.enabled = false;
			// Unparented so the cutscene animation moves the camera independently of the player
			// body.
			playerCamera.transform.parent = null;

			SetCameraController();

			CSingleton<CGameController>.Instance.playerController.EnableTouchController(false);
			weaponCamera.enabled = false;

			CSingleton<CGameController>.Instance.hud.SetHudComponentsVisible(false, 0);

			// Enemy waves wait until DelayedStartGame is called in SwitchBackToPlayerCamera.
			CSingleton<CGameController>.Instance.enemyWaveController.startGameDelayed = true;

			if ( CSingleton<CGameController>.Instance.playerController.screenFade != null )
			{
				CSingleton<CGameController>.Instance.playerController.screenFade.SetActive( true );
			}
			
			CSingleton<CGameController>.Instance.playerController.ScreenFade(true, 3f, false);

			if ( pAllowSkipIntro )
			{
				// The skip prompt appears 2.5 seconds into the intro, and only when the caller
				// allows it.
				this.Timer( SetSkipIntroOption, 2.5f );
			}
		}

		public virtual void SwitchBackToPlayerCamera()
		{
			if( isBackToPlayerCamera )
			{
				return;
			}
			
			// Stops the black screen from catching clicks once gameplay resumes.
			blackScreen.GetComponent<Image>().raycastTarget = false;
			blackScreen.onClick.RemoveAllListeners();
			
			CSingleton<CGameController>.Instance.hud.inGameMessage.SetActive( false );
			
			playerCamera = CSingleton<CGameController>.Instance.fpsCamera;
			weaponCamera = CSingleton<CGameController>.Instance.weaponCamera;

			CSingleton<CGameController>.Instance.playerController.EnableTouchController(true);
			
			Animator cameraAnimator = playerCamera.GetComponent<Animator>();

			cameraAnimator.enabled = false;
			// Reattached to the player head with zero local offset and rotation, which undoes the
			// cutscene's transform changes.
			playerCamera.transform.parent = CSingleton<CGameController>.Instance.playerController.head;
			playerCamera.transform.localPosition = Vector3.zero;
			playerCamera.transform.localRotation = Quaternion.identity;
			
			CSingleton<CGameController>.Instance.playerController.cameraShaker.enabled = true;
			weaponCamera.enabled = true;

			CSingleton<CGameController>.Instance.hud.SetHudComponentsVisible(true, 0);
			
			CSingleton<CGameController>.Instance.enemyWaveController.DelayedStartGame();
			CSingleton<CGameController>.Instance.playerController.screenFade.SetActive( true );
			CSingleton<CGameController>.Instance.playerController.ScreenFade(true, 1.5f, true);
			
			CSingleton<CGameController>.Instance.OnSpecialRoundVideoStart(false);

			canSkipCutscene = false;
			this.isBackToPlayerCamera   = true;	
		}

		protected virtual void SetCameraController()
		{
			// Virtual so subclasses can attach a camera component that calls back into their own
			// round controller.
			cameraController = playerCamera.gameObject.AddComponent<CBonusRoundCameraController>();
		}
	}
}
