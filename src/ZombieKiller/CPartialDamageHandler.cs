/*
 * Tracks damage for one body-part collider of an enemy. Every hit is forwarded to the whole-body
 * CMainDamageHandler, while the part keeps its own health to drive its visuals. Init wires
 * references and resets the visuals for reuse, and InitHealth sizes the part's health as a share
 * of the body's. RecievePartialDamage is the main path: it scales push force, counts statistics
 * and headshots, forwards damage, swaps in bloody meshes via DisruptBodyPart, and calls Destroy
 * once the part's health runs out or the enemy has died. Destroy drops the part, shows a skeleton,
 * can force a crawl state and hides the mesh. HitPosition spawns pooled blood effects separately
 * from the damage path.
 */
using UnityEngine;
using SolvoTix;

namespace ZombieKiller
{
	[RequireComponent(typeof(BoxCollider))]
	public class CPartialDamageHandler : CExtendedMonoBehaviour
	{
		[SerializeField]
		private EBodyPart bodyPart;

		[Tooltip("Naloaduje se ze stejného objektu.")]
		private BoxCollider bodyCollider;

		[Tooltip("Reference na damage handler celé postavy.")]
		[SerializeField]
		public CMainDamageHandler mainDamageHandler;

		[Tooltip("Pokud je na stejném objektu, přiřadí se sám.")]
		[SerializeField]
		private Renderer meshRenderer;

		[Tooltip("Extra krvavá část těla, která se zobrazí po částečném poranění. Po zničení odpadne")]
		[SerializeField]
		private GameObject bloodyPart_A;

		/// <summary>
		/// True when at least one bloody part object is assigned; computed in Init.
		/// </summary>
		private bool hasExtraBloodyParts;

		[Tooltip("Extra krvavá část těla, která se zobrazí po částečném poranění. Při dalším poškození zmizí.")]
		[SerializeField]
		private GameObject bloodyPart_B;

		[SerializeField]
		private bool affectsModelPart;

		[Tooltip("Část modelu, která bude ovivněna poškozením této části těla. Pokud model obsahuje 2 bloody parts, tato se poškodí jako první.")]
		[SerializeField]
		private CDamagableModelPart affectedModelPart_first;

		[Tooltip("Část modelu, která bude ovivněna poškozením této části těla. Pokud model obsahuje 2 bloody parts, tato se poškodí jako druhá.")]
		[SerializeField]
		private CDamagableModelPart affectedModelPart_second;

		[Tooltip("Může tato část odpadnout na zem")]
		[SerializeField]
		private bool canFallOff = true;

		[Tooltip("Kostra, která se aktivuje po zničení této části. Je třeba definovat, pokud kostra překrývá zdravou část těla a musí být defaultně skryta.")]
		[SerializeField]
		private GameObject skeleton;

		[Tooltip("Životy této části těla.")]
		[SerializeField]
		private int maxHealth;

		[SerializeField]
		private int currentHealth;

		[Tooltip("Může být tato část zničena (vizuálně) - např.deaktivace Rendereru")]
		[SerializeField]
		private bool destructable = true;

		[Tooltip("Bude přijímat damage i po zničení.")]
		[SerializeField]
		private bool recieveDamageAfterDesctruction = true;

		[SerializeField]
		private bool destroyed;

		[SerializeField]
		private CFallenBodyPart fallenPart;

		private const float HIT_FORCE = 2f;

		private const int MAX_FALL_FORCE = 300;

		/// <summary>
		/// Doubles the damage of local headshots and is exposed through GetHeadshotMultiplier.
		/// </summary>
		private const int HEADSHOT_MULTIPLIER = 2;

		private int debugDamage = 10;

