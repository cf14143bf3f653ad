// Stand-in for the Unity engine (ParticleSystem): plain state; particles are counted (emitted, aged, cleared), not simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ParticleSystemCurveMode { Constant = 0, Curve = 1, TwoCurves = 2, TwoConstants = 3 }
	public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }
	public enum ParticleSystemStopAction { None = 0, Disable = 1, Destroy = 2, Callback = 3 }

	public partial class ParticleSystem : Component
	{
		[Serializable]
		public partial struct MinMaxCurve
		{
			ParticleSystemCurveMode m_Mode;
			float m_CurveMultiplier, m_ConstantMin, m_ConstantMax;
			AnimationCurve m_CurveMin, m_CurveMax;

			public MinMaxCurve(float constant) { m_Mode = ParticleSystemCurveMode.Constant; m_CurveMultiplier = 0f; m_ConstantMin = 0f; m_ConstantMax = constant; m_CurveMin = null; m_CurveMax = null; }
			public float constant { get => m_ConstantMax; set => m_ConstantMax = value; }

			public float Evaluate(float time) => Evaluate(time, 1f);
			public float Evaluate(float time, float lerpFactor)
			{
				switch (m_Mode)
				{
					case ParticleSystemCurveMode.Constant: return m_ConstantMax;
					case ParticleSystemCurveMode.TwoConstants: return Mathf.Lerp(m_ConstantMin, m_ConstantMax, lerpFactor);
					case ParticleSystemCurveMode.Curve: return (m_CurveMax != null ? m_CurveMax.Evaluate(time) : 0f) * m_CurveMultiplier;
					default:
						{
							float a = m_CurveMin != null ? m_CurveMin.Evaluate(time) : 0f, b = m_CurveMax != null ? m_CurveMax.Evaluate(time) : 0f;
							return Mathf.Lerp(a, b, lerpFactor) * m_CurveMultiplier;
						}
				}
			}
			internal float Max => m_Mode == ParticleSystemCurveMode.Constant || m_Mode == ParticleSystemCurveMode.TwoConstants ? Math.Max(m_ConstantMin, m_ConstantMax) : m_CurveMultiplier;

			public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
		}

		[Serializable]
		public partial struct Burst
		{
			public float time { get; set; }
			public MinMaxCurve count { get; set; }
		}

		float m_Duration = 5f, m_SimulationSpeed = 1f, m_Time, m_EmissionAccumulator;
		bool m_Loop = true,m_PlayOnAwake = true,m_UseUnscaledTime,m_Playing,m_Paused;
		MinMaxCurve m_StartDelay = 0f,m_StartLifetime = 5f,m_StartSpeed = 5f,m_StartSize = 1f;
		int m_MaxParticles = 1000;
		ParticleSystemStopAction m_StopAction;
		bool m_EmissionEnabled = true;
		MinMaxCurve m_RateOverTime = 10f;
		Burst[] m_Bursts = new Burst[0];
		float[] m_Ages = new float[0];

		public partial struct MainModule
		{
			readonly ParticleSystem s;
			internal MainModule(ParticleSystem system) { s = system; }
			public MinMaxCurve startSpeed { get => s.m_StartSpeed; set => s.m_StartSpeed = value; }
			public MinMaxCurve startSize { get => s.m_StartSize; set => s.m_StartSize = value; }
		}

		public MainModule main => new MainModule(this);

		float EmitDuration => m_StartDelay.Max + m_Duration;
		public bool isEmitting => m_Playing && !m_Paused && (m_Loop || m_Time < EmitDuration);

		IEnumerable<ParticleSystem> Systems(bool withChildren)
		{
			if (!withChildren) return new[] { this };
			return GetComponentsInChildren<ParticleSystem>(true);
		}

		public void Play() => Play(true);
		public void Play(bool withChildren)
		{
			foreach (ParticleSystem p in Systems(withChildren))
			{
				if (p.m_Paused) { p.m_Paused = false; continue; }
				if (!p.m_Playing || !p.isEmitting) { p.m_Time = 0f; p.m_EmissionAccumulator = 0f; p.m_BurstsDone = 0; }
				p.m_Playing = true;
			}
		}
		public void Stop() => Stop(true, ParticleSystemStopBehavior.StopEmitting);
		public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
		{
			foreach (ParticleSystem p in Systems(withChildren))
			{
				p.m_Playing = false; p.m_Paused = false;
				if (stopBehavior == ParticleSystemStopBehavior.StopEmittingAndClear) p.m_Ages = new float[0];
			}
		}

		public void Emit(int count)
		{
			if (count <= 0) return;
			float life = m_StartLifetime.Evaluate(0f);
			int n = Math.Min(count, m_MaxParticles - m_Ages.Length);
			if (n <= 0) return;
			float[] a = new float[m_Ages.Length + n];
			m_Ages.CopyTo(a, 0);
			for (int i = m_Ages.Length; i < a.Length; i++) a[i] = life;
			m_Ages = a;
		}

		int m_BurstsDone;
		void Advance(float dt)
		{
			if (!m_Playing || m_Paused || dt <= 0f) return;
			bool emitting = isEmitting;
			float before = m_Time;
			m_Time += dt;
			if (m_Ages.Length > 0)
			{
				var live = new List<float>(m_Ages.Length);
				foreach (float a in m_Ages) if (a - dt > 0f) live.Add(a - dt);
				m_Ages = live.ToArray();
			}
			if (emitting && m_EmissionEnabled)
			{
				float delay = m_StartDelay.Evaluate(0f);
				float activeFrom = Math.Max(before, delay), activeTo = m_Loop ? m_Time : Math.Min(m_Time, delay + m_Duration);
				if (activeTo > activeFrom)
				{
					m_EmissionAccumulator += m_RateOverTime.Evaluate(0f) * (activeTo - activeFrom);
					int whole = (int)m_EmissionAccumulator;
					m_EmissionAccumulator -= whole;
					Emit(whole);
				}
				for (int i = 0; i < m_Bursts.Length; i++)
				{
					Burst b = m_Bursts[i];
					float cycleTime = m_Loop && m_Duration > 0f ? (m_Time - delay) % m_Duration : m_Time - delay;
					bool fired = (m_BurstsDone & (1 << (i % 31))) != 0;
					if (!fired && cycleTime >= b.time) { Emit((int)b.count.Evaluate(0f)); m_BurstsDone |= 1 << (i % 31); }
					else if (fired && m_Loop && cycleTime < b.time) m_BurstsDone &= ~(1 << (i % 31));
				}
			}
			if (!m_Loop && m_Time >= EmitDuration && m_Ages.Length == 0 && m_Playing)
			{
				m_Playing = false;
				if (m_StopAction == ParticleSystemStopAction.Destroy) Destroy(gameObject);
				else if (m_StopAction == ParticleSystemStopAction.Disable) gameObject.SetActive(false);
				else if (m_StopAction == ParticleSystemStopAction.Callback) gameObject.SendMessage("OnParticleSystemStopped", null, SendMessageOptions.DontRequireReceiver);
			}
		}

		void Update() => Advance((m_UseUnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime) * m_SimulationSpeed);
		void OnEnable() { if (m_PlayOnAwake) Play(false); }
		void OnDisable() { m_Playing = false; m_Paused = false; m_Ages = new float[0]; }
	}
}
