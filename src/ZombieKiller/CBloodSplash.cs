/*
 * Restores pooled blood-splash objects to their starting state between uses. OnPoolInit reads the
 * blood kind from the CBloodPoolId component on the same object. For Headshot, HeadshotBoss, Body
 * and BodyBoss it saves the time and counts of the particle system's first emission burst. When
 * the object goes back to the pool, Reset writes that burst back for the same four kinds. For
 * every kind it also zeroes any Rigidbody velocity and sets rotation to identity. Reset relies on
 * the values saved in OnPoolInit, so the pool must initialise an object before returning it.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
public class CBloodSplash : MonoBehaviour, IPoolable
{
	public void OnPoolInit()
	{
		this.cBloodPoolId = base.GetComponent<CBloodPoolId>();
		// The pool id is cast straight to EBlood, so the ids handed out by CBloodPoolId line up
		// with the enum values.
		this.blood = (EBlood)this.cBloodPoolId.GetId();
		switch (this.blood)
		{
		case EBlood.Headshot:
		case EBlood.HeadshotBoss:
		case EBlood.Body:
		case EBlood.BodyBoss:
			this.GetParticleSystemValues();
				break;
		case EBlood.HeadshotPlayer:
			break;
		case EBlood.BodyPlayer:
			break;
		case EBlood.DeathBoss:
				break;
		case EBlood.Swipe:
				break;
		}
	}

	public void OnReturnToPool()
	{
		this.Reset();
	}

	public void OnGetFromPool()
	{
	}

	private void GetParticleSystemValues()
	{
		ParticleSystem particles = base.GetComponent<ParticleSystem>();
		// Only burst index 0 is recorded; any later bursts are not saved.
		ParticleSystem.Burst burst = particles.emission.GetBurst(0);
		this.origEmissionTime = burst.time;
		this.origMinCount = burst.minCount;
		this.origMaxCount = burst.maxCount;
	}

	private void SetParticleSystemOriginalValues()
	{
		ParticleSystem particles = base.GetComponent<ParticleSystem>();
		// SetBursts replaces the whole burst list, leaving exactly one burst built from the saved
		// time, min and max counts.
		particles.emission.SetBursts(new ParticleSystem.Burst[]
		{
			new ParticleSystem.Burst(this.origEmissionTime, this.origMinCount, this.origMaxCount)
		});
	}

	private void Reset()
	{
		switch (this.blood)
		{
		case EBlood.Headshot:
		case EBlood.HeadshotBoss:
		case EBlood.Body:
		case EBlood.BodyBoss:
			this.SetParticleSystemOriginalValues();
				break;
		case EBlood.HeadshotPlayer:
			break;
		case EBlood.BodyPlayer:
			break;
		case EBlood.DeathBoss:
				break;
		case EBlood.Swipe:
				break;
		}

		if (base.GetComponent<Rigidbody>() != null)
		{
			base.GetComponent<Rigidbody>().velocity = Vector3.zero;
		}

		base.transform.rotation = Quaternion.identity;
	}

	private EBlood blood;

	private CBloodPoolId cBloodPoolId;

	private float origEmissionTime;

	private short origMinCount;

	private short origMaxCount;
}
}