		/// <summary>
		/// Runs on every spawn. It resolves missing references from this object, then restores an
		/// intact look: renderer and collider on, destroyed cleared, and bloody parts and skeleton
		/// hidden. The asserts for fallenPart and the second model part apply only when the
		/// matching options are set.
		/// </summary>
		public void Init()
		{
			if (bodyCollider == null)
			{
				bodyCollider = GetComponent<BoxCollider>();
			}
			if (meshRenderer == null)
			{
				meshRenderer = GetComponent<Renderer>();
			}
			if (affectsModelPart)
			{
				CAssert.IsAssigned(affectedModelPart_first);
				if (bloodyPart_B != null)
				{
					CAssert.IsAssigned(affectedModelPart_second);
				}
			}
			CAssert.IsAssigned(mainDamageHandler);
			CAssert.IsAssigned(bodyCollider);
			CAssert.IsAssigned(meshRenderer);
			if (canFallOff)
			{
				CAssert.IsAssigned(fallenPart);
				fallenPart.Init(base.transform);
			}
			hasExtraBloodyParts = ((bloodyPart_A != null) || (bloodyPart_B != null));
			base.gameObject.SetActive(true);
			if (meshRenderer == null)
			{
				meshRenderer = GetComponent<Renderer>();
			}
			meshRenderer.enabled = true;
			destroyed = false;
			bodyCollider.enabled = true;
			if (hasExtraBloodyParts)
			{
				SetBloodyPartActive(bloodyPart_A, false);
				SetBloodyPartActive(bloodyPart_B, false);
			}
			if (skeleton != null)
			{
				skeleton.SetActive(false);
			}
		}

		public void OnReturnToPool()
		{
			if (fallenPart != null)
			{
				fallenPart.Reinit();
			}
		}

		/// <summary>
		/// pHealthPercentage is a percent of the whole body's max health, truncated to int; e.g. a
		/// body max of 250 at 30 gives 75.
		/// </summary>
		public void InitHealth(int pHealthPercentage)
		{
			maxHealth = (int)(mainDamageHandler.MaxHealth() * (pHealthPercentage / 100f));
			currentHealth = maxHealth;
		}

		public void RecievePartialDamage(int pDamage, Vector3 normalizedDirectionalVectorHit = default(Vector3), float hitForce = 0f, bool pDamageFromPlayerWeapon = false, bool useStatistics = true, int multipleBulletsResistanceDivider = 1, bool pCanDamageEnemy = true, bool pPlayerIsLocal = true)
		{
			// Parts set to ignore hits after destruction return once their health is spent; other
			// parts keep forwarding damage to the whole body.
			if (currentHealth <= 0 && !recieveDamageAfterDesctruction)
			{
				return;
			}
			// Push goes against the normalized hit direction, scaled by the raw hit force unless a
			// player weapon recomputes it below.
			Vector3 pushForce = -normalizedDirectionalVectorHit * hitForce;
			if (pDamageFromPlayerWeapon)
			{
				float enemyHitForceResistance = mainDamageHandler.enemyScript.enemyHitForceResistance;
				// Only the resistance is divided by the bullet divider. Example: force 500,
				// resistance 100, divider 2: 500 - 100 exceeds 300, so force becomes 250, then 250
				// - 50 gives 200. A negative result is clamped to 0.
				if (hitForce - enemyHitForceResistance > 300f)
				{
					hitForce /= 2f;
				}
				float effectiveHitForce = hitForce - enemyHitForceResistance / multipleBulletsResistanceDivider;
				if (effectiveHitForce <= 0f)
				{
					effectiveHitForce = 0f;
				}
				pushForce = -normalizedDirectionalVectorHit * effectiveHitForce;
				if (pCanDamageEnemy && CScriptableSingleton<CConfigDebug>.Instance.kill1shotWithPlayerWeapon)
				{
					// Debug one-shot: damage is at least 100 and always one above the body's
					// current health.
					pDamage = Mathf.Max(mainDamageHandler.CurrentHealth() + 1, 100);
				}
			}
			// Statistics and headshot doubling also run for a hit that lands within 0.1 seconds
			// after death.
			if (mainDamageHandler.enemyScript.isAlive || mainDamageHandler.enemyScript.deathTime > Time.time - 0.1f)
			{
				if (useStatistics && pPlayerIsLocal && mainDamageHandler.enemyScript.recieveReward)
				{
					EvaluationStatistics();
				}
				if (IsHeadshot() && pCanDamageEnemy && pPlayerIsLocal)
				{
					pDamage *= HEADSHOT_MULTIPLIER;
					if (mainDamageHandler.enemyScript.recieveReward)
					{
						CSingleton<CZombieKiller>.Instance.googlePlayServices.IncrementAchievement("YOUR_HEADSHOT_ACHIEVEMENT_ID", 1);
					}
				}
			}
			// The body handler receives the damage before PushBody and WasLastHit read its health,
			// and before the part's own health is reduced.
			mainDamageHandler.RecieveDamage(bodyPart, pDamage, pCanDamageEnemy);
			mainDamageHandler.PushBody(pushForce, WasLastHit(pDamage));
			currentHealth -= pDamage;
			if (pCanDamageEnemy && hasExtraBloodyParts)
			{
				DisruptBodyPart();
			}
			// Zero damage never destroys the part, even on a dead enemy.
			if (pDamage > 0 && (currentHealth <= 0 || !mainDamageHandler.enemyScript.isAlive))
			{
				Destroy(pushForce);
			}
		}

