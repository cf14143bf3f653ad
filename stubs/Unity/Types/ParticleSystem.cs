// Stand-in for the Unity engine (ParticleSystem): plain state (playing, start size and speed); particles are not simulated.
using System;

namespace UnityEngine
{
	public partial class ParticleSystem : Component
	{
		[Serializable]
		public partial struct MinMaxCurve
		{
			/// <summary>
			/// Only a constant is kept; Unity's MinMaxCurve also holds a mode, a minimum and
			/// curves, which this stub drops.
			/// </summary>
			float m_ConstantMax;
			public MinMaxCurve(float constant) { m_ConstantMax = constant; }
			public float constant { get => m_ConstantMax; set => m_ConstantMax = value; }
			public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
		}

		bool m_PlayOnAwake = true, m_Playing;
		MinMaxCurve m_StartSpeed = 5f, m_StartSize = 1f;

		public partial struct MainModule
		{
			readonly ParticleSystem s;
			internal MainModule(ParticleSystem system) { s = system; }
			public MinMaxCurve startSpeed { get => s.m_StartSpeed; set => s.m_StartSpeed = value; }
			public MinMaxCurve startSize { get => s.m_StartSize; set => s.m_StartSize = value; }
		}

		public MainModule main => new MainModule(this);

		public void Play() { foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p.m_Playing = true; }
		public void Stop() { foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p.m_Playing = false; }

		void OnEnable() { if (m_PlayOnAwake) m_Playing = true; }
		void OnDisable() { m_Playing = false; }
	}
}
