// Stand-in for UnityEngine.ParticleSystem and its modules: settings and play state are kept, no particles are simulated.
using System;

namespace UnityEngine
{
	public enum ParticleSystemStopBehavior { StopEmitting = 1 }

	/// <summary>A particle emitter. Play/Stop/Pause/Simulate keep the state that isPlaying and the others report.</summary>
	public sealed class ParticleSystem : Component
	{
		#region Nested types
		/// <summary>A value that is a constant or a range.</summary>
		[Serializable]
		public struct MinMaxCurve
		{
			public float constantMin;
			public float constantMax;

			public MinMaxCurve(float pConstant) { this.constantMin = 0f; this.constantMax = pConstant; }
			public MinMaxCurve(float pMin, float pMax) { this.constantMin = pMin; this.constantMax = pMax; }

			public float constant { get { return this.constantMax; } set { this.constantMax = value; } }

			public static implicit operator MinMaxCurve(float pConstant) { return new MinMaxCurve(pConstant); }
		}

		/// <summary>A burst of particles emitted at a time.</summary>
		[Serializable]
		public struct Burst
		{
			private float m_Time;
			private MinMaxCurve m_Count;

			public Burst(float pTime, short pMinCount, short pMaxCount) : this(pTime, pMinCount, pMaxCount, 1, 0.01f) { }

			public Burst(float pTime, short pMinCount, short pMaxCount, int pCycleCount, float pRepeatInterval)
			{
				// The cycle count and repeat interval are not kept here, whereas Unity's Burst
				// stores both.
				this.m_Time = pTime;
				this.m_Count = new MinMaxCurve(pMinCount, pMaxCount);
			}

			public float time { get { return this.m_Time; } set { this.m_Time = value; } }
			public short minCount { get { return (short)this.m_Count.constantMin; } set { this.m_Count.constantMin = value; } }
			public short maxCount { get { return (short)this.m_Count.constantMax; } set { this.m_Count.constantMax = value; } }
		}

		/// <summary>The emission settings and bursts (a view onto the system).</summary>
		public struct EmissionModule
		{
			internal ParticleSystem m_System;
			internal EmissionModule(ParticleSystem pSystem) { this.m_System = pSystem; }

			public void SetBursts(Burst[] pBursts) { this.SetBursts(pBursts, pBursts.Length); }

			public void SetBursts(Burst[] pBursts, int pSize)
			{
				Burst[] tmpBursts = new Burst[Math.Min(pSize, pBursts.Length)];
				Array.Copy(pBursts, tmpBursts, tmpBursts.Length);
				this.m_System.m_Bursts = tmpBursts;
			}

			public Burst GetBurst(int pIndex) { return this.m_System.m_Bursts[pIndex]; }
		}
		#endregion

		#region Fields
		internal float m_Duration = 5f;
		internal bool m_Loop = true;
		internal MinMaxCurve m_StartDelay = 0f;
		internal MinMaxCurve m_StartLifetime = 5f;
		internal float m_SimulationSpeed = 1f;
		internal bool m_UseUnscaledTime;
		internal Burst[] m_Bursts = new Burst[0];

		private bool m_Playing;
		private bool m_Paused;
		private float m_PlayStartTime;
		private float m_Time;
		#endregion

		#region Modules
		public EmissionModule emission { get { return new EmissionModule(this); } }
		#endregion

		#region Play state
		private float Now { get { return this.m_UseUnscaledTime ? Time.unscaledTime : Time.time; } }

		/// <summary>Playing from Play until Stop, or until a non-looping system's duration and particle lifetime have run out.</summary>
		public bool isPlaying
		{
			get
			{
				if (!this.m_Playing || this.m_Paused)
					return false;
				if (this.m_Loop)
					return true;
				// Unity reports playing while particles are still alive; here the end is estimated
				// from the clock alone as duration plus start delay plus the longest start
				// lifetime, so with duration 5, delay 0 and lifetime 5 a non-looping system stops
				// playing at time 10.
				return this.time < this.m_Duration + this.m_StartDelay.constant + this.m_StartLifetime.constantMax;
			}
		}

		/// <summary>Seconds since the system started playing (frozen while paused).</summary>
		public float time
		{
			get { return this.m_Playing && !this.m_Paused ? (this.Now - this.m_PlayStartTime) * this.m_SimulationSpeed : this.m_Time; }
			set { this.m_Time = value; this.m_PlayStartTime = this.Now - value / Math.Max(0.0001f, this.m_SimulationSpeed); }
		}

		private ParticleSystem[] Targets(bool pWithChildren)
		{
			return pWithChildren && this.gameObject != null ? this.GetComponentsInChildren<ParticleSystem>(true) : new ParticleSystem[] { this };
		}

		public void Play() { this.Play(true); }

		public void Play(bool pWithChildren)
		{
			foreach (ParticleSystem tmpSystem in this.Targets(pWithChildren))
				tmpSystem.PlaySelf();
		}

		private void PlaySelf()
		{
			if (this.m_Paused)
			{
				this.m_Paused = false;
				this.time = this.m_Time;
			}
			else if (!this.isPlaying)
			{
				this.m_Time = 0f;
				this.m_PlayStartTime = this.Now;
			}
			this.m_Playing = true;
		}

		public void Stop() { this.Stop(true, ParticleSystemStopBehavior.StopEmitting); }
		public void Stop(bool pWithChildren) { this.Stop(pWithChildren, ParticleSystemStopBehavior.StopEmitting); }

		public void Stop(bool pWithChildren, ParticleSystemStopBehavior pStopBehavior)
		{
			foreach (ParticleSystem tmpSystem in this.Targets(pWithChildren))
			{
				tmpSystem.m_Time = tmpSystem.time;
				tmpSystem.m_Playing = false;
				tmpSystem.m_Paused = false;
			}
		}

		public void Pause() { this.Pause(true); }

		public void Pause(bool pWithChildren)
		{
			foreach (ParticleSystem tmpSystem in this.Targets(pWithChildren))
			{
				tmpSystem.m_Time = tmpSystem.time;
				tmpSystem.m_Paused = true;
			}
		}

		public void Simulate(float pTime) { this.Simulate(pTime, true, true, true); }

		/// <summary>Moves the system's clock on by pTime and leaves it paused, as the engine does.</summary>
		public void Simulate(float pTime, bool pWithChildren, bool pRestart, bool pFixedTimeStep)
		{
			foreach (ParticleSystem tmpSystem in this.Targets(pWithChildren))
			{
				// pFixedTimeStep changes nothing here, since no particles are stepped; only the
				// clock is moved.
				float tmpStart = pRestart ? 0f : tmpSystem.time;
				tmpSystem.m_Playing = true;
				tmpSystem.m_Paused = true;
				tmpSystem.m_Time = tmpStart + pTime;
			}
		}
		#endregion
	}
}