		public bool IsHeadshot()
		{
			if (bodyPart != EBodyPart.Head)
			{
				return bodyPart == EBodyPart.Head2;
			}
			return true;
		}

		public int GetHeadshotMultiplier()
		{
			return HEADSHOT_MULTIPLIER;
		}

		private void EvaluationStatistics()
		{
			if (mainDamageHandler.enemyScript.recieveReward)
			{
				if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
				{
					CSingleton<CGameController>.Instance.hud.evaluationMultiplayerController.AddHitsStat();
				}
				else
				{
					CSingleton<CGameController>.Instance.hud.evaluationController.AddHitsStat();
				}
				if (bodyPart == EBodyPart.Head || bodyPart == EBodyPart.Head2)
				{
					if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
					{
						CSingleton<CGameController>.Instance.hud.evaluationMultiplayerController.AddHeadshotsStat();
					}
					else
					{
						CSingleton<CGameController>.Instance.hud.evaluationController.AddHeadshotsStat();
					}
				}
			}
		}

		/// <summary>
		/// True only when the body's health is below zero yet adding pDamage back makes it
		/// positive; e.g. health -15 with damage 40 gives 25. Health of exactly 0 returns false.
		/// </summary>
		private bool WasLastHit(int pDamage)
		{
			if (mainDamageHandler.CurrentHealth() < 0)
			{
				return mainDamageHandler.CurrentHealth() + pDamage > 0;
			}
			return false;
		}

		public void HitPosition(Vector3 pPoint, bool pAdjustNumberOfParticles = false, float pParticlesPercentage = 0f)
		{
			DoHitEffects(pPoint, pAdjustNumberOfParticles, pParticlesPercentage);
		}

		public void FadeOut()
		{
			// Tweens the material colour's alpha to 0 over one second.
			Color color = meshRenderer.material.color;
			color.a = 0f;
			LeanTween.color(base.gameObject, color, 1f);
		}

		/// <summary>
		/// Hit effects also respect recieveDamageAfterDesctruction. The blood pool id depends on
		/// head hit and boss: 4 for a boss head, 2 for other heads, 3 for a boss body part, 1
		/// otherwise.
		/// </summary>
		private void DoHitEffects(Vector3 pPosition, bool pAdjustNumberOfParticles, float pParticlesPercentage)
		{
			if (currentHealth <= 0 && !recieveDamageAfterDesctruction)
			{
				return;
			}
			CSingleton<CZombieKiller>.Instance.soundManager.PlayEnemyAttackSound3D(EGameEnemyAttackSounds.BloodSplash, mainDamageHandler.enemyScript.audioHandle);
			GameObject blood;
			if (bodyPart == EBodyPart.Head || bodyPart == EBodyPart.Head2)
			{
				if (mainDamageHandler.enemyScript.isBoss)
				{
					blood = CSingleton<CZombieKiller>.Instance.poolManager.Blood.Get<CBloodPoolId>(4, true).gameObject;
				}
				else
				{
					blood = CSingleton<CZombieKiller>.Instance.poolManager.Blood.Get<CBloodPoolId>(2, true).gameObject;
				}
			}
			else if (mainDamageHandler.enemyScript.isBoss)
			{
				blood = CSingleton<CZombieKiller>.Instance.poolManager.Blood.Get<CBloodPoolId>(3, true).gameObject;
			}
			else
			{
				blood = CSingleton<CZombieKiller>.Instance.poolManager.Blood.Get<CBloodPoolId>(1, true).gameObject;
			}
			// Scales the counts of the first burst and replaces all bursts with it; e.g. 20 to 40
			// at 0.5 becomes 10 to 20, truncated to short.
			if (pAdjustNumberOfParticles)
			{
				ParticleSystem bloodParticles = blood.GetComponent<ParticleSystem>();
				ParticleSystem.Burst burst = bloodParticles.emission.GetBurst(0);
				bloodParticles.emission.SetBursts(new ParticleSystem.Burst[1]
				{
					new ParticleSystem.Burst(burst.time, (short)(burst.minCount * pParticlesPercentage), (short)(burst.maxCount * pParticlesPercentage))
				});
			}
			blood.transform.position = pPosition;
			blood.transform.rotation = Random.rotation;
			CSingleton<CZombieKiller>.Instance.poolManager.ReturnToPoolInTime(CSingleton<CZombieKiller>.Instance.poolManager.Blood, blood, 1.2f);
			blood.SetActive(true);
		}

