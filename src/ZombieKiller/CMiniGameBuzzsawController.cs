/*
 * A timing mini game: an indicator turns at a fixed angular speed, and the player must press the
 * button while it lies inside a randomly placed green arc. InitializeMiniGame derives the speed
 * and arc size from the config and the number of games already played, then schedules DelayedStart
 * once the player has turned toward the enemy. DelayedStart places the arc and starts the wheel
 * sound loop. button_Press ends the game, won only when the indicator angle falls inside the arc.
 */
using SolvoTix;

namespace ZombieKiller {

	public class CMiniGameBuzzsawController : CMiniGameControllerBase {

	  [UnityEngine.SerializeField]
	  private UnityEngine.RectTransform indicator;
	  [UnityEngine.SerializeField]
	  private UnityEngine.UI.Image greenZone;
	  private float speedIndicator;
	  private float angleOfGreenZone;
	  private float actualIdicatorAngle;
	  private int greenZoneAngleOffset;
      private UnityEngine.AudioSource wheelLoop;

      private const float MIN_TIME_TO_PRESS_BUTTON = .5f;
      
      public override void Update() {
          // The speed is 0 before initialization and after EndGame, so the indicator stands still
          // then.
          actualIdicatorAngle += speedIndicator * CSingleton<SolvoTix.CTimer>.Instance.deltaTime;
          indicator.rotation = UnityEngine.Quaternion.Euler(0f, 0f, actualIdicatorAngle);
	    }

	    public override void InitializeMiniGame(CEnemyBase pEnemy, CConfigMiniGameBase miniGameConfig) {
			var config = (CConfigBuzzsawMiniGame) miniGameConfig;

			// After a loss the base class sets gameResult to false, and this instance then starts
			// no further games.
			if (!gameResult) {
				return;
			}

            var wait = CSingleton<CGameController>.Instance.playerController.LookAt(pEnemy.transform.position, .5f);
            enemy = pEnemy;
		    // gameCount is read before it is incremented, so the first game uses the base values.
		    // Speed 90 with increment 30 on the third game gives 90 + 2 * 30 = 150 degrees per
		    // second, which is then clamped to 20–720.
		    speedIndicator = config.speed + gameCount * config.speedIncrement;
		    angleOfGreenZone = config.angle + gameCount * config.angleIncrement;

		    speedIndicator = UnityEngine.Mathf.Clamp(speedIndicator, 20f, 720f);
		    angleOfGreenZone = UnityEngine.Mathf.Max(5f, angleOfGreenZone);

		    pushBackForce = config.pushBackForce;

		    gameCount += 1;

		    // The turn time that LookAt returns becomes the delay before the game starts.
		    CTimerExtensionsForMonoBehaviour.Timer(this, DelayedStart, wait, true);
        }

      public void button_Press() {
		    if (!isActive) {
			    return;
		    }

            // Presses within 0.5 s of unscaled time from the start are ignored.
            if (GetTimePassed() < MIN_TIME_TO_PRESS_BUTTON)
            {
                UnityEngine.Debug.Log("cant press button so soon");
                return;
            }

            EndGame(IsBuzzsawInGreenZone());


		    CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAdditionalSound2D(EGameEnemyAdditionalSounds.MiniGameBouzzsawButton);
	    }

	  protected override void DelayedStart() {
		  base.DelayedStart();

		  SetGreenZoneAngle();

          wheelLoop = CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAdditionalSound2D(EGameEnemyAdditionalSounds.MiniGameBouzzsawWheelLoop, true);
      }

      private void SetGreenZoneAngle() {
		    // The arc covers fillAmount of the full circle, so a 45-degree zone gives 0.125.
		    greenZone.fillAmount = angleOfGreenZone / 360f;
		    int fillOrigin = UnityEngine.Random.Range(0, 4);

		    greenZone.fillOrigin = fillOrigin;

		    // Each fill origin is paired with the indicator angle at which the filled arc ends;
		    // the arc spans angleOfGreenZone degrees below that angle.
		    switch (fillOrigin) {
		      case 0 :
		        greenZoneAngleOffset = 180;
		        break;
		      case 1 :
		        greenZoneAngleOffset = 270;
		        break;
		      case 2 :
		        greenZoneAngleOffset = 0;
		        break;
		      case 3 :
		        greenZoneAngleOffset = 90;
		        break;
		    }
	  }

      protected override void EndGame(bool pWin) {
            // This check runs before the sound is stopped, so in debug mode the loop and the
            // indicator keep going.
            if (CScriptableSingleton<CConfigDebug>.Instance.dontEndGame) {
                UnityEngine.Debug.Log("dontEndGame is active!");

                return;
            }

            if (wheelLoop != null) {
                wheelLoop.Stop();
            }

          speedIndicator = 0f;
          base.EndGame(pWin);
	  }

	  private bool IsBuzzsawInGreenZone() {
	    // Unity reports eulerAngles.z in the range 0 to 360.
	    float indicatorAngle = indicator.rotation.eulerAngles.z;
	    float minAngle = greenZoneAngleOffset - angleOfGreenZone;
	    float maxAngle = greenZoneAngleOffset;

	    return IsAngleBetween(minAngle, maxAngle, indicatorAngle);
	  }

	  private bool IsAngleBetween(float pMin, float pMax, float pTargetAngle) { 
	    if (pMin < 0f) {
	      // A negative lower bound wraps past 0. Offset 0 with a 45-degree arc gives min -45,
	      // which is tested as [315, 360] or [0, 0].
	      return IsAngleBetween(pMin + 360f, 360f, pTargetAngle) || IsAngleBetween(0f, pMax, pTargetAngle);
	    }
	    return pMin <= pTargetAngle && pTargetAngle <= pMax;
	  }

	}
}
