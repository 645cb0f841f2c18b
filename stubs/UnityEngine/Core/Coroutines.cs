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
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal object m_Wait;
		internal int m_YieldFrame;
		internal int m_YieldFixedStep;
		internal double m_ResumeTime;
		internal bool m_Done;
		internal string m_MethodName;

		internal Coroutine(MonoBehaviour pOwner, IEnumerator pRoutine)
		{
			this.m_Owner = pOwner;
			this.m_Root = pRoutine;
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

	/// <summary>An operation completed by the frame loop after a number of frames.</summary>
	public class AsyncOperation : YieldInstruction
	{
		internal int m_FramesLeft;
		internal Action m_OnComplete;

		public bool isDone { get; private set; }
		public float progress { get; internal set; }

		internal AsyncOperation(int pFrames, Action pOnComplete)
		{
			this.m_FramesLeft = pFrames;
			this.m_OnComplete = pOnComplete;
			CWorld.s_AsyncOperations.Add(this);
		}

		/// <summary>Advances one frame; completes when the frames are used up.</summary>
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
		}
	}
}
