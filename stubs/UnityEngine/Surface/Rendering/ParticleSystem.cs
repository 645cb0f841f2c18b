// Stand-in for UnityEngine.ParticleSystem and its modules: settings and play state are kept, no particles are simulated.
using System;

namespace UnityEngine
{
	public enum ParticleSystemCurveMode { Constant = 0, Curve = 1, TwoCurves = 2, TwoConstants = 3 }

	public enum ParticleSystemGradientMode { Color = 0, Gradient = 1, TwoColors = 2, TwoGradients = 3, RandomColor = 4 }

	public enum ParticleSystemSimulationSpace { Local = 0, World = 1, Custom = 2 }

	public enum ParticleSystemScalingMode { Hierarchy = 0, Local = 1, Shape = 2 }

	public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }

	public enum ParticleSystemStopAction { None = 0, Disable = 1, Destroy = 2, Callback = 3 }

	public enum ParticleSystemShapeType { Sphere = 0, Hemisphere = 2, Cone = 4, Box = 5, Mesh = 6, Circle = 10, Edge = 12 }

	/// <summary>A particle emitter. Play/Stop/Pause/Clear/Simulate keep the state that isPlaying and the others report.</summary>
	public sealed class ParticleSystem : Component
	{
		#region Nested types
		/// <summary>A value that is a constant, a range or a curve.</summary>
		[Serializable]
		public struct MinMaxCurve
		{
			public ParticleSystemCurveMode mode;
			public float constantMin;
			public float constantMax;
			public float curveMultiplier;
			public AnimationCurve curveMin;
			public AnimationCurve curveMax;

			public MinMaxCurve(float pConstant) { this.mode = ParticleSystemCurveMode.Constant; this.constantMin = 0f; this.constantMax = pConstant; this.curveMultiplier = 0f; this.curveMin = null; this.curveMax = null; }
			public MinMaxCurve(float pMin, float pMax) { this.mode = ParticleSystemCurveMode.TwoConstants; this.constantMin = pMin; this.constantMax = pMax; this.curveMultiplier = 0f; this.curveMin = null; this.curveMax = null; }
			public MinMaxCurve(float pMultiplier, AnimationCurve pCurve) { this.mode = ParticleSystemCurveMode.Curve; this.constantMin = 0f; this.constantMax = 0f; this.curveMultiplier = pMultiplier; this.curveMin = null; this.curveMax = pCurve; }

			public float constant { get { return this.constantMax; } set { this.constantMax = value; } }
			public AnimationCurve curve { get { return this.curveMax; } set { this.curveMax = value; } }

			public float Evaluate(float pTime) { return this.Evaluate(pTime, 1f); }

			public float Evaluate(float pTime, float pLerpFactor)
			{
				switch (this.mode)
				{
					case ParticleSystemCurveMode.Constant: return this.constantMax;
					case ParticleSystemCurveMode.TwoConstants: return Mathf.Lerp(this.constantMin, this.constantMax, pLerpFactor);
					case ParticleSystemCurveMode.Curve: return this.curveMax != null ? this.curveMax.Evaluate(pTime) * this.curveMultiplier : 0f;
					default:
						float tmpMin = this.curveMin != null ? this.curveMin.Evaluate(pTime) : 0f;
						float tmpMax = this.curveMax != null ? this.curveMax.Evaluate(pTime) : 0f;
						return Mathf.Lerp(tmpMin, tmpMax, pLerpFactor) * this.curveMultiplier;
				}
			}

			public static implicit operator MinMaxCurve(float pConstant) { return new MinMaxCurve(pConstant); }
		}

		/// <summary>A colour that is a constant or a range.</summary>
		[Serializable]
		public struct MinMaxGradient
		{
			public ParticleSystemGradientMode mode;
			public Color colorMin;
			public Color colorMax;

			public MinMaxGradient(Color pColor) { this.mode = ParticleSystemGradientMode.Color; this.colorMin = Color.black; this.colorMax = pColor; }
			public MinMaxGradient(Color pMin, Color pMax) { this.mode = ParticleSystemGradientMode.TwoColors; this.colorMin = pMin; this.colorMax = pMax; }

			public Color color { get { return this.colorMax; } set { this.colorMax = value; } }

			public Color Evaluate(float pTime) { return this.colorMax; }
			public Color Evaluate(float pTime, float pLerpFactor) { return this.mode == ParticleSystemGradientMode.TwoColors ? Color.Lerp(this.colorMin, this.colorMax, pLerpFactor) : this.colorMax; }

			public static implicit operator MinMaxGradient(Color pColor) { return new MinMaxGradient(pColor); }
		}

		/// <summary>A burst of particles emitted at a time.</summary>
		[Serializable]
		public struct Burst
		{
			private float m_Time;
			private MinMaxCurve m_Count;
			private int m_RepeatCount;
			private float m_RepeatInterval;

			public Burst(float pTime, short pCount) : this(pTime, pCount, pCount, 1, 0.01f) { }
			public Burst(float pTime, short pMinCount, short pMaxCount) : this(pTime, pMinCount, pMaxCount, 1, 0.01f) { }

			public Burst(float pTime, short pMinCount, short pMaxCount, int pCycleCount, float pRepeatInterval)
			{
				this.m_Time = pTime;
				this.m_Count = new MinMaxCurve(pMinCount, pMaxCount);
				this.m_RepeatCount = pCycleCount - 1;
				this.m_RepeatInterval = pRepeatInterval;
			}

			public Burst(float pTime, MinMaxCurve pCount)
			{
				this.m_Time = pTime;
				this.m_Count = pCount;
				this.m_RepeatCount = 0;
				this.m_RepeatInterval = 0.01f;
			}

			public float time { get { return this.m_Time; } set { this.m_Time = value; } }
			public MinMaxCurve count { get { return this.m_Count; } set { this.m_Count = value; } }
			public short minCount { get { return (short)this.m_Count.constantMin; } set { this.m_Count.constantMin = value; } }
			public short maxCount { get { return (short)this.m_Count.constantMax; } set { this.m_Count.constantMax = value; } }
			public int cycleCount { get { return this.m_RepeatCount + 1; } set { this.m_RepeatCount = value - 1; } }
			public float repeatInterval { get { return this.m_RepeatInterval; } set { this.m_RepeatInterval = value; } }
		}

		/// <summary>The main settings (a view onto the system, as in the engine).</summary>
		public struct MainModule
		{
			internal ParticleSystem m_System;
			internal MainModule(ParticleSystem pSystem) { this.m_System = pSystem; }

			public float duration { get { return this.m_System.m_Duration; } set { this.m_System.m_Duration = value; } }
			public bool loop { get { return this.m_System.m_Loop; } set { this.m_System.m_Loop = value; } }
			public bool prewarm { get; set; }
			public MinMaxCurve startDelay { get { return this.m_System.m_StartDelay; } set { this.m_System.m_StartDelay = value; } }
			public float startDelayMultiplier { get { return this.m_System.m_StartDelay.constant; } set { this.m_System.m_StartDelay.constant = value; } }
			public MinMaxCurve startLifetime { get { return this.m_System.m_StartLifetime; } set { this.m_System.m_StartLifetime = value; } }
			public float startLifetimeMultiplier { get { return this.m_System.m_StartLifetime.constant; } set { this.m_System.m_StartLifetime.constant = value; } }
			public MinMaxCurve startSpeed { get { return this.m_System.m_StartSpeed; } set { this.m_System.m_StartSpeed = value; } }
			public float startSpeedMultiplier { get { return this.m_System.m_StartSpeed.constant; } set { this.m_System.m_StartSpeed.constant = value; } }
			public MinMaxCurve startSize { get { return this.m_System.m_StartSize; } set { this.m_System.m_StartSize = value; } }
			public float startSizeMultiplier { get { return this.m_System.m_StartSize.constant; } set { this.m_System.m_StartSize.constant = value; } }
			public MinMaxCurve startRotation { get { return this.m_System.m_StartRotation; } set { this.m_System.m_StartRotation = value; } }
			public MinMaxGradient startColor { get { return this.m_System.m_StartColor; } set { this.m_System.m_StartColor = value; } }
			public MinMaxCurve gravityModifier { get { return this.m_System.m_GravityModifier; } set { this.m_System.m_GravityModifier = value; } }
			public float gravityModifierMultiplier { get { return this.m_System.m_GravityModifier.constant; } set { this.m_System.m_GravityModifier.constant = value; } }
			public ParticleSystemSimulationSpace simulationSpace { get { return this.m_System.m_SimulationSpace; } set { this.m_System.m_SimulationSpace = value; } }
			public float simulationSpeed { get { return this.m_System.m_SimulationSpeed; } set { this.m_System.m_SimulationSpeed = value; } }
			public bool useUnscaledTime { get { return this.m_System.m_UseUnscaledTime; } set { this.m_System.m_UseUnscaledTime = value; } }
			public ParticleSystemScalingMode scalingMode { get { return this.m_System.m_ScalingMode; } set { this.m_System.m_ScalingMode = value; } }
			public bool playOnAwake { get { return this.m_System.m_PlayOnAwake; } set { this.m_System.m_PlayOnAwake = value; } }
			public int maxParticles { get { return this.m_System.m_MaxParticles; } set { this.m_System.m_MaxParticles = value; } }
			public ParticleSystemStopAction stopAction { get { return this.m_System.m_StopAction; } set { this.m_System.m_StopAction = value; } }
		}

		/// <summary>The emission settings and bursts (a view onto the system).</summary>
		public struct EmissionModule
		{
			internal ParticleSystem m_System;
			internal EmissionModule(ParticleSystem pSystem) { this.m_System = pSystem; }

			public bool enabled { get { return this.m_System.m_EmissionEnabled; } set { this.m_System.m_EmissionEnabled = value; } }
			public MinMaxCurve rateOverTime { get { return this.m_System.m_RateOverTime; } set { this.m_System.m_RateOverTime = value; } }
			public float rateOverTimeMultiplier { get { return this.m_System.m_RateOverTime.constant; } set { this.m_System.m_RateOverTime.constant = value; } }
			public MinMaxCurve rateOverDistance { get { return this.m_System.m_RateOverDistance; } set { this.m_System.m_RateOverDistance = value; } }
			public int burstCount { get { return this.m_System.m_Bursts.Length; } set { Array.Resize(ref this.m_System.m_Bursts, Math.Max(0, value)); } }

			public void SetBursts(Burst[] pBursts) { this.SetBursts(pBursts, pBursts.Length); }

			public void SetBursts(Burst[] pBursts, int pSize)
			{
				Burst[] tmpBursts = new Burst[Math.Min(pSize, pBursts.Length)];
				Array.Copy(pBursts, tmpBursts, tmpBursts.Length);
				this.m_System.m_Bursts = tmpBursts;
			}

			public int GetBursts(Burst[] pBursts)
			{
				int tmpCount = Math.Min(pBursts.Length, this.m_System.m_Bursts.Length);
				Array.Copy(this.m_System.m_Bursts, pBursts, tmpCount);
				return tmpCount;
			}

			public Burst GetBurst(int pIndex) { return this.m_System.m_Bursts[pIndex]; }
			public void SetBurst(int pIndex, Burst pBurst) { this.m_System.m_Bursts[pIndex] = pBurst; }
		}

		/// <summary>The emitter shape (a view onto the system).</summary>
		public struct ShapeModule
		{
			internal ParticleSystem m_System;
			internal ShapeModule(ParticleSystem pSystem) { this.m_System = pSystem; }

			public bool enabled { get { return this.m_System.m_ShapeEnabled; } set { this.m_System.m_ShapeEnabled = value; } }
			public ParticleSystemShapeType shapeType { get { return this.m_System.m_ShapeType; } set { this.m_System.m_ShapeType = value; } }
			public float radius { get { return this.m_System.m_ShapeRadius; } set { this.m_System.m_ShapeRadius = value; } }
			public float angle { get { return this.m_System.m_ShapeAngle; } set { this.m_System.m_ShapeAngle = value; } }
		}
		#endregion

		#region Fields
		internal float m_Duration = 5f;
		internal bool m_Loop = true;
		internal MinMaxCurve m_StartDelay = 0f;
		internal MinMaxCurve m_StartLifetime = 5f;
		internal MinMaxCurve m_StartSpeed = 5f;
		internal MinMaxCurve m_StartSize = 1f;
		internal MinMaxCurve m_StartRotation = 0f;
		internal MinMaxGradient m_StartColor = Color.white;
		internal MinMaxCurve m_GravityModifier = 0f;
		internal ParticleSystemSimulationSpace m_SimulationSpace;
		internal float m_SimulationSpeed = 1f;
		internal bool m_UseUnscaledTime;
		internal ParticleSystemScalingMode m_ScalingMode = ParticleSystemScalingMode.Local;
		internal bool m_PlayOnAwake = true;
		internal int m_MaxParticles = 1000;
		internal ParticleSystemStopAction m_StopAction;
		internal bool m_EmissionEnabled = true;
		internal MinMaxCurve m_RateOverTime = 10f;
		internal MinMaxCurve m_RateOverDistance = 0f;
		internal Burst[] m_Bursts = new Burst[0];
		internal bool m_ShapeEnabled = true;
		internal ParticleSystemShapeType m_ShapeType = ParticleSystemShapeType.Cone;
		internal float m_ShapeRadius = 1f;
		internal float m_ShapeAngle = 25f;

		private bool m_Playing;
		private bool m_Paused;
		private float m_PlayStartTime;
		private float m_Time;
		private int m_Emitted;
		#endregion

		#region Modules
		public MainModule main { get { return new MainModule(this); } }
		public EmissionModule emission { get { return new EmissionModule(this); } }
		public ShapeModule shape { get { return new ShapeModule(this); } }
		public bool useAutoRandomSeed { get; set; } = true;
		public uint randomSeed { get; set; }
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
				return this.time < this.m_Duration + this.m_StartDelay.constant + this.m_StartLifetime.constantMax;
			}
		}

		public bool isEmitting { get { return this.isPlaying && (this.m_Loop || this.time < this.m_Duration + this.m_StartDelay.constant); } }
		public bool isPaused { get { return this.m_Paused; } }
		public bool isStopped { get { return !this.isPlaying && !this.m_Paused; } }
		public bool isAlive() { return this.isPlaying; }
		public bool IsAlive() { return this.isPlaying; }
		public bool IsAlive(bool pWithChildren) { return this.isPlaying; }
		public int particleCount { get { return this.isPlaying ? Math.Min(this.m_MaxParticles, this.m_Emitted) : 0; } }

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
			int tmpBurst = 0;
			foreach (Burst tmpB in this.m_Bursts)
				tmpBurst += tmpB.maxCount;
			this.m_Emitted = Math.Max(this.m_Emitted, tmpBurst + (int)this.m_RateOverTime.constant);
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
				if (pStopBehavior == ParticleSystemStopBehavior.StopEmittingAndClear)
					tmpSystem.m_Emitted = 0;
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

		public void Clear() { this.Clear(true); }

		public void Clear(bool pWithChildren)
		{
			foreach (ParticleSystem tmpSystem in this.Targets(pWithChildren))
				tmpSystem.m_Emitted = 0;
		}

		public void Emit(int pCount) { this.m_Emitted += Math.Max(0, pCount); }

		public void Simulate(float pTime) { this.Simulate(pTime, true, true, true); }
		public void Simulate(float pTime, bool pWithChildren) { this.Simulate(pTime, pWithChildren, true, true); }
		public void Simulate(float pTime, bool pWithChildren, bool pRestart) { this.Simulate(pTime, pWithChildren, pRestart, true); }

		/// <summary>Moves the system's clock on by pTime and leaves it paused, as the engine does.</summary>
		public void Simulate(float pTime, bool pWithChildren, bool pRestart, bool pFixedTimeStep)
		{
			foreach (ParticleSystem tmpSystem in this.Targets(pWithChildren))
			{
				float tmpStart = pRestart ? 0f : tmpSystem.time;
				tmpSystem.m_Playing = true;
				tmpSystem.m_Paused = true;
				tmpSystem.m_Time = tmpStart + pTime;
			}
		}
		#endregion
	}
}
