// Stand-in for the Unity engine (Animator): plain state; parameters and the played state are recorded, nothing is animated.
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Animator : Behaviour
	{
		readonly Dictionary<string, object> m_Params = new Dictionary<string, object>();
		string m_State;
		float m_StateTime;

		public float speed { get; set; } = 1f;

		public void SetInteger(string name, int value) => m_Params[name] = value;
		public void SetBool(string name, bool value) => m_Params[name] = value;

		/// <summary>
		/// The state switches at once and the layer, fade duration and transition time are ignored;
		/// Unity blends between states over the transition.
		/// </summary>
		public void CrossFade(string stateName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = float.NegativeInfinity, float normalizedTransitionTime = 0f)
		{
			if (!float.IsInfinity(normalizedTimeOffset)) m_StateTime = normalizedTimeOffset;
			else if (stateName != m_State) m_StateTime = 0f;
			m_State = stateName;
		}

		public void Update(float deltaTime) => m_StateTime += deltaTime * speed;
		void Update() => Update(Time.deltaTime);
		public void Rebind() { m_State = null; m_StateTime = 0f; }
	}
}
