// Stand-in for LeanTween: the tween engine (static calls start tweens; a hidden object runs them every frame).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts tweens and runs them. The first call creates a hidden "~LeanTween" object (kept across
/// scenes) whose Update advances every tween by the frame's time.
/// </summary>
public class LeanTween : MonoBehaviour
{
	#region Fields

	private static readonly List<LTDescr> tweens = new List<LTDescr>();
	private static LeanTween runner;

	#endregion

	#region Unity methods

	private void Update()
	{
		if (runner != this)
		{
			return;
		}

		LTDescr[] tmpTweens = tweens.ToArray();
		for (int i = 0; i < tmpTweens.Length; i++)
		{
			LTDescr tmpTween = tmpTweens[i];
			if (!tmpTween.IsActive)
			{
				continue;
			}

			if (tmpTween.IsTargetGone)
			{
				Remove(tmpTween);
				continue;
			}

			if (tmpTween.Advance())
			{
				Remove(tmpTween);
				if (tmpTween.onComplete != null)
				{
					tmpTween.onComplete();
				}
			}
		}
	}

	private void OnDestroy()
	{
		if (runner == this)
		{
			runner = null;
			foreach (LTDescr tmpTween in tweens)
			{
				tmpTween.IsActive = false;
			}

			tweens.Clear();
		}
	}

	#endregion

	#region Value tweens

	/// <summary>
	/// Tweens a float from pFrom to pTo over pTime; the value goes to pOnUpdate every frame.
	/// </summary>
	public static LTDescr value(GameObject pGameObject, Action<float> pOnUpdate, float pFrom, float pTo, float pTime)
	{
		return Add(new LTDescr(pGameObject, pTime, null, null).SetValueRange(pFrom, pTo, pOnUpdate));
	}

	/// <summary>
	/// Tweens a float from pFrom to pTo over pTime; the value goes to the callback of setOnUpdate.
	/// </summary>
	public static LTDescr value(GameObject pGameObject, float pFrom, float pTo, float pTime)
	{
		return Add(new LTDescr(pGameObject, pTime, null, null).SetValueRange(pFrom, pTo, null));
	}

	public static LTDescr value(GameObject pGameObject, Action<Vector2> pOnUpdate, Vector2 pFrom, Vector2 pTo, float pTime)
	{
		return Add(new LTDescr(pGameObject, pTime, null, (float pRatio) =>
		{
			if (pOnUpdate != null)
			{
				pOnUpdate(pFrom + (pTo - pFrom) * pRatio);
			}
		}));
	}

	/// <summary>
	/// Calls pCallback once after pDelay seconds.
	/// </summary>
	public static LTDescr delayedCall(float pDelay, Action pCallback)
	{
		return Add(new LTDescr(null, pDelay, null, null).setOnComplete(pCallback));
	}

	#endregion

	#region Transform tweens

	public static LTDescr move(GameObject pGameObject, Vector3 pTo, float pTime)
	{
		Transform tmpTransform = pGameObject.transform;
		Vector3 tmpFrom = Vector3.zero;
		return Add(new LTDescr(pGameObject, pTime,
			() => { tmpFrom = tmpTransform.position; },
			(float pRatio) => { tmpTransform.position = Lerp(tmpFrom, pTo, pRatio); }));
	}

	public static LTDescr moveLocal(GameObject pGameObject, Vector3 pTo, float pTime)
	{
		Transform tmpTransform = pGameObject.transform;
		Vector3 tmpFrom = Vector3.zero;
		return Add(new LTDescr(pGameObject, pTime,
			() => { tmpFrom = tmpTransform.localPosition; },
			(float pRatio) => { tmpTransform.localPosition = Lerp(tmpFrom, pTo, pRatio); }));
	}

	public static LTDescr moveLocalY(GameObject pGameObject, float pTo, float pTime)
	{
		Transform tmpTransform = pGameObject.transform;
		float tmpFrom = 0f;
		return Add(new LTDescr(pGameObject, pTime,
			() => { tmpFrom = tmpTransform.localPosition.y; },
			(float pRatio) =>
			{
				Vector3 tmpPosition = tmpTransform.localPosition;
				tmpPosition.y = tmpFrom + (pTo - tmpFrom) * pRatio;
				tmpTransform.localPosition = tmpPosition;
			}));
	}

