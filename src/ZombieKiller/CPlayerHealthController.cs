/*
 * Holds the local player's health in obscured ints. Damage follows RecieveHit to AddHealth to
 * SetHealth to OnHealthChanged, which updates the HUD, lets the master broadcast the absolute
 * value, and starts the death sequence once. In multiplayer a non-master forwards increments with
 * AddPlayerHealth and the master answers with a timestamped SyncPlayerHealth; CGhost on the
 * receiving client passes both back into this class.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using SolvoTix;
using System.Collections;

namespace ZombieKiller {

	public class CPlayerHealthController : CHitHandler {
		public ObscuredInt maxHealth = 100;
		public ObscuredInt health = 100;

		[SerializeField] CPainHUD painHud;

		[SerializeField] [Tooltip("Povinné. Drncání kamery při útoku.")] 
		public CCameraShaker cameraShaker;
		[SerializeField] [Tooltip("Head animator")]
		Animator headAnimator;
		[SerializeField] float shakeDuration, shakeSpeed, shakeMagnitude;
		bool deathAnimationPlayed = false;
		float lastTimestamp;

		public override void RecieveHit(int pDamage, Transform pSource, bool pShowPainHud = true, bool pShowShake = true, bool pApplyDamage = true) {
			if (pApplyDamage) {
				// With the debug immortality flag or in the tutorial no health is taken, but the
				// pain HUD and shake still play.
				if (!CConfigDebug.Instance.immortality &&
				    CSingleton<CZombieKiller>.Instance.gameModeType != EGameModeType.TutorialGameMode) {
					AddHealth(-pDamage);
				}
			}
			if (pShowPainHud) {
				// Damage is scaled so 100 maps to 1.0; for example, 25 becomes 0.25.
				float tRelativeTo100 = pDamage / 100f;
				painHud.HudDamageApply(pSource, tRelativeTo100);
				if (pShowShake && CSingleton<CZombieKiller>.Instance.levelController.GetCurrentLevelType() != ELevelType.Sniper) {
					cameraShaker.Shake(shakeDuration, shakeSpeed, shakeMagnitude);
				}
			}
		}

		public override Transform GetHitTransform() {
			return CSingleton<CGameController>.Instance.playerController.head;
		}

		public override Vector3 GetPositionInfrontOf(float pDistance) {
			// pDistance blends from this object's position toward the player controller's
			// position.
			Vector3 tPosition = transform.position + (CSingleton<CGameController>.Instance.playerController.transform.position - transform.position) * pDistance;
			return tPosition;
		}

		public bool IsAlive() {
			return health > 0;
		}

		public bool CanHealPlayer() {
			if (health < maxHealth) {
				return true;
			}
			else {
				// At full health the player sees a 2-second tooltip and the heal is refused.
				CSingleton<CGameController>.Instance.hud.tooltipController.AddTooltip(CSingleton<CTranslation>.Instance.GetText("Tooltip.FullHealth"), 2f);
				return false;
			}
		}

		public void SetHealth(int pHealth, float pTimestamp = -1) {
			// A timestamp of -1 marks a local change and skips the check. A remote sync older than
			// the last one is dropped: with a last value of 12.5, an incoming 12.0 is ignored.
			if (pTimestamp > -1 && pTimestamp < lastTimestamp) {
				Debug.Log("timestamp is older than last recieved: "+pTimestamp + " / " + lastTimestamp);
				return;
			}

			lastTimestamp = pTimestamp;
			// Health is capped at maxHealth but not floored, so it can go below zero, and IsAlive
			// tests for > 0.
			health = Mathf.Min(maxHealth, pHealth);
			OnHealthChanged();
		}

		void OnHealthChanged() {
			CSingleton<CGameController>.Instance.hud.SetHealthByPercent(health);
			if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode && CSingleton<CZombieKiller>.Instance.photonController.IsMaster) {
				CSingleton<CGameController>.Instance.playerObject.PlayerPhotonView.RPC("SyncPlayerHealth", PhotonTargets.Others, (int)health, Time.time);
			}
			// deathAnimationPlayed makes the death sequence run once even when later changes leave
			// health at or below zero.
			if (!deathAnimationPlayed && !IsAlive()) {
				CSingleton<CGameController>.Instance.playerController.gameplayAnalyzer.PlayerDied();
				PlayDeadAnimation();
				CSingleton<CGameController>.Instance.playerController.DeactivatePlayer();
				CSingleton<CGameController>.Instance.EndGame(false, 2f, false);
				deathAnimationPlayed = true;
			}
		}

		public void AddHealth(int pHealthIncrement) {
			SetHealth(health+pHealthIncrement, -1f);
			// A non-master sends the increment rather than a total, so the master applies it to
			// its own value and then broadcasts the result.
			if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode && !CSingleton<CZombieKiller>.Instance.photonController.IsMaster) {
				CSingleton<CGameController>.Instance.playerObject.PlayerPhotonView.RPC("AddPlayerHealth", PhotonTargets.Others, pHealthIncrement);
			}
		}

    void PlayDeadAnimation() {
      // Random.Range with ints excludes the upper bound, so the type is 1, 2 or 3.
      int type = UnityEngine.Random.Range(1, 4);

      if (CSingleton<CZombieKiller>.Instance.levelController
        .GetCurrentLevelType() != ELevelType.Sniper) {
        this.headAnimator.enabled = true;
        this.headAnimator.SetInteger("deadType", type);
      }

      this.BleedOut();

      float alpha = 0.8f;
      CSingleton<CGameController>.Instance.playerController.SetBlackScreenAlpha(alpha, 2f);
    }

    void BleedOut() {
      int duration = 2;
      // Takes one head pond and ten body particles from the blood pool. Each follows the head for
      // the duration and returns to the pool after 2 s.
      for (int i = 0; i < 1; i++) {
        var p = CSingleton<CZombieKiller>.Instance.poolManager.Blood
          .Get((int)EBlood.HeadshotPlayer, true);
        var pond = p.gameObject;
        StartCoroutine(AttachToHead(pond, duration));
        pond.transform.rotation = Quaternion.Euler(Vector3.forward);

        CSingleton<CZombieKiller>.Instance.poolManager.ReturnToPoolInTime(
          CSingleton<CZombieKiller>.Instance.poolManager.Blood, pond, duration);
        pond.SetActive(true);
      }

      for (int i = 0; i < 10; i++) {
        var p = CSingleton<CZombieKiller>.Instance.poolManager.Blood
          .Get((int)EBlood.BodyPlayer, true);
        var blood = p.gameObject;
        StartCoroutine(AttachToHead(blood, duration));
        blood.transform.rotation = UnityEngine.Random.rotation;

        CSingleton<CZombieKiller>.Instance.poolManager.ReturnToPoolInTime(
          CSingleton<CZombieKiller>.Instance.poolManager.Blood, blood, duration);
        blood.SetActive(true);
      }
    }

    IEnumerator AttachToHead(GameObject pGo, float pTime) {
      float time = 0;
      // Time is counted in 0.1 s steps, so a 2 s duration moves the object 20 times.
      while (time < pTime ) {
        pGo.transform.position = CSingleton<CGameController>.Instance.playerController.head.position;
        float freq = 0.1f;
        time += freq;
        yield return new WaitForSeconds(freq);
      }
    }
	}
}
