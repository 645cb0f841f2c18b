/*
 * Animates an Image with a pulsing scale (pump) and an up-and-down bob (jump), both driven by
 * LeanTween value tweens. The tweens only write target numbers into fields through setter
 * callbacks. Update copies those numbers into the transform while the matching running flags are
 * set. When automatic is on, effects start from Start and OnEnable and stop on OnDisable.
 * StopEffects cancels the looping tweens, then starts short tweens back to the initial values.
 * When those tweens complete, they clear the flags so Update stops writing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
public class CUIEffectAnimateComponent : CExtendedMonoBehaviour
{
	[SerializeField]
	[Tooltip("Reference to Image.")]
	private Image animatedImage;
	[SerializeField]
	private float initialScaleX = 1;
	[SerializeField]
	private float initialScaleY = 1;
	[SerializeField]
	[Tooltip("Image will pump in X axis +/- value.")]
	private float variableScaleX = 0.1f;
	[SerializeField]
	[Tooltip("Image will pump in Y axis +/- value.")]
	private float variableScaleY = 0.1f;
	[SerializeField]
	[Tooltip("Play effects automaticly or not.")]
	private bool automatic;

	[SerializeField]
	[Tooltip("Pump effect time of one pump .. scale x.")]
	private float pumpEffectTimeX = 1;
	[SerializeField]
	[Tooltip("Pump effect time of one pump .. scale y.")]
	private float pumpEffectTimeY = 1;
	[SerializeField]
	[Tooltip("Jump effect time.")]
	private float jumpEffectTime = 1;

	[SerializeField]
	[Tooltip("Image will be jumping in Y Axis by value.")]
	private float moveLocalPositionY;


	[Header("Effect Pump")]
	[SerializeField]
	[Tooltip("Play pump effect or not.")]
	private bool playPump;
	[Header("Effect Jump")]
	[SerializeField]
	[Tooltip("Play jump effect or not.")]
	private bool playJump;

	private bool running;
	private bool scaleXRunning;
	private bool scaleYRunning;
	private float localScaleX = 1;
	private float localScaleY = 1;
	private float initialPositionY;
	private float positionY;
	private bool moveYRunning;


	void Awake()
	{
		if (animatedImage == null)
		{
			animatedImage = GetComponent<Image>();
		}
		SolvoTix.CAssert.IsAssigned(animatedImage);
		// This is captured once, so the jump always bobs around the position the image had in
		// Awake.
		initialPositionY = animatedImage.gameObject.transform.GetComponent<RectTransform>().localPosition.y;
	}

	void Start()
	{
		InitializeEffects();
	}

	void Update()
	{
		if (scaleXRunning == true || scaleYRunning == true)
		{
			SetImageScale();
		}

		if (moveYRunning == true)
		{
			SetImagePosition();
		}
	}

	void OnEnable()
	{
		InitializeEffects();
	}

	void OnDisable()
	{
		StopEffects();
	}

	public void PlayEffects()
	{
		// The running flag stops looping tweens from stacking on the same object when PlayEffects
		// is called repeatedly.
		if (running == false)
		{
			running = true;
			if (playPump == true)
			{
				PlayPump();
			}

			if (playJump == true)
			{
				PlayJump();
			}
		}
	}

	public void StopEffects()
	{
		if (running == true)
		{
			LeanTween.cancel(animatedImage.gameObject);

			StopPump();
			StopJump();

			running = false;
		}
	}

	private void InitializeEffects()
	{
		if (automatic == false)
		{
			return;
		}

		// This check is skipped while running. On first enable, OnEnable starts the effects and
		// the Start call that follows returns here without adding duplicate tweens. The resets
		// make Update begin from the initial values, not from values left by an earlier run.
		if (running == false)
		{
			LeanTween.cancel(animatedImage.gameObject);
			localScaleX = initialScaleX;
			localScaleY = initialScaleY;
			positionY = initialPositionY;
			scaleXRunning = false;
			scaleYRunning = false;
			moveYRunning = false;
			PlayEffects();
		}
	}

	private void PlayPump()
	{
		scaleXRunning = true;
		scaleYRunning = true;
		// Ping-pongs between the initial value minus and plus the variation. For example, initial
		// 1, variable 0.1 and time 1 swing the scale from 0.9 to 1.1 and back, one leg per second.
		LeanTween.value(animatedImage.gameObject, SetLocalScaleX, initialScaleX - variableScaleX, initialScaleX + variableScaleX, pumpEffectTimeX).setLoopPingPong();
		LeanTween.value(animatedImage.gameObject, SetLocalScaleY, initialScaleY - variableScaleY, initialScaleY + variableScaleY, pumpEffectTimeY).setLoopPingPong();
	}

	private void StopPump()
	{
		// StopEffects starts these tweens after LeanTween.cancel, so they are not cancelled. They
		// ease from the current scale to the initial scale in half the pump time, and Update keeps
		// applying them until completion clears the flag.
		LeanTween.value(animatedImage.gameObject, SetLocalScaleX, animatedImage.gameObject.transform.localScale.x, initialScaleX, pumpEffectTimeX / 2).setOnComplete(() =>
		{
			scaleXRunning = false;
		});
		LeanTween.value(animatedImage.gameObject, SetLocalScaleY, animatedImage.gameObject.transform.localScale.y, initialScaleY, pumpEffectTimeY / 2).setOnComplete(() =>
		{
			scaleYRunning = false;
		});
	}

	private void SetLocalScaleX(float localX)
	{
		localScaleX = localX;
	}

	private void SetLocalScaleY(float localY)
	{
		localScaleY = localY;
	}

	private void SetImageScale()
	{
		animatedImage.gameObject.transform.localScale = new Vector2(localScaleX, localScaleY);
	}

	private void PlayJump()
	{
		moveYRunning = true;
		// Bobs up from the Awake position by moveLocalPositionY and back. For example, a start of
		// 0, an offset of 20 and a time of 1 move y from 0 to 20 and back to 0, one leg per
		// second.
		LeanTween.value(animatedImage.gameObject, SetPositionY, initialPositionY, initialPositionY + moveLocalPositionY, jumpEffectTime).setLoopPingPong();
	}

	private void StopJump()
	{
		// Returns the image from its current y to the Awake y in half the jump time. Clearing
		// moveYRunning on completion lets Update apply the final position before it stops.
		LeanTween.value(animatedImage.gameObject, SetPositionY, animatedImage.gameObject.transform.GetComponent<RectTransform>().localPosition.y, initialPositionY, jumpEffectTime / 2).setOnComplete(() =>
		{
			moveYRunning = false;
		});
	}

	private void SetPositionY(float pPositionY)
	{
		positionY = pPositionY;
	}

	private void SetImagePosition()
	{
		// Keeps the current x and writes only the tweened y.
		animatedImage.gameObject.transform.GetComponent<RectTransform>().localPosition = new Vector2(animatedImage.gameObject.transform.GetComponent<RectTransform>().localPosition.x, positionY);
	}
}
}
