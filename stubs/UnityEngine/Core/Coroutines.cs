// Stand-in for UnityEngine's yield instructions, Coroutine and AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	/// <summary>A running coroutine: a stack of enumerators and what the top one waits for.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour m_Owner;
		internal readonly IEnumerator m_Root;
		internal readonly string m_MethodName;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal object m_Wait;
		internal int m_YieldFrame;
		internal int m_YieldFixedStep;
		internal double m_ResumeTime;
		internal bool m_Done;

		internal Coroutine(MonoBehaviour pOwner, IEnumerator pRoutine, string pMethodName)
		{
			this.m_Owner = pOwner;
			this.m_Root = pRoutine;
			this.m_MethodName = pMethodName;
			this.m_Stack.Push(pRoutine);
		}
	}

	/// <summary>Waits the given number of seconds of scaled time.</summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float pSeconds) { this.m_Seconds = pSeconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	/// <summary>A yield instruction that waits while keepWaiting is true.</summary>
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return this.keepWaiting; }
		public virtual void Reset() { }
	}

	/// <summary>Waits the given number of seconds of unscaled time.</summary>
	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		private float m_WaitUntil = -1f;
		public float waitTime { get; set; }
		public WaitForSecondsRealtime(float pTime) { this.waitTime = pTime; }
		public override bool keepWaiting
		{
			get
			{
				if (this.m_WaitUntil < 0f) this.m_WaitUntil = Time.realtimeSinceStartup + this.waitTime;
				if (Time.realtimeSinceStartup < this.m_WaitUntil) return true;
				this.m_WaitUntil = -1f;
				return false;
			}
		}
		public override void Reset() { this.m_WaitUntil = -1f; }
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		private readonly Func<bool> m_Predicate;
		public WaitUntil(Func<bool> pPredicate) { this.m_Predicate = pPredicate; }
		public override bool keepWaiting { get { return !this.m_Predicate(); } }
	}

	public sealed class WaitWhile : CustomYieldInstruction
	{
		private readonly Func<bool> m_Predicate;
		public WaitWhile(Func<bool> pPredicate) { this.m_Predicate = pPredicate; }
		public override bool keepWaiting { get { return this.m_Predicate(); } }
	}

	/// <summary>An operation completed by the frame loop after a number of frames.</summary>
	public class AsyncOperation : YieldInstruction
	{
		internal int m_FramesLeft;
		internal Action m_OnComplete;
		private bool m_AllowSceneActivation = true;
		private Action<AsyncOperation> m_Completed;

		public bool isDone { get; private set; }
		public float progress { get; internal set; }
		public int priority { get; set; }
		public bool allowSceneActivation { get { return this.m_AllowSceneActivation; } set { this.m_AllowSceneActivation = value; } }
		public event Action<AsyncOperation> completed
		{
			add { if (this.isDone) value(this); else this.m_Completed += value; }
			remove { this.m_Completed -= value; }
		}

		internal AsyncOperation() { }
		internal AsyncOperation(int pFrames, Action pOnComplete)
		{
			this.m_FramesLeft = pFrames;
			this.m_OnComplete = pOnComplete;
			CWorld.s_AsyncOperations.Add(this);
		}

		/// <summary>Advances one frame; completes when the frames are used up and activation is allowed.</summary>
		internal void Tick()
		{
			if (this.isDone) return;
			if (this.m_FramesLeft > 0)
			{
				this.m_FramesLeft--;
				this.progress = Math.Max(this.progress, 0.9f * (1f - this.m_FramesLeft / (this.m_FramesLeft + 1f)));
				if (this.m_FramesLeft > 0) return;
			}
			this.progress = Math.Max(this.progress, 0.9f);
			if (!this.m_AllowSceneActivation) return;
			this.Complete();
		}

		internal void Complete()
		{
			if (this.isDone) return;
			Action tmpOnComplete = this.m_OnComplete;
			this.m_OnComplete = null;
			if (tmpOnComplete != null) tmpOnComplete();
			this.progress = 1f;
			this.isDone = true;
			Action<AsyncOperation> tmpCompleted = this.m_Completed;
			this.m_Completed = null;
			if (tmpCompleted != null) tmpCompleted(this);
		}
	}

	public class ResourceRequest : AsyncOperation
	{
		internal Object m_Asset;
		public Object asset { get { return this.m_Asset; } }
		internal ResourceRequest(Object pAsset) : base(0, null) { this.m_Asset = pAsset; }
	}
}
