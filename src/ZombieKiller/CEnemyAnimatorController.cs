using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ZombieKiller
{
	/// <summary>
	/// Sets the parameters and layer weights of an enemy's Animator: a bool after a delay, a float or a layer weight blended over a time.
	/// The delays and blends run as coroutines on the owner; a new value for the same parameter or layer replaces the running one.
	/// </summary>
	public class CEnemyAnimatorController
	{
		#region Public

		public Animator animator;

		/// <summary>
		/// While false, no parameter or layer is changed (e.g. the terrorist just before it explodes).
		/// </summary>
		public bool canAnimate = true;

		#endregion

		#region Private

		private readonly MonoBehaviour owner;
		private readonly Transform transform;

		private readonly Dictionary<string, Coroutine> boolRoutines = new Dictionary<string, Coroutine>();
		private readonly Dictionary<string, Coroutine> floatRoutines = new Dictionary<string, Coroutine>();
		private readonly Dictionary<int, Coroutine> layerRoutines = new Dictionary<int, Coroutine>();

		#endregion

		#region Constructor

		public CEnemyAnimatorController(Animator pAnimator, MonoBehaviour pOwner, Transform pTransform)
		{
			this.animator = pAnimator;
			this.owner = pOwner;
			this.transform = pTransform;
		}

		#endregion

		#region Public methods

		public bool IsAssigned()
		{
			return this.animator != null && this.owner != null && this.transform != null;
		}

		/// <summary>
		/// Sets a bool parameter now, or after pDelay seconds.
		/// </summary>
		public void SetAnimatorBool(string pName, bool pValue, float pDelay = 0)
		{
			if (!this.CanSet())
			{
				return;
			}

			this.StopRoutine(this.boolRoutines, pName);

			if (pDelay <= 0 || !this.CanRunRoutine())
			{
				this.animator.SetBool(pName, pValue);
				return;
			}

			this.boolRoutines[pName] = this.owner.StartCoroutine(this.SetBoolLater(pName, pValue, pDelay));
		}

		/// <summary>
		/// Sets a float parameter now, or blends it from its current value to pValue over pDuration seconds.
		/// </summary>
		public void SetAnimatorFloat(string pName, float pValue, float pDuration = 0)
		{
			if (!this.CanSet())
			{
				return;
			}

			this.StopRoutine(this.floatRoutines, pName);

			if (pDuration <= 0 || !this.CanRunRoutine())
			{
				this.animator.SetFloat(pName, pValue);
				return;
			}

			this.floatRoutines[pName] = this.owner.StartCoroutine(this.BlendFloat(pName, pValue, pDuration));
		}

		/// <summary>
		/// Sets the weight of a layer now, or blends it from its current weight over pDuration seconds.
		/// </summary>
		public void SetAnimatorLayer(int pLayer, float pWeight = 1, float pDuration = 0)
		{
			if (!this.CanSet())
			{
				return;
			}

			this.StopRoutine(this.layerRoutines, pLayer);

			if (pDuration <= 0 || !this.CanRunRoutine())
			{
				this.animator.SetLayerWeight(pLayer, pWeight);
				return;
			}

			this.layerRoutines[pLayer] = this.owner.StartCoroutine(this.BlendLayer(pLayer, pWeight, pDuration));
		}

		public float GetAnimatorLayerWeight(int pLayer)
		{
			return this.animator != null ? this.animator.GetLayerWeight(pLayer) : 0;
		}

		/// <summary>
		/// Stops the running delays and blends and lets the enemy animate again. With pRebind the Animator also goes back
		/// to its default state and parameters (when the enemy comes out of the pool); without it (when it goes back) only
		/// the pending changes are dropped.
		/// </summary>
		public void ResetAnimatorValues(bool pRebind = true)
		{
			this.StopAllRoutines();
			this.canAnimate = true;

			if (this.animator == null)
			{
				return;
			}

			this.animator.speed = 1f;
			if (pRebind)
			{
				this.animator.Rebind();
			}
		}

		/// <summary>
		/// Drops the pending changes and changes no parameter until ResetAnimatorValues (the ragdoll takes over).
		/// </summary>
		public void StopAllAnimations()
		{
			this.StopAllRoutines();
			this.canAnimate = false;
		}

		#endregion

		#region Private methods

		private bool CanSet()
		{
			return this.canAnimate && this.animator != null;
		}

		private bool CanRunRoutine()
		{
			return this.owner != null && this.owner.isActiveAndEnabled;
		}

		private IEnumerator SetBoolLater(string pName, bool pValue, float pDelay)
		{
			yield return new WaitForSeconds(pDelay);

			this.boolRoutines.Remove(pName);
			if (this.CanSet())
			{
				this.animator.SetBool(pName, pValue);
			}
		}

		private IEnumerator BlendFloat(string pName, float pValue, float pDuration)
		{
			float tmpStart = this.animator.GetFloat(pName);
			float tmpTime = 0;

			while (tmpTime < pDuration)
			{
				tmpTime += Time.deltaTime;
				if (this.CanSet())
				{
					this.animator.SetFloat(pName, Mathf.Lerp(tmpStart, pValue, tmpTime / pDuration));
				}
				yield return null;
			}

			this.floatRoutines.Remove(pName);
		}

		private IEnumerator BlendLayer(int pLayer, float pWeight, float pDuration)
		{
			float tmpStart = this.animator.GetLayerWeight(pLayer);
			float tmpTime = 0;

			while (tmpTime < pDuration)
			{
				tmpTime += Time.deltaTime;
				if (this.CanSet())
				{
					this.animator.SetLayerWeight(pLayer, Mathf.Lerp(tmpStart, pWeight, tmpTime / pDuration));
				}
				yield return null;
			}

			this.layerRoutines.Remove(pLayer);
		}

		private void StopRoutine<TKey>(Dictionary<TKey, Coroutine> pRoutines, TKey pKey)
		{
			Coroutine tmpRoutine;
			if (pRoutines.TryGetValue(pKey, out tmpRoutine))
			{
				pRoutines.Remove(pKey);
				if (tmpRoutine != null && this.owner != null)
				{
					this.owner.StopCoroutine(tmpRoutine);
				}
			}
		}

		private void StopAllRoutines()
		{
			if (this.owner != null)
			{
				foreach (Coroutine tmpRoutine in this.boolRoutines.Values)
				{
					if (tmpRoutine != null) this.owner.StopCoroutine(tmpRoutine);
				}
				foreach (Coroutine tmpRoutine in this.floatRoutines.Values)
				{
					if (tmpRoutine != null) this.owner.StopCoroutine(tmpRoutine);
				}
				foreach (Coroutine tmpRoutine in this.layerRoutines.Values)
				{
					if (tmpRoutine != null) this.owner.StopCoroutine(tmpRoutine);
				}
			}
			this.boolRoutines.Clear();
			this.floatRoutines.Clear();
			this.layerRoutines.Clear();
		}

		#endregion
	}
}
