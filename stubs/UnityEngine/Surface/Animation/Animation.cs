// Stand-in for the legacy UnityEngine.Animation component and AnimationState: clip states with a clock, no poses.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

	public enum AnimationBlendMode { Blend = 0, Additive = 1 }

	public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1 }

	/// <summary>One clip of an Animation component and how far it has played.</summary>
	public sealed class AnimationState
	{
		private bool m_Playing;
		private float m_TimeAtStart;
		private float m_StartedAt;
		private float m_Speed = 1f;

		internal AnimationState(string pName, AnimationClip pClip) { this.name = pName; this.clip = pClip; }

		public string name { get; set; }
		public AnimationClip clip { get; private set; }
		public bool enabled { get { return this.m_Playing; } set { if (value) this.Start(this.time); else this.Halt(); } }
		public float weight { get; set; } = 1f;
		public int layer { get; set; }
		public WrapMode wrapMode { get; set; }
		public AnimationBlendMode blendMode { get; set; }
		public float length { get { return this.clip != null ? this.clip.length : 0f; } }

		public float speed
		{
			get { return this.m_Speed; }
			set { float tmpTime = this.time; this.m_Speed = value; this.m_TimeAtStart = tmpTime; this.m_StartedAt = Time.time; }
		}

		/// <summary>Seconds into the clip.</summary>
		public float time
		{
			get { return this.m_Playing ? this.m_TimeAtStart + (Time.time - this.m_StartedAt) * this.m_Speed : this.m_TimeAtStart; }
			set { this.m_TimeAtStart = value; this.m_StartedAt = Time.time; }
		}

		public float normalizedTime
		{
			get { return this.length > 0f ? this.time / this.length : 0f; }
			set { this.time = value * this.length; }
		}

		public float normalizedSpeed { get { return this.length > 0f ? this.m_Speed / this.length : 0f; } set { this.speed = value * this.length; } }

		/// <summary>Playing, and for a clip that does not loop, not yet past its end.</summary>
		internal bool IsRunning
		{
			get
			{
				if (!this.m_Playing)
					return false;
				WrapMode tmpMode = this.wrapMode != WrapMode.Default ? this.wrapMode : (this.clip != null ? this.clip.wrapMode : WrapMode.Default);
				if (tmpMode == WrapMode.Loop || tmpMode == WrapMode.PingPong || tmpMode == WrapMode.ClampForever)
					return true;
				return this.time < this.length;
			}
		}

		internal void Start(float pFrom) { this.m_TimeAtStart = pFrom; this.m_StartedAt = Time.time; this.m_Playing = true; }
		internal void Halt() { this.m_TimeAtStart = this.time; this.m_Playing = false; }
	}

	/// <summary>The legacy animation player: named clip states that play and stop.</summary>
	public sealed class Animation : Behaviour, IEnumerable
	{
		private readonly List<AnimationState> m_States = new List<AnimationState>();
		private AnimationClip m_Clip;

		public AnimationClip clip
		{
			get { return this.m_Clip; }
			set { this.m_Clip = value; if (value != null && this[value.name] == null) this.AddClip(value, value.name); }
		}

		public bool playAutomatically { get; set; } = true;
		public WrapMode wrapMode { get; set; }
		public bool animatePhysics { get; set; }
		public AnimationCullingType cullingType { get; set; }
		public Bounds localBounds { get; set; }

		public AnimationState this[string pName] { get { return this.m_States.Find(pState => pState.name == pName); } }

		public bool isPlaying { get { return this.m_States.Exists(pState => pState.IsRunning); } }
		public bool IsPlaying(string pName) { AnimationState tmpState = this[pName]; return tmpState != null && tmpState.IsRunning; }

		public void AddClip(AnimationClip pClip, string pNewName)
		{
			if (pClip == null)
				return;
			this.RemoveClip(pNewName);
			this.m_States.Add(new AnimationState(pNewName, pClip));
		}

		public void AddClip(AnimationClip pClip, string pNewName, int pFirstFrame, int pLastFrame) { this.AddClip(pClip, pNewName); }
		public void AddClip(AnimationClip pClip, string pNewName, int pFirstFrame, int pLastFrame, bool pAddLoopFrame) { this.AddClip(pClip, pNewName); }
		public void RemoveClip(string pClipName) { this.m_States.RemoveAll(pState => pState.name == pClipName); }
		public void RemoveClip(AnimationClip pClip) { this.m_States.RemoveAll(pState => pState.clip == pClip); }
		public int GetClipCount() { return this.m_States.Count; }
		public AnimationClip GetClip(string pName) { AnimationState tmpState = this[pName]; return tmpState != null ? tmpState.clip : null; }

		public bool Play() { return this.Play(PlayMode.StopSameLayer); }
		public bool Play(PlayMode pMode) { return this.m_Clip != null && this.Play(this.m_Clip.name, pMode); }
		public bool Play(string pAnimation) { return this.Play(pAnimation, PlayMode.StopSameLayer); }

		/// <summary>Starts the named clip from its beginning, stopping the others (of its layer or all).</summary>
		public bool Play(string pAnimation, PlayMode pMode)
		{
			AnimationState tmpState = this[pAnimation];
			if (tmpState == null)
				return false;
			foreach (AnimationState tmpOther in this.m_States)
				if (tmpOther != tmpState && (pMode == PlayMode.StopAll || tmpOther.layer == tmpState.layer))
					tmpOther.Halt();
			tmpState.Start(0f);
			return true;
		}

		public void CrossFade(string pAnimation) { this.Play(pAnimation); }
		public void CrossFade(string pAnimation, float pFadeLength) { this.Play(pAnimation); }
		public void CrossFade(string pAnimation, float pFadeLength, PlayMode pMode) { this.Play(pAnimation, pMode); }
		public void Blend(string pAnimation) { this.Blend(pAnimation, 1f, 0.3f); }
		public void Blend(string pAnimation, float pTargetWeight) { this.Blend(pAnimation, pTargetWeight, 0.3f); }

		public void Blend(string pAnimation, float pTargetWeight, float pFadeLength)
		{
			AnimationState tmpState = this[pAnimation];
			if (tmpState == null)
				return;
			tmpState.weight = pTargetWeight;
			if (!tmpState.IsRunning)
				tmpState.Start(0f);
		}

		public AnimationState PlayQueued(string pAnimation) { return this.PlayQueued(pAnimation, QueueMode.CompleteOthers, PlayMode.StopSameLayer); }
		public AnimationState PlayQueued(string pAnimation, QueueMode pQueue) { return this.PlayQueued(pAnimation, pQueue, PlayMode.StopSameLayer); }

		public AnimationState PlayQueued(string pAnimation, QueueMode pQueue, PlayMode pMode)
		{
			this.Play(pAnimation, pMode);
			return this[pAnimation];
		}

		public void Stop() { foreach (AnimationState tmpState in this.m_States) { tmpState.Halt(); tmpState.time = 0f; } }
		public void Stop(string pName) { AnimationState tmpState = this[pName]; if (tmpState != null) { tmpState.Halt(); tmpState.time = 0f; } }
		public void Rewind() { foreach (AnimationState tmpState in this.m_States) tmpState.time = 0f; }
		public void Rewind(string pName) { AnimationState tmpState = this[pName]; if (tmpState != null) tmpState.time = 0f; }
		public void Sample() { }
		public void SyncLayer(int pLayer) { }

		public IEnumerator GetEnumerator() { return this.m_States.ToArray().GetEnumerator(); }
	}
}
