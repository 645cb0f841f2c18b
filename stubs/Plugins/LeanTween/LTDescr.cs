// Stand-in for LeanTween: LTDescr, one running tween and its chained settings.
using System;
using UnityEngine;

/// <summary>
/// One tween: what it drives, its timing, easing, loop and callbacks. The setters return the
/// tween itself so calls chain.
/// </summary>
public class LTDescr
{
	#region Fields

	/// <summary>
	/// Runs once when the tween ends (not when it is cancelled, unless cancel asks for it).
	/// </summary>
	public Action onComplete;

	private readonly GameObject target;
	private readonly bool hasTarget;
	private readonly float duration;
	private readonly Action onStart;
	private readonly Action<float> onRatio;

	private Action<float> onUpdateFloat;
	private float fromValue;
	private float toValue;
	private float delay;
	private float passed;
	private bool started;
	private LeanTweenType easeType = LeanTweenType.linear;
	private bool pingPong;
	private int loopsLeft;
	private bool backwards;
	private bool ignoreTimeScale;

	#endregion

	#region Constructors

	/// <summary>
	/// A tween on pTarget (null for one tied to no object) lasting pTime. pOnStart runs when the
	/// delay is over (to read the start values); pOnRatio gets the eased progress, 0 to 1.
	/// </summary>
	internal LTDescr(GameObject pTarget, float pTime, Action pOnStart, Action<float> pOnRatio)
	{
		this.target = pTarget;
		this.hasTarget = !ReferenceEquals(pTarget, null);
		this.duration = pTime;
		this.onStart = pOnStart;
		this.onRatio = pOnRatio;
	}

	#endregion

	#region Properties

	internal GameObject Target
	{
		get { return this.target; }
	}

	/// <summary>
	/// False once the tween has ended or was cancelled.
	/// </summary>
	internal bool IsActive { get; set; }

	/// <summary>
	/// True when the object the tween drives has been destroyed.
	/// </summary>
	internal bool IsTargetGone
	{
		get { return this.hasTarget && this.target == null; }
	}

	#endregion

	#region Setters

	public LTDescr setEase(LeanTweenType pEaseType)
	{
		this.easeType = pEaseType;
		return this;
	}

	public LTDescr setDelay(float pDelay)
	{
		this.delay = pDelay;
		return this;
	}

	/// <summary>
	/// Plays there and back again forever.
	/// </summary>
	public LTDescr setLoopPingPong()
	{
		return this.setLoopPingPong(-1);
	}

	/// <summary>
	/// Plays there and back again pLoops times, then completes; zero or less loops forever.
	/// </summary>
	public LTDescr setLoopPingPong(int pLoops)
	{
		this.pingPong = true;
		this.loopsLeft = pLoops > 0 ? pLoops : -1;
		return this;
	}

	public LTDescr setOnComplete(Action pOnComplete)
	{
		this.onComplete = pOnComplete;
		return this;
	}

	/// <summary>
	/// Called every frame with the current value of a value tween.
	/// </summary>
	public LTDescr setOnUpdate(Action<float> pOnUpdate)
	{
		this.onUpdateFloat = pOnUpdate;
		return this;
	}

	/// <summary>
	/// True: the tween runs on unscaled time, so it goes on while Time.timeScale is 0.
	/// </summary>
	public LTDescr setIgnoreTimeScale(bool pIgnoreTimeScale)
	{
		this.ignoreTimeScale = pIgnoreTimeScale;
		return this;
	}

	#endregion

	#region Internal methods

	/// <summary>
	/// Makes this a value tween from pFrom to pTo: the current value goes to the update callback.
	/// </summary>
	internal LTDescr SetValueRange(float pFrom, float pTo, Action<float> pOnUpdate)
	{
		this.fromValue = pFrom;
		this.toValue = pTo;
		this.onUpdateFloat = pOnUpdate;
		return this;
	}

	/// <summary>
	/// Advances the tween by one frame; returns true when it has ended (onComplete is then due).
	/// </summary>
	internal bool Advance()
	{
		float tmpDelta = this.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;

		if (this.delay > 0f)
		{
			this.delay -= tmpDelta;
			if (this.delay > 0f)
			{
				return false;
			}

			tmpDelta = -this.delay;
			this.delay = 0f;
		}

		if (!this.started)
		{
			this.started = true;
			if (this.onStart != null)
			{
				this.onStart();
			}
		}

		this.passed += tmpDelta;
		bool tmpEnded = this.duration <= 0f || this.passed >= this.duration;
		float tmpRatio = tmpEnded ? 1f : this.passed / this.duration;
		this.Apply(this.backwards ? 1f - tmpRatio : tmpRatio);

		if (!tmpEnded)
		{
			return false;
		}

		if (!this.pingPong)
		{
			return true;
		}

		if (this.backwards && this.loopsLeft > 0)
		{
			this.loopsLeft--;
			if (this.loopsLeft == 0)
			{
				return true;
			}
		}

		this.backwards = !this.backwards;
		this.passed = this.duration > 0f ? Mathf.Min(this.passed - this.duration, this.duration) : 0f;
		return false;
	}

	#endregion

	#region Private methods

	private void Apply(float pRatio)
	{
		float tmpEased = Ease(this.easeType, pRatio);

		if (this.onRatio != null)
		{
			this.onRatio(tmpEased);
		}

		if (this.onUpdateFloat != null)
		{
			this.onUpdateFloat(this.fromValue + (this.toValue - this.fromValue) * tmpEased);
		}
	}

	/// <summary>
	/// The standard easing curves: progress 0 to 1 in, eased progress out (elastic overshoots 1).
	/// </summary>
	private static float Ease(LeanTweenType pEaseType, float pRatio)
	{
		switch (pEaseType)
		{
			case LeanTweenType.easeInQuad:
				return pRatio * pRatio;
			case LeanTweenType.easeOutQuad:
				return -pRatio * (pRatio - 2f);
			case LeanTweenType.easeInOutQuad:
				return pRatio < 0.5f ? 2f * pRatio * pRatio : -1f + (4f - 2f * pRatio) * pRatio;
			case LeanTweenType.easeInCirc:
				return 1f - (float)Math.Sqrt(Math.Max(0f, 1f - pRatio * pRatio));
			case LeanTweenType.easeOutElastic:
				if (pRatio <= 0f || pRatio >= 1f)
				{
					return pRatio <= 0f ? 0f : 1f;
				}

				const float tmpPeriod = 0.3f;
				return (float)(Math.Pow(2.0, -10.0 * pRatio) * Math.Sin((pRatio - tmpPeriod / 4f) * (2.0 * Math.PI) / tmpPeriod)) + 1f;
			default:
				return pRatio;
		}
	}

	#endregion
}