		/// <summary>
		/// Runs once per spawn; the destroyed flag blocks repeats until Init clears it.
		/// </summary>
		private void Destroy(Vector3 pForce)
		{
			if (destroyed)
			{
				return;
			}
			destroyed = true;
			if (CScriptableSingleton<CConfigDebug>.Instance.debug)
			{
				Debug.Log(bodyPart + " destroyed");
			}
			if (canFallOff)
			{
				FallOff(pForce);
			}
			if (skeleton != null)
			{
				skeleton.SetActive(true);
			}
			switch (bodyPart)
			{
			case EBodyPart.L_Thight:
			case EBodyPart.L_Leg:
			case EBodyPart.R_Thight:
			case EBodyPart.R_Leg:
				// Losing a leg on a crawl-capable enemy disables walking. In multiplayer, only the
				// master changes the state and sends it, and the other clients apply it through
				// ClientChangeState; on those clients this branch changes nothing.
				if (mainDamageHandler.enemyScript.canCrawl)
				{
					mainDamageHandler.enemyScript.canWalk = false;
					if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
					{
						if (CSingleton<CZombieKiller>.Instance.photonController.IsMaster)
						{
							mainDamageHandler.enemyScript.movementController.ChangeState(false, 0.5f);
							mainDamageHandler.enemyScript.rpcMaster.SendChangeState(false);
							if (mainDamageHandler.enemyScript.isAlive)
							{
								mainDamageHandler.UpdateHealthBar();
							}
						}
					}
					else
					{
						mainDamageHandler.enemyScript.movementController.ChangeState(false, 0.5f);
					}
				}
				break;
			}
			if (destructable)
			{
				if (meshRenderer == null)
				{
					Debug.Log(base.gameObject.name + " - " + bodyPart);
				}
				meshRenderer.enabled = false;
				if (hasExtraBloodyParts)
				{
					SetBloodyPartActive(bloodyPart_A, false);
					SetBloodyPartActive(bloodyPart_B, false);
				}
				AffectModelPart(1);
				AffectModelPart(2);
			}
		}

		private void DisruptBodyPart()
		{
			if (!destroyed)
			{
				// Health ratio bands, e.g. with max 90: at 50 (0.56) both bloody parts show. At 20
				// (0.22), with a second part assigned, only part A shows and the first model part
				// is affected. Above two thirds nothing changes.
				if ((float)currentHealth / maxHealth < 0.33333334f && bloodyPart_B != null)
				{
					meshRenderer.enabled = false;
					SetBloodyPartActive(bloodyPart_A, true);
					SetBloodyPartActive(bloodyPart_B, false);
					AffectModelPart(1);
				}
				else if ((float)currentHealth / maxHealth < 0.6666667f)
				{
					meshRenderer.enabled = false;
					SetBloodyPartActive(bloodyPart_A, true);
					SetBloodyPartActive(bloodyPart_B, true);
				}
			}
		}

		/// <summary>
		/// Index 1 relies on affectedModelPart_first, which Init asserts; index 2 is optional.
		/// </summary>
		private void AffectModelPart(int pIndex)
		{
			if (!affectsModelPart)
			{
				return;
			}
			switch (pIndex)
			{
			case 1:
				affectedModelPart_first.Affect();
				break;
			case 2:
				if (affectedModelPart_second != null)
				{
					affectedModelPart_second.Affect();
				}
				break;
			}
		}