	/// <summary>
	/// Turns the object to the world Euler angles pTo, each axis the short way round.
	/// </summary>
	public static LTDescr rotate(GameObject pGameObject, Vector3 pTo, float pTime)
	{
		Transform tmpTransform = pGameObject.transform;
		Vector3 tmpFrom = Vector3.zero;
		Vector3 tmpTo = pTo;
		return Add(new LTDescr(pGameObject, pTime,
			() =>
			{
				tmpFrom = tmpTransform.eulerAngles;
				tmpTo = ShortestAngles(tmpFrom, pTo);
			},
			(float pRatio) => { tmpTransform.eulerAngles = Lerp(tmpFrom, tmpTo, pRatio); }));
	}

	/// <summary>
	/// Turns the object to the local Euler angles pTo, each axis the short way round.
	/// </summary>
	public static LTDescr rotateLocal(GameObject pGameObject, Vector3 pTo, float pTime)
	{
		Transform tmpTransform = pGameObject.transform;
		Vector3 tmpFrom = Vector3.zero;
		Vector3 tmpTo = pTo;
		return Add(new LTDescr(pGameObject, pTime,
			() =>
			{
				tmpFrom = tmpTransform.localEulerAngles;
				tmpTo = ShortestAngles(tmpFrom, pTo);
			},
			(float pRatio) => { tmpTransform.localEulerAngles = Lerp(tmpFrom, tmpTo, pRatio); }));
	}

	public static LTDescr rotateX(GameObject pGameObject, float pTo, float pTime)
	{
		return RotateAxis(pGameObject, true, pTo, pTime);
	}

	public static LTDescr rotateY(GameObject pGameObject, float pTo, float pTime)
	{
		return RotateAxis(pGameObject, false, pTo, pTime);
	}

	/// <summary>
	/// Turns the object by pAngle degrees about its own axis pAxis.
	/// </summary>
	public static LTDescr rotateAround(GameObject pGameObject, Vector3 pAxis, float pAngle, float pTime)
	{
		Transform tmpTransform = pGameObject.transform;
		Quaternion tmpFrom = Quaternion.identity;
		return Add(new LTDescr(pGameObject, pTime,
			() => { tmpFrom = tmpTransform.rotation; },
			(float pRatio) => { tmpTransform.rotation = tmpFrom * Quaternion.AngleAxis(pAngle * pRatio, pAxis); }));
	}

	public static LTDescr scale(GameObject pGameObject, Vector3 pTo, float pTime)
	{
		Transform tmpTransform = pGameObject.transform;
		Vector3 tmpFrom = Vector3.one;
		return Add(new LTDescr(pGameObject, pTime,
			() => { tmpFrom = tmpTransform.localScale; },
			(float pRatio) => { tmpTransform.localScale = Lerp(tmpFrom, pTo, pRatio); }));
	}

	#endregion

	#region Colour tweens

	/// <summary>
	/// Fades the alpha of the UI graphics on the rect and its children to pTo.
	/// </summary>
	public static LTDescr alpha(RectTransform pRectTransform, float pTo, float pTime)
	{
		Graphic[] tmpGraphics = new Graphic[0];
		float tmpFrom = 1f;
		return Add(new LTDescr(pRectTransform.gameObject, pTime,
			() =>
			{
				tmpGraphics = pRectTransform.GetComponentsInChildren<Graphic>();
				tmpFrom = tmpGraphics.Length > 0 ? tmpGraphics[0].color.a : 1f;
			},
			(float pRatio) =>
			{
				float tmpAlpha = tmpFrom + (pTo - tmpFrom) * pRatio;
				foreach (Graphic tmpGraphic in tmpGraphics)
				{
					if (tmpGraphic != null)
					{
						Color tmpColor = tmpGraphic.color;
						tmpColor.a = tmpAlpha;
						tmpGraphic.color = tmpColor;
					}
				}
			}));
	}

	/// <summary>
	/// Tweens the colour of the object's renderer material to pTo.
	/// </summary>
	public static LTDescr color(GameObject pGameObject, Color pTo, float pTime)
	{
		Renderer tmpRenderer = null;
		Color tmpFrom = pTo;
		return Add(new LTDescr(pGameObject, pTime,
			() =>
			{
				tmpRenderer = pGameObject.GetComponent<Renderer>();
				if (tmpRenderer != null)
				{
					tmpFrom = tmpRenderer.material.color;
				}
			},
			(float pRatio) =>
			{
				if (tmpRenderer != null)
				{
					tmpRenderer.material.color = new Color(
						tmpFrom.r + (pTo.r - tmpFrom.r) * pRatio,
						tmpFrom.g + (pTo.g - tmpFrom.g) * pRatio,
						tmpFrom.b + (pTo.b - tmpFrom.b) * pRatio,
						tmpFrom.a + (pTo.a - tmpFrom.a) * pRatio);
				}
			}));
	}

