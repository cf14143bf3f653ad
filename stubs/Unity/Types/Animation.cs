// Stand-in for the Unity engine (Animator, Animation, AnimationClip): plain state; parameters, triggers and the played state are recorded, nothing is animated.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }
	public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }

	public partial class Motion : Object
	{
	}

	public partial class AnimationClip : Motion
	{
		public AnimationClip() { name = ""; }
		public float length { get; set; } = 1f;
	}

	public partial class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
	}

	public partial class Animator : Behaviour
	{
		struct Param { public int hash; public string name; public AnimatorControllerParameterType type; public float f; public int i; public bool b; }
		struct LayerState { public string name; public int fullPath, shortHash; public float time; }

		List<Param> m_Params = new List<Param>();
		List<LayerState> m_Layers = new List<LayerState>();

		public List<string> triggers = new List<string>();

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public float speed { get; set; } = 1f;
		public AnimatorUpdateMode updateMode { get; set; }

		public static int StringToHash(string name) => name == null ? 0 : (int)Crc32.Compute(System.Text.Encoding.UTF8.GetBytes(name), 0, System.Text.Encoding.UTF8.GetByteCount(name));

		int Find(int hash) { for (int i = 0; i < m_Params.Count; i++) if (m_Params[i].hash == hash) return i; return -1; }
		void Set(int hash, string name, AnimatorControllerParameterType type, float f, int iv, bool b)
		{
			int i = Find(hash);
			Param p = i >= 0 ? m_Params[i] : new Param { hash = hash, name = name ?? "#" + hash, type = type };
			if (i >= 0 && name != null) p.name = name;
			p.type = type; p.f = f; p.i = iv; p.b = b;
			if (i >= 0) m_Params[i] = p; else m_Params.Add(p);
		}
		public void SetInteger(string name, int value) => Set(StringToHash(name), name, AnimatorControllerParameterType.Int, value, value, false);
		public void SetBool(string name, bool value) => Set(StringToHash(name), name, AnimatorControllerParameterType.Bool, 0f, 0, value);
		public void SetTrigger(string name) { triggers.Add(name); Set(StringToHash(name), name, AnimatorControllerParameterType.Trigger, 0f, 0, true); }
		public void ResetTrigger(string name) => Set(StringToHash(name), name, AnimatorControllerParameterType.Trigger, 0f, 0, false);

		static int LayerIndex(int layer) => layer < 0 ? 0 : layer;
		void SetState(string stateName, int hash, int layer, float normalizedTime)
		{
			int li = LayerIndex(layer);
			while (m_Layers.Count <= li) m_Layers.Add(new LayerState());
			string shortName = stateName;
			string full = stateName;
			if (stateName != null)
			{
				int dot = stateName.LastIndexOf('.');
				if (dot >= 0) shortName = stateName.Substring(dot + 1); else full = GetLayerName(li) + "." + stateName;
			}
			LayerState s = m_Layers[li];
			bool same = stateName != null ? s.name == stateName : s.shortHash == hash || s.fullPath == hash;
			s.name = stateName ?? s.name;
			s.shortHash = stateName != null ? StringToHash(shortName) : hash;
			s.fullPath = stateName != null ? StringToHash(full) : hash;
			if (!float.IsInfinity(normalizedTime)) s.time = normalizedTime * LengthOf(s.name);
			else if (!same) s.time = 0f;
			m_Layers[li] = s;
		}
		float LengthOf(string stateName)
		{
			if (stateName != null)
			{
				if (runtimeAnimatorController != null)
					foreach (AnimationClip c in runtimeAnimatorController.animationClips) if (c != null && c.name == stateName) return c.length;
			}
			return 1f;
		}
		public void CrossFade(string stateName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = float.NegativeInfinity, float normalizedTransitionTime = 0f) => SetState(stateName, 0, layer, normalizedTimeOffset);

		public string GetLayerName(int layerIndex) => layerIndex == 0 ? "Base Layer" : "Layer " + layerIndex;

		public void Update(float deltaTime)
		{
			for (int i = 0; i < m_Layers.Count; i++) { LayerState s = m_Layers[i]; s.time += deltaTime * speed; m_Layers[i] = s; }
		}
		void Update() => Update(updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime);
		public void Rebind() { m_Layers.Clear(); }
	}
}
