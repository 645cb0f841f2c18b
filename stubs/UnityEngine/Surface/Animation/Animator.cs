// Stand-in for the UnityEngine Animator family (Animator, AnimatorStateInfo, RuntimeAnimatorController, AnimatorOverrideController, StateMachineBehaviour, AnimationClip): parameters and a per-layer state clock, no poses.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AnimatorUpdateMode { Normal = 0, UnscaledTime = 2 }

	/// <summary>The state a layer is in and how far through it.</summary>
	public struct AnimatorStateInfo
	{
		internal int m_FullPath;
		internal int m_Name;
		internal float m_NormalizedTime;

		public bool IsName(string pName) { int tmpHash = Animator.StringToHash(pName); return tmpHash == this.m_FullPath || tmpHash == this.m_Name; }
		public int shortNameHash { get { return this.m_Name; } }
		public float normalizedTime { get { return this.m_NormalizedTime; } }
	}

	/// <summary>Base of animation assets.</summary>
	public class Motion : Object
	{
	}

	/// <summary>An animation clip: its length (no curves are played).</summary>
	public sealed class AnimationClip : Motion
	{
		public AnimationClip() { }

		/// <summary>Seconds; settable here since clips are not imported.</summary>
		public float length { get; set; } = 1f;
	}

	/// <summary>An animator controller: its clips and, here, the state behaviours a host attaches to states.</summary>
	public class RuntimeAnimatorController : Object
	{
		private AnimationClip[] m_Clips = new AnimationClip[0];
		internal readonly List<KeyValuePair<int, StateMachineBehaviour>> m_Behaviours = new List<KeyValuePair<int, StateMachineBehaviour>>();

		/// <summary>The clips the controller uses (settable here, since controllers are not imported).</summary>
		public virtual AnimationClip[] animationClips
		{
			get { return (AnimationClip[])this.m_Clips.Clone(); }
			set { this.m_Clips = value ?? new AnimationClip[0]; }
		}

		internal virtual List<KeyValuePair<int, StateMachineBehaviour>> Behaviours { get { return this.m_Behaviours; } }
	}

	/// <summary>A controller that plays another controller with some clips replaced.</summary>
	public class AnimatorOverrideController : RuntimeAnimatorController
	{
		private readonly Dictionary<AnimationClip, AnimationClip> m_Overrides = new Dictionary<AnimationClip, AnimationClip>();

		public AnimatorOverrideController() { }

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }

		public override AnimationClip[] animationClips
		{
			get
			{
				if (this.runtimeAnimatorController == null)
					return new AnimationClip[0];
				AnimationClip[] tmpClips = this.runtimeAnimatorController.animationClips;
				for (int tmpI = 0; tmpI < tmpClips.Length; tmpI++)
					tmpClips[tmpI] = this[tmpClips[tmpI]];
				return tmpClips;
			}
			set { }
		}

		internal override List<KeyValuePair<int, StateMachineBehaviour>> Behaviours
		{
			get { return this.runtimeAnimatorController != null ? this.runtimeAnimatorController.Behaviours : this.m_Behaviours; }
		}

		/// <summary>The clip that replaces pOriginal (pOriginal itself when it is not overridden).</summary>
		public AnimationClip this[AnimationClip pOriginal]
		{
			get
			{
				AnimationClip tmpOverride;
				return pOriginal != null && this.m_Overrides.TryGetValue(pOriginal, out tmpOverride) && tmpOverride != null ? tmpOverride : pOriginal;
			}
			set { if (pOriginal != null) this.m_Overrides[pOriginal] = value; }
		}
	}

	/// <summary>A script attached to animator states; the Animator calls it when a state is entered or left.</summary>
	public abstract class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator pAnimator, AnimatorStateInfo pStateInfo, int pLayerIndex) { }
		public virtual void OnStateExit(Animator pAnimator, AnimatorStateInfo pStateInfo, int pLayerIndex) { }
	}

	/// <summary>
	/// Plays animator states. It keeps the parameters that are set and, per layer, the current state and a clock:
	/// normalizedTime advances by elapsed time * speed / length (the length of the controller's clip named like
	/// the state, else 1 second). No poses are computed.
	/// </summary>
	public class Animator : Behaviour
	{
		/// <summary>The state of one layer.</summary>
		private class CLayerState
		{
			public string layerName;
			public int stateHash;
			public int fullPathHash;
			public float normalizedAtStart;
			public float startClock;
			public float length = 1f;
			public float weight;
		}

		private readonly Dictionary<int, object> m_Parameters = new Dictionary<int, object>();
		private readonly List<CLayerState> m_Layers = new List<CLayerState>();
		private RuntimeAnimatorController m_Controller;
		private float m_Speed = 1f;
		/// <summary>Animator time: real time scaled by speed.</summary>
		private float m_ClockBase;
		private float m_ClockTimeAtBase;

		public Animator() { this.ResetLayers(); }

		#region Hashes
		private static readonly uint[] s_CrcTable = BuildCrcTable();

		private static uint[] BuildCrcTable()
		{
			uint[] tmpTable = new uint[256];
			for (uint tmpI = 0; tmpI < 256; tmpI++)
			{
				uint tmpC = tmpI;
				for (int tmpK = 0; tmpK < 8; tmpK++)
					tmpC = (tmpC & 1) != 0 ? 0xEDB88320u ^ (tmpC >> 1) : tmpC >> 1;
				tmpTable[tmpI] = tmpC;
			}
			return tmpTable;
		}

		/// <summary>A stable id for a state or parameter name (CRC-32 of its UTF-8 bytes).</summary>
		public static int StringToHash(string pName)
		{
			uint tmpCrc = 0xFFFFFFFFu;
			foreach (byte tmpByte in System.Text.Encoding.UTF8.GetBytes(pName ?? string.Empty))
				tmpCrc = s_CrcTable[(tmpCrc ^ tmpByte) & 0xFF] ^ (tmpCrc >> 8);
			return (int)(tmpCrc ^ 0xFFFFFFFFu);
		}
		#endregion

		#region Settings
		public RuntimeAnimatorController runtimeAnimatorController
		{
			get { return this.m_Controller; }
			set
			{
				if (ReferenceEquals(this.m_Controller, value))
					return;
				this.m_Controller = value;
				this.ResetLayers();
			}
		}

		public float speed
		{
			get { return this.m_Speed; }
			set { this.Rebase(); this.m_Speed = value; }
		}

		public AnimatorUpdateMode updateMode
		{
			get { return this.m_UpdateMode; }
			set { this.Rebase(); this.m_UpdateMode = value; this.m_ClockTimeAtBase = this.Now; }
		}

		private AnimatorUpdateMode m_UpdateMode;
		#endregion

		#region Clock
		private float Now { get { return this.m_UpdateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledTime : Time.time; } }

		/// <summary>Seconds of animation played so far.</summary>
		private float Clock { get { return this.m_ClockBase + (this.Now - this.m_ClockTimeAtBase) * this.m_Speed; } }

		private void Rebase()
		{
			this.m_ClockBase = this.Clock;
			this.m_ClockTimeAtBase = this.Now;
		}

		private void ResetLayers()
		{
			this.m_Layers.Clear();
			CLayerState tmpBase = new CLayerState();
			tmpBase.layerName = "Base Layer";
			tmpBase.weight = 1f;
			this.m_Layers.Add(tmpBase);
		}

		private CLayerState Layer(int pLayerIndex)
		{
			int tmpIndex = pLayerIndex < 0 ? 0 : pLayerIndex;
			while (this.m_Layers.Count <= tmpIndex)
			{
				CLayerState tmpLayer = new CLayerState();
				tmpLayer.layerName = "Layer " + this.m_Layers.Count;
				this.m_Layers.Add(tmpLayer);
			}
			return this.m_Layers[tmpIndex];
		}

		private float ClipLength(int pStateHash)
		{
			if (this.m_Controller == null)
				return 1f;
			foreach (AnimationClip tmpClip in this.m_Controller.animationClips)
				if (tmpClip != null && StringToHash(tmpClip.name) == pStateHash && tmpClip.length > 0f)
					return tmpClip.length;
			return 1f;
		}

		private AnimatorStateInfo Info(CLayerState pLayer)
		{
			AnimatorStateInfo tmpInfo = new AnimatorStateInfo();
			tmpInfo.m_Name = pLayer.stateHash;
			tmpInfo.m_FullPath = pLayer.fullPathHash;
			tmpInfo.m_NormalizedTime = pLayer.stateHash == 0 ? 0f : pLayer.normalizedAtStart + (this.Clock - pLayer.startClock) / pLayer.length;
			return tmpInfo;
		}
		#endregion

		#region States
		public float GetLayerWeight(int pLayerIndex) { return this.Layer(pLayerIndex).weight; }
		public void SetLayerWeight(int pLayerIndex, float pWeight) { this.Layer(pLayerIndex).weight = pWeight; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int pLayerIndex) { return this.Info(this.Layer(pLayerIndex)); }

		public void Play(string pStateName) { this.Play(StringToHash(pStateName), -1, float.NegativeInfinity); }
		public void Play(string pStateName, int pLayer, float pNormalizedTime) { this.Play(StringToHash(pStateName), pLayer, pNormalizedTime); }

		/// <summary>Enters the state at pNormalizedTime (negative infinity: from the start, or where it is when already in it).</summary>
		public void Play(int pStateNameHash, int pLayer, float pNormalizedTime)
		{
			int tmpLayerIndex = pLayer < 0 ? 0 : pLayer;
			CLayerState tmpLayer = this.Layer(tmpLayerIndex);
			bool tmpSame = tmpLayer.stateHash == pStateNameHash;
			if (tmpSame && float.IsNegativeInfinity(pNormalizedTime))
				return;
			if (!tmpSame && tmpLayer.stateHash != 0)
				this.NotifyStates(tmpLayer.stateHash, tmpLayerIndex, false);
			tmpLayer.stateHash = pStateNameHash;
			tmpLayer.fullPathHash = StringToHash(tmpLayer.layerName + "." + this.NameOf(pStateNameHash));
			tmpLayer.length = this.ClipLength(pStateNameHash);
			tmpLayer.normalizedAtStart = float.IsNegativeInfinity(pNormalizedTime) ? 0f : pNormalizedTime;
			tmpLayer.startClock = this.Clock;
			if (!tmpSame)
				this.NotifyStates(pStateNameHash, tmpLayerIndex, true);
		}

		/// <summary>Back to the default state with the parameters cleared, as after a rebind.</summary>
		public void Rebind()
		{
			this.m_Parameters.Clear();
			this.ResetLayers();
		}

		private string NameOf(int pHash)
		{
			if (this.m_Controller != null)
				foreach (AnimationClip tmpClip in this.m_Controller.animationClips)
					if (tmpClip != null && StringToHash(tmpClip.name) == pHash)
						return tmpClip.name;
			return pHash.ToString();
		}

		private void NotifyStates(int pStateHash, int pLayerIndex, bool pEnter)
		{
			if (this.m_Controller == null)
				return;
			AnimatorStateInfo tmpInfo = this.Info(this.Layer(pLayerIndex));
			foreach (KeyValuePair<int, StateMachineBehaviour> tmpPair in this.m_Controller.Behaviours.ToArray())
			{
				if (tmpPair.Key != pStateHash || tmpPair.Value == null)
					continue;
				if (pEnter)
					tmpPair.Value.OnStateEnter(this, tmpInfo, pLayerIndex);
				else
					tmpPair.Value.OnStateExit(this, tmpInfo, pLayerIndex);
			}
		}
		#endregion

		#region Parameters
		private void Set(string pName, object pValue)
		{
			int tmpHash = StringToHash(pName);
			this.m_Parameters[tmpHash] = pValue;
		}

		private T Get<T>(int pHash)
		{
			object tmpValue;
			if (this.m_Parameters.TryGetValue(pHash, out tmpValue))
			{
				if (tmpValue is T)
					return (T)tmpValue;
				return (T)Convert.ChangeType(tmpValue, typeof(T));
			}
			return default(T);
		}

		public void SetFloat(string pName, float pValue) { this.Set(pName, pValue); }
		public float GetFloat(string pName) { return this.Get<float>(StringToHash(pName)); }
		public void SetInteger(string pName, int pValue) { this.Set(pName, pValue); }
		public void SetBool(string pName, bool pValue) { this.Set(pName, pValue); }
		public bool GetBool(string pName) { return this.Get<bool>(StringToHash(pName)); }
		public void SetTrigger(string pName) { this.Set(pName, true); }
		#endregion
	}
}