		private void SetBloodyPartActive(GameObject pBloodyPart, bool pValue)
		{
			if (pBloodyPart != null)
			{
				pBloodyPart.SetActive(pValue);
			}
		}

		/// <summary>
		/// An assigned fallen part handles the drop. Otherwise a physics copy of bloody part A, or
		/// of this object, is built under the game controller's bodyparts.
		/// </summary>
		private void FallOff(Vector3 pForce)
		{
			if (fallenPart != null)
			{
				fallenPart.FallOff(pForce);
				return;
			}
			GameObject sourcePart = (hasExtraBloodyParts ? bloodyPart_A : base.gameObject);
			GameObject fallenCopy = Object.Instantiate(sourcePart, sourcePart.transform.position, sourcePart.transform.rotation, CSingleton<CGameController>.Instance.bodyparts);
			fallenCopy.layer = 13;
			fallenCopy.SetActive(true);
			fallenCopy.name += " [fallen at " + Time.time + " | day = " + CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapDay() + "]";
			// The copy must not take damage, so both damage components are removed from it.
			Object.Destroy(fallenCopy.GetComponent<CPartialDamageHandler>());
			Object.Destroy(fallenCopy.GetComponent<CDamageHandlerFromHittable>());
			Renderer copyRenderer = fallenCopy.GetComponent<Renderer>();
			// Swaps a skinned renderer for a static MeshFilter and MeshRenderer with the same
			// shared mesh and material; the MeshRenderer lookup below depends on this.
			if (copyRenderer is SkinnedMeshRenderer)
			{
				fallenCopy.AddComponent<MeshFilter>().mesh = fallenCopy.GetComponent<SkinnedMeshRenderer>().sharedMesh;
				fallenCopy.AddComponent<MeshRenderer>().material = fallenCopy.GetComponent<SkinnedMeshRenderer>().material;
				fallenCopy.GetComponent<SkinnedMeshRenderer>().enabled = false;
				Object.Destroy(copyRenderer);
			}
			fallenCopy.GetComponent<MeshRenderer>().enabled = true;
			if (fallenCopy.GetComponent<BoxCollider>() == null)
			{
				fallenCopy.AddComponent<BoxCollider>();
			}
			fallenCopy.GetComponent<BoxCollider>().enabled = false;
			this.Timer(delegate
			{
				fallenCopy.GetComponent<BoxCollider>().enabled = true;
			}, 0.2f);
			fallenCopy.AddComponent<Rigidbody>();
			// The force always points upward and its length is capped at 300; e.g. (0, -400, 300)
			// becomes (0, 400, 300), length 500, then is scaled by 300/500 to (0, 240, 180).
			pForce.y = Mathf.Abs(pForce.y);
			if (pForce.magnitude > MAX_FALL_FORCE)
			{
				pForce /= pForce.magnitude / MAX_FALL_FORCE;
			}
			fallenCopy.GetComponent<Rigidbody>().AddForce(pForce);
			if (!recieveDamageAfterDesctruction)
			{
				bodyCollider.enabled = false;
			}
			// Scheduled on the game controller rather than on this component; the copy starts
			// fading after 5 seconds.
			CSingleton<CGameController>.Instance.Timer(delegate
			{
				FadeOutFallenBodyPart(fallenCopy);
			}, 5f);
		}

		/// <summary>
		/// Makes the rigidbody kinematic so the tween can move the copy without physics
		/// interfering, sinks it 2 units over 2 seconds, then destroys it.
		/// </summary>
		private void FadeOutFallenBodyPart(GameObject pFallenBodyPart)
		{
			if (!pFallenBodyPart.activeSelf)
			{
				Debug.LogError(pFallenBodyPart.name + " is inactive! This should not be called!");
				return;
			}
			pFallenBodyPart.GetComponent<Rigidbody>().isKinematic = true;
			LeanTween.moveLocalY(pFallenBodyPart, pFallenBodyPart.transform.localPosition.y - 2f, 2f).setOnComplete((System.Action)delegate
			{
				Object.Destroy(pFallenBodyPart);
			});
		}
	}
}
