// Stand-in for the UnityEngine Animator family (Animator, AnimatorStateInfo, RuntimeAnimatorController, AnimatorOverrideController, StateMachineBehaviour, AnimationClip): parameters and a per-layer state clock, no poses.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }

	public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, CullCompletely = 2 }

	public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }

	public enum AnimationEventSource { NoSource = 0, Legacy = 1, Animator = 2 }

	/// <summary>One parameter of an animator.</summary>
	public class AnimatorControllerParameter
	{
		public string name { get; set; }
		public int nameHash { get { return Animator.StringToHash(this.name); } }
		public AnimatorControllerParameterType type { get; set; }
		public float defaultFloat { get; set; }
		public int defaultInt { get; set; }
		public bool defaultBool { get; set; }
	}

	/// <summary>The state a layer is in and how far through it.</summary>
	public struct AnimatorStateInfo
	{
		internal int m_FullPath;
		internal int m_Name;
		internal int m_Tag;
		internal float m_NormalizedTime;
		internal float m_Length;
		internal float m_Speed;
		internal float m_SpeedMultiplier;
		internal bool m_Loop;

		public bool IsName(string pName) { int tmpHash = Animator.StringToHash(pName); return tmpHash == this.m_FullPath || tmpHash == this.m_Name; }
		public bool IsTag(string pTag) { return Animator.StringToHash(pTag) == this.m_Tag; }
		public int fullPathHash { get { return this.m_FullPath; } }
		[Obsolete("Use AnimatorStateInfo.fullPathHash instead.")]
		public int nameHash { get { return this.m_FullPath; } }
		public int shortNameHash { get { return this.m_Name; } }
		public int tagHash { get { return this.m_Tag; } }
		public float normalizedTime { get { return this.m_NormalizedTime; } }
		public float length { get { return this.m_Length; } }
		public float speed { get { return this.m_Speed; } }
		public float speedMultiplier { get { return this.m_SpeedMultiplier; } }
		public bool loop { get { return this.m_Loop; } }
	}

	/// <summary>A clip playing on a layer, with its blend weight.</summary>
	public struct AnimatorClipInfo
	{
		internal AnimationClip m_Clip;
		internal float m_Weight;
		public AnimationClip clip { get { return this.m_Clip; } }
		public float weight { get { return this.m_Weight; } }
	}

	/// <summary>Base of animation assets.</summary>
	public class Motion : Object
	{
		public float averageDuration { get { AnimationClip tmpClip = this as AnimationClip; return tmpClip != null ? tmpClip.length : 0f; } }
		public bool isLooping { get { AnimationClip tmpClip = this as AnimationClip; return tmpClip != null && tmpClip.wrapMode == WrapMode.Loop; } }
		public bool legacy { get; set; }
	}

	/// <summary>An animation clip: its length and events (no curves are played).</summary>
	public sealed class AnimationClip : Motion
	{
		private readonly List<AnimationEvent> m_Events = new List<AnimationEvent>();

		public AnimationClip() { }

		/// <summary>Seconds; settable here since clips are not imported.</summary>
		public float length { get; set; } = 1f;
		public float frameRate { get; set; } = 60f;
		public WrapMode wrapMode { get; set; }
		public Bounds localBounds { get; set; }
		public bool humanMotion { get { return false; } }
		public bool empty { get { return false; } }
		public AnimationEvent[] events
		{
			get { return this.m_Events.ToArray(); }
			set { this.m_Events.Clear(); if (value != null) this.m_Events.AddRange(value); }
		}

		public void AddEvent(AnimationEvent pEvent) { this.m_Events.Add(pEvent); }
		public void SampleAnimation(GameObject pGameObject, float pTime) { }
		public void SetCurve(string pRelativePath, Type pType, string pPropertyName, AnimationCurve pCurve) { }
		public void ClearCurves() { }
		public void EnsureQuaternionContinuity() { }
	}

	/// <summary>A call to a method at a time of a clip.</summary>
	public sealed class AnimationEvent
	{
		public float time { get; set; }
		public string functionName { get; set; } = string.Empty;
		public string stringParameter { get; set; } = string.Empty;
		public float floatParameter { get; set; }
		public int intParameter { get; set; }
		public Object objectReferenceParameter { get; set; }
		public SendMessageOptions messageOptions { get; set; }
		public bool isFiredByLegacy { get { return false; } }
		public bool isFiredByAnimator { get { return false; } }
		public AnimatorStateInfo animatorStateInfo { get { return new AnimatorStateInfo(); } }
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

		/// <summary>Attaches a state behaviour to the state named pStateName (its short name).</summary>
		public void AddStateBehaviour(string pStateName, StateMachineBehaviour pBehaviour)
		{
			this.m_Behaviours.Add(new KeyValuePair<int, StateMachineBehaviour>(Animator.StringToHash(pStateName), pBehaviour));
		}

		internal virtual List<KeyValuePair<int, StateMachineBehaviour>> Behaviours { get { return this.m_Behaviours; } }
	}

	/// <summary>A controller that plays another controller with some clips replaced.</summary>
	public class AnimatorOverrideController : RuntimeAnimatorController
	{
		private readonly Dictionary<AnimationClip, AnimationClip> m_Overrides = new Dictionary<AnimationClip, AnimationClip>();

		public AnimatorOverrideController() { }
		public AnimatorOverrideController(RuntimeAnimatorController pController) { this.runtimeAnimatorController = pController; }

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

		public AnimationClip this[string pName]
		{
			get { AnimationClip tmpOriginal = this.FindOriginal(pName); return tmpOriginal != null ? this[tmpOriginal] : null; }
			set { AnimationClip tmpOriginal = this.FindOriginal(pName); if (tmpOriginal != null) this[tmpOriginal] = value; }
		}

		private AnimationClip FindOriginal(string pName)
		{
			if (this.runtimeAnimatorController == null)
				return null;
			foreach (AnimationClip tmpClip in this.runtimeAnimatorController.animationClips)
				if (tmpClip != null && tmpClip.name == pName)
					return tmpClip;
			return null;
		}

		public int overridesCount { get { return this.runtimeAnimatorController != null ? this.runtimeAnimatorController.animationClips.Length : 0; } }

		public void GetOverrides(List<KeyValuePair<AnimationClip, AnimationClip>> pOverrides)
		{
			pOverrides.Clear();
			if (this.runtimeAnimatorController == null)
				return;
			foreach (AnimationClip tmpClip in this.runtimeAnimatorController.animationClips)
			{
				AnimationClip tmpOverride;
				this.m_Overrides.TryGetValue(tmpClip, out tmpOverride);
				pOverrides.Add(new KeyValuePair<AnimationClip, AnimationClip>(tmpClip, tmpOverride));
			}
		}

		public void ApplyOverrides(IList<KeyValuePair<AnimationClip, AnimationClip>> pOverrides)
		{
			foreach (KeyValuePair<AnimationClip, AnimationClip> tmpPair in pOverrides)
				this[tmpPair.Key] = tmpPair.Value;
		}
	}

	/// <summary>A script attached to animator states; the Animator calls it when a state is entered or left.</summary>
	public abstract class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator pAnimator, AnimatorStateInfo pStateInfo, int pLayerIndex) { }
		public virtual void OnStateUpdate(Animator pAnimator, AnimatorStateInfo pStateInfo, int pLayerIndex) { }
		public virtual void OnStateExit(Animator pAnimator, AnimatorStateInfo pStateInfo, int pLayerIndex) { }
		public virtual void OnStateMove(Animator pAnimator, AnimatorStateInfo pStateInfo, int pLayerIndex) { }
		public virtual void OnStateIK(Animator pAnimator, AnimatorStateInfo pStateInfo, int pLayerIndex) { }
		public virtual void OnStateMachineEnter(Animator pAnimator, int pStateMachinePathHash) { }
		public virtual void OnStateMachineExit(Animator pAnimator, int pStateMachinePathHash) { }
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
		private readonly Dictionary<int, string> m_ParameterNames = new Dictionary<int, string>();
		private readonly List<CLayerState> m_Layers = new List<CLayerState>();
		private RuntimeAnimatorController m_Controller;
		private float m_Speed = 1f;
		/// <summary>Animator time: real time scaled by speed, plus manual Update steps.</summary>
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

		public AnimatorCullingMode cullingMode { get; set; }
		public bool applyRootMotion { get; set; }
		public Avatar avatar { get; set; }
		public bool isHuman { get { return false; } }
		public bool isInitialized { get { return this.m_Controller != null; } }
		public bool hasBoundPlayables { get { return false; } }
		public bool keepAnimatorControllerStateOnDisable { get; set; }
		public bool fireEvents { get; set; } = true;
		public bool logWarnings { get; set; } = true;
		public bool stabilizeFeet { get; set; }
		public bool layersAffectMassCenter { get; set; }
		public float feetPivotActive { get; set; }
		public Vector3 deltaPosition { get { return Vector3.zero; } }
		public Quaternion deltaRotation { get { return Quaternion.identity; } }
		public Vector3 velocity { get { return Vector3.zero; } }
		public Vector3 angularVelocity { get { return Vector3.zero; } }
		public Vector3 rootPosition { get { return this.transform.position; } set { this.transform.position = value; } }
		public Quaternion rootRotation { get { return this.transform.rotation; } set { this.transform.rotation = value; } }
		public Vector3 bodyPosition { get { return this.transform.position; } set { } }
		public Quaternion bodyRotation { get { return this.transform.rotation; } set { } }
		public float humanScale { get { return 1f; } }
		public float playbackTime { get; set; }

		public Transform GetBoneTransform(HumanBodyBones pHumanBoneId) { return null; }
		public void ApplyBuiltinRootMotion() { }
		public void SetLookAtPosition(Vector3 pLookAtPosition) { }
		public void SetLookAtWeight(float pWeight) { }
		public void SetIKPosition(AvatarIKGoal pGoal, Vector3 pGoalPosition) { }
		public void SetIKPositionWeight(AvatarIKGoal pGoal, float pValue) { }
		public void SetIKRotation(AvatarIKGoal pGoal, Quaternion pGoalRotation) { }
		public void SetIKRotationWeight(AvatarIKGoal pGoal, float pValue) { }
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

		/// <summary>Advances the animator by pDeltaTime seconds (times speed), as the engine's manual update does.</summary>
		public void Update(float pDeltaTime) { this.m_ClockBase += pDeltaTime * this.m_Speed; }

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
			tmpInfo.m_Length = pLayer.length;
			tmpInfo.m_Speed = 1f;
			tmpInfo.m_SpeedMultiplier = 1f;
			tmpInfo.m_NormalizedTime = pLayer.stateHash == 0 ? 0f : pLayer.normalizedAtStart + (this.Clock - pLayer.startClock) / pLayer.length;
			return tmpInfo;
		}
		#endregion

		#region States
		public int layerCount { get { return this.m_Layers.Count; } }
		public string GetLayerName(int pLayerIndex) { return this.Layer(pLayerIndex).layerName; }
		public int GetLayerIndex(string pLayerName) { return this.m_Layers.FindIndex(pLayer => pLayer.layerName == pLayerName); }
		public float GetLayerWeight(int pLayerIndex) { return this.Layer(pLayerIndex).weight; }
		public void SetLayerWeight(int pLayerIndex, float pWeight) { this.Layer(pLayerIndex).weight = pWeight; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int pLayerIndex) { return this.Info(this.Layer(pLayerIndex)); }
		public AnimatorStateInfo GetNextAnimatorStateInfo(int pLayerIndex) { return new AnimatorStateInfo(); }
		public bool IsInTransition(int pLayerIndex) { return false; }
		public bool HasState(int pLayerIndex, int pStateId) { return true; }

		public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int pLayerIndex)
		{
			CLayerState tmpLayer = this.Layer(pLayerIndex);
			if (this.m_Controller != null)
				foreach (AnimationClip tmpClip in this.m_Controller.animationClips)
					if (tmpClip != null && StringToHash(tmpClip.name) == tmpLayer.stateHash)
						return new AnimatorClipInfo[] { new AnimatorClipInfo { m_Clip = tmpClip, m_Weight = 1f } };
			return new AnimatorClipInfo[0];
		}

		public int GetCurrentAnimatorClipInfoCount(int pLayerIndex) { return this.GetCurrentAnimatorClipInfo(pLayerIndex).Length; }
		public AnimatorClipInfo[] GetNextAnimatorClipInfo(int pLayerIndex) { return new AnimatorClipInfo[0]; }

		public void Play(string pStateName) { this.Play(StringToHash(pStateName), -1, float.NegativeInfinity); }
		public void Play(string pStateName, int pLayer) { this.Play(StringToHash(pStateName), pLayer, float.NegativeInfinity); }
		public void Play(string pStateName, int pLayer, float pNormalizedTime) { this.Play(StringToHash(pStateName), pLayer, pNormalizedTime); }
		public void Play(int pStateNameHash) { this.Play(pStateNameHash, -1, float.NegativeInfinity); }
		public void Play(int pStateNameHash, int pLayer) { this.Play(pStateNameHash, pLayer, float.NegativeInfinity); }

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

		public void PlayInFixedTime(string pStateName, int pLayer = -1, float pFixedTime = float.NegativeInfinity) { this.PlayInFixedTime(StringToHash(pStateName), pLayer, pFixedTime); }

		public void PlayInFixedTime(int pStateNameHash, int pLayer = -1, float pFixedTime = float.NegativeInfinity)
		{
			float tmpLength = this.ClipLength(pStateNameHash);
			this.Play(pStateNameHash, pLayer, float.IsNegativeInfinity(pFixedTime) ? pFixedTime : pFixedTime / tmpLength);
		}

		public void CrossFade(string pStateName, float pNormalizedTransitionDuration) { this.Play(StringToHash(pStateName), -1, float.NegativeInfinity); }
		public void CrossFade(string pStateName, float pNormalizedTransitionDuration, int pLayer) { this.Play(StringToHash(pStateName), pLayer, float.NegativeInfinity); }
		public void CrossFade(string pStateName, float pNormalizedTransitionDuration, int pLayer, float pNormalizedTimeOffset) { this.Play(StringToHash(pStateName), pLayer, pNormalizedTimeOffset); }
		public void CrossFade(int pStateHashName, float pNormalizedTransitionDuration) { this.Play(pStateHashName, -1, float.NegativeInfinity); }
		public void CrossFade(int pStateHashName, float pNormalizedTransitionDuration, int pLayer) { this.Play(pStateHashName, pLayer, float.NegativeInfinity); }
		public void CrossFade(int pStateHashName, float pNormalizedTransitionDuration, int pLayer, float pNormalizedTimeOffset) { this.Play(pStateHashName, pLayer, pNormalizedTimeOffset); }
		public void CrossFadeInFixedTime(string pStateName, float pFixedTransitionDuration, int pLayer = -1, float pFixedTimeOffset = 0f) { this.PlayInFixedTime(pStateName, pLayer, pFixedTimeOffset); }
		public void CrossFadeInFixedTime(int pStateHashName, float pFixedTransitionDuration, int pLayer = -1, float pFixedTimeOffset = 0f) { this.PlayInFixedTime(pStateHashName, pLayer, pFixedTimeOffset); }

		/// <summary>Back to the default state with the parameters cleared, as after a rebind.</summary>
		public void Rebind()
		{
			this.m_Parameters.Clear();
			this.ResetLayers();
		}

		public void StartPlayback() { }
		public void StopPlayback() { }
		public void StartRecording(int pFrameCount) { }
		public void StopRecording() { }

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

		public T GetBehaviour<T>() where T : StateMachineBehaviour
		{
			T[] tmpAll = this.GetBehaviours<T>();
			return tmpAll.Length > 0 ? tmpAll[0] : null;
		}

		public T[] GetBehaviours<T>() where T : StateMachineBehaviour
		{
			List<T> tmpResult = new List<T>();
			if (this.m_Controller != null)
				foreach (KeyValuePair<int, StateMachineBehaviour> tmpPair in this.m_Controller.Behaviours)
					if (tmpPair.Value is T)
						tmpResult.Add((T)tmpPair.Value);
			return tmpResult.ToArray();
		}
		#endregion

		#region Parameters
		private void Set(int pHash, object pValue) { this.m_Parameters[pHash] = pValue; }

		private void Set(string pName, object pValue)
		{
			int tmpHash = StringToHash(pName);
			this.m_ParameterNames[tmpHash] = pName;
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
		public void SetFloat(int pId, float pValue) { this.Set(pId, pValue); }
		public void SetFloat(string pName, float pValue, float pDampTime, float pDeltaTime) { this.Set(pName, pValue); }
		public void SetFloat(int pId, float pValue, float pDampTime, float pDeltaTime) { this.Set(pId, pValue); }
		public float GetFloat(string pName) { return this.Get<float>(StringToHash(pName)); }
		public float GetFloat(int pId) { return this.Get<float>(pId); }
		public void SetInteger(string pName, int pValue) { this.Set(pName, pValue); }
		public void SetInteger(int pId, int pValue) { this.Set(pId, pValue); }
		public int GetInteger(string pName) { return this.Get<int>(StringToHash(pName)); }
		public int GetInteger(int pId) { return this.Get<int>(pId); }
		public void SetBool(string pName, bool pValue) { this.Set(pName, pValue); }
		public void SetBool(int pId, bool pValue) { this.Set(pId, pValue); }
		public bool GetBool(string pName) { return this.Get<bool>(StringToHash(pName)); }
		public bool GetBool(int pId) { return this.Get<bool>(pId); }
		public void SetTrigger(string pName) { this.Set(pName, true); this.m_Triggers.Add(StringToHash(pName)); }
		public void SetTrigger(int pId) { this.Set(pId, true); this.m_Triggers.Add(pId); }
		public void ResetTrigger(string pName) { this.Set(pName, false); }
		public void ResetTrigger(int pId) { this.Set(pId, false); }
		public bool IsParameterControlledByCurve(string pName) { return false; }
		public bool IsParameterControlledByCurve(int pId) { return false; }

		private readonly HashSet<int> m_Triggers = new HashSet<int>();

		/// <summary>The parameters set so far.</summary>
		public AnimatorControllerParameter[] parameters
		{
			get
			{
				List<AnimatorControllerParameter> tmpResult = new List<AnimatorControllerParameter>();
				foreach (KeyValuePair<int, object> tmpPair in this.m_Parameters)
				{
					AnimatorControllerParameter tmpParameter = new AnimatorControllerParameter();
					string tmpName;
					tmpParameter.name = this.m_ParameterNames.TryGetValue(tmpPair.Key, out tmpName) ? tmpName : tmpPair.Key.ToString();
					if (tmpPair.Value is float) { tmpParameter.type = AnimatorControllerParameterType.Float; tmpParameter.defaultFloat = (float)tmpPair.Value; }
					else if (tmpPair.Value is int) { tmpParameter.type = AnimatorControllerParameterType.Int; tmpParameter.defaultInt = (int)tmpPair.Value; }
					else { tmpParameter.type = this.m_Triggers.Contains(tmpPair.Key) ? AnimatorControllerParameterType.Trigger : AnimatorControllerParameterType.Bool; tmpParameter.defaultBool = (bool)tmpPair.Value; }
					tmpResult.Add(tmpParameter);
				}
				return tmpResult.ToArray();
			}
		}

		public int parameterCount { get { return this.m_Parameters.Count; } }
		public AnimatorControllerParameter GetParameter(int pIndex) { return this.parameters[pIndex]; }
		#endregion
	}

	/// <summary>A humanoid rig description.</summary>
	public sealed class Avatar : Object
	{
		public bool isValid { get { return true; } }
		public bool isHuman { get { return false; } }
	}

	public enum AvatarIKGoal { LeftFoot = 0, RightFoot = 1, LeftHand = 2, RightHand = 3 }

	public enum HumanBodyBones { Hips = 0, LeftUpperLeg = 1, RightUpperLeg = 2, LeftLowerLeg = 3, RightLowerLeg = 4, LeftFoot = 5, RightFoot = 6, Spine = 7, Chest = 8, Neck = 9, Head = 10, LeftShoulder = 11, RightShoulder = 12, LeftUpperArm = 13, RightUpperArm = 14, LeftLowerArm = 15, RightLowerArm = 16, LeftHand = 17, RightHand = 18, LastBone = 55 }
}