	#endregion

	#region Control

	/// <summary>
	/// Stops every tween on the object, without their onComplete.
	/// </summary>
	public static void cancel(GameObject pGameObject)
	{
		cancel(pGameObject, false);
	}

	/// <summary>
	/// Stops every tween on the object; with pCallOnComplete their onComplete runs.
	/// </summary>
	public static void cancel(GameObject pGameObject, bool pCallOnComplete)
	{
		CheckWorld();
		if (ReferenceEquals(pGameObject, null))
		{
			return;
		}

		foreach (LTDescr tmpTween in tweens.ToArray())
		{
			if (tmpTween.IsActive && ReferenceEquals(tmpTween.Target, pGameObject))
			{
				Remove(tmpTween);
				if (pCallOnComplete && tmpTween.onComplete != null)
				{
					tmpTween.onComplete();
				}
			}
		}
	}

	#endregion

	#region Private methods

	private static LTDescr Add(LTDescr pTween)
	{
		CheckWorld();
		if (runner == null)
		{
			GameObject tmpHolder = new GameObject("~LeanTween");
			tmpHolder.hideFlags = HideFlags.HideAndDontSave;
			DontDestroyOnLoad(tmpHolder);
			runner = tmpHolder.AddComponent<LeanTween>();
		}

		pTween.IsActive = true;
		tweens.Add(pTween);
		return pTween;
	}

	/// <summary>
	/// A runner destroyed without its OnDestroy means a fresh world: its tweens went with it.
	/// </summary>
	private static void CheckWorld()
	{
		if (!ReferenceEquals(runner, null) && runner == null)
		{
			foreach (LTDescr tmpTween in tweens)
			{
				tmpTween.IsActive = false;
			}

			tweens.Clear();
			runner = null;
		}
	}

	private static void Remove(LTDescr pTween)
	{
		pTween.IsActive = false;
		tweens.Remove(pTween);
	}

	/// <summary>
	/// Turns one world Euler angle (x when pAroundX, else y) to pTo, the short way round.
	/// </summary>
	private static LTDescr RotateAxis(GameObject pGameObject, bool pAroundX, float pTo, float pTime)
	{
		Transform tmpTransform = pGameObject.transform;
		float tmpFrom = 0f;
		float tmpTo = pTo;
		return Add(new LTDescr(pGameObject, pTime,
			() =>
			{
				tmpFrom = pAroundX ? tmpTransform.eulerAngles.x : tmpTransform.eulerAngles.y;
				tmpTo = tmpFrom + DeltaAngle(tmpFrom, pTo);
			},
			(float pRatio) =>
			{
				Vector3 tmpAngles = tmpTransform.eulerAngles;
				float tmpAngle = tmpFrom + (tmpTo - tmpFrom) * pRatio;
				if (pAroundX)
				{
					tmpAngles.x = tmpAngle;
				}
				else
				{
					tmpAngles.y = tmpAngle;
				}

				tmpTransform.eulerAngles = tmpAngles;
			}));
	}

	private static Vector3 Lerp(Vector3 pFrom, Vector3 pTo, float pRatio)
	{
		return new Vector3(
			pFrom.x + (pTo.x - pFrom.x) * pRatio,
			pFrom.y + (pTo.y - pFrom.y) * pRatio,
			pFrom.z + (pTo.z - pFrom.z) * pRatio);
	}

	private static Vector3 ShortestAngles(Vector3 pFrom, Vector3 pTo)
	{
		return new Vector3(
			pFrom.x + DeltaAngle(pFrom.x, pTo.x),
			pFrom.y + DeltaAngle(pFrom.y, pTo.y),
			pFrom.z + DeltaAngle(pFrom.z, pTo.z));
	}

	/// <summary>
	/// The signed difference from one angle to another, in -180..180 degrees.
	/// </summary>
	private static float DeltaAngle(float pFrom, float pTo)
	{
		float tmpDelta = (pTo - pFrom) % 360f;
		if (tmpDelta > 180f)
		{
			tmpDelta -= 360f;
		}
		else if (tmpDelta < -180f)
		{
			tmpDelta += 360f;
		}

		return tmpDelta;
	}

	#endregion
}
