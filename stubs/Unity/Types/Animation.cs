// Stand-in for the Unity engine (Animator, Animation, AnimationClip): plain state; parameters, triggers and the played state are recorded, nothing is animated.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }
	public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, CullCompletely = 2 }
	public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public enum AnimationBlendMode { Blend = 0, Additive = 1 }
	public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1 }

	public partial class Motion : Object
	{
		public virtual float averageDuration => 0f;
		public bool isLooping { get; set; }
		public bool legacy { get; set; }
	}

	public partial class AnimationEvent
	{
		public string functionName = "", stringParameter = "";
		public float floatParameter, time;
		public int intParameter;
		public Object objectReferenceParameter;
		public SendMessageOptions messageOptions;
	}

	public partial class AnimationClip : Motion
	{
		AnimationEvent[] m_Events = new AnimationEvent[0];
		public AnimationClip() { name = ""; }
		public float length { get; set; } = 1f;
		public override float averageDuration => length;
		public float frameRate { get; set; } = 60f;
		public WrapMode wrapMode { get; set; }
		public Bounds localBounds { get; set; }
		public bool empty => false;
		public bool humanMotion => false;
		public AnimationEvent[] events { get => (AnimationEvent[])m_Events.Clone(); set => m_Events = (AnimationEvent[])(value ?? new AnimationEvent[0]).Clone(); }
		public void AddEvent(AnimationEvent evt) { var e = new List<AnimationEvent>(m_Events) { evt }; e.Sort((a, b) => a.time.CompareTo(b.time)); m_Events = e.ToArray(); }
		public void SampleAnimation(GameObject go, float time) { }
		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) { }
		public void ClearCurves() { }
		public void EnsureQuaternionContinuity() { }
	}

	public partial class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
	}

	public partial class AnimatorOverrideController : RuntimeAnimatorController
	{
		readonly Dictionary<string, AnimationClip> m_Overrides = new Dictionary<string, AnimationClip>();
		public AnimatorOverrideController() { }
		public AnimatorOverrideController(RuntimeAnimatorController controller) { runtimeAnimatorController = controller; }
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public AnimationClip this[string name] { get => m_Overrides.TryGetValue(name, out AnimationClip c) ? c : null; set => m_Overrides[name] = value; }
		public AnimationClip this[AnimationClip clip] { get => clip == null ? null : this[clip.name]; set { if (clip != null) this[clip.name] = value; } }
		public int overridesCount => m_Overrides.Count;
	}

	public partial class Avatar : Object
	{
		public bool isValid => true;
		public bool isHuman { get; set; }
	}

	public partial struct AnimatorStateInfo
	{
		internal int m_FullPath, m_Short, m_Tag;
		internal float m_NormalizedTime, m_Length, m_Speed;
		internal bool m_Loop;
		public int fullPathHash => m_FullPath;
		public int shortNameHash => m_Short;
		[Obsolete] public int nameHash => m_FullPath;
		public int tagHash => m_Tag;
		public float normalizedTime => m_NormalizedTime;
		public float length => m_Length;
		public float speed => m_Speed;
		public float speedMultiplier => 1f;
		public bool loop => m_Loop;
		public bool IsName(string name) { int h = Animator.StringToHash(name); return h == m_FullPath || h == m_Short; }
		public bool IsTag(string tag) => Animator.StringToHash(tag) == m_Tag;
	}

	public partial struct AnimatorClipInfo
	{
		public AnimationClip clip { get; internal set; }
		public float weight { get; internal set; }
	}

	public partial struct AnimatorTransitionInfo
	{
		public int fullPathHash => 0;
		public int nameHash => 0;
		public float normalizedTime => 0f;
		public bool IsName(string name) => false;
	}

	public partial class AnimatorControllerParameter
	{
		public string name { get; set; } = "";
		public int nameHash => Animator.StringToHash(name);
		public AnimatorControllerParameterType type { get; set; }
		public float defaultFloat { get; set; }
		public int defaultInt { get; set; }
		public bool defaultBool { get; set; }
	}

	public partial class Animator : Behaviour
	{
		// Kept as a list of structs so Instantiate copies them per animator.
		struct Param { public int hash; public string name; public AnimatorControllerParameterType type; public float f; public int i; public bool b; }
		struct LayerState { public string name; public int fullPath, shortHash; public float time; }

		List<Param> m_Params = new List<Param>();
		List<LayerState> m_Layers = new List<LayerState>();
		List<float> m_LayerWeights = new List<float> { 1f };

		// Every SetTrigger name (or "#hash"), in order, for tests to read.
		public List<string> triggers = new List<string>();
		// The last state given to Play/CrossFade (layer 0), for tests to read.
		public string currentStateName => m_Layers.Count > 0 ? m_Layers[0].name : null;

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public Avatar avatar { get; set; }
		public float speed { get; set; } = 1f;
		public float playbackTime { get; set; }
		public bool applyRootMotion { get; set; }
		public bool hasRootMotion => false;
		public AnimatorCullingMode cullingMode { get; set; }
		public AnimatorUpdateMode updateMode { get; set; }
		public bool keepAnimatorStateOnDisable { get; set; }
		public bool keepAnimatorControllerStateOnDisable { get => keepAnimatorStateOnDisable; set => keepAnimatorStateOnDisable = value; }
		public bool logWarnings { get; set; } = true;
		public bool fireEvents { get; set; } = true;
		public bool stabilizeFeet { get; set; }
		public bool isInitialized => runtimeAnimatorController != null;
		public bool hasBoundPlayables => false;
		public bool isHuman => avatar != null && avatar.isHuman;
		public bool isOptimizable => false;
		public bool layersAffectMassCenter { get; set; }
		public float humanScale => 1f;
		public Vector3 deltaPosition => Vector3.zero;
		public Quaternion deltaRotation => Quaternion.identity;
		public Vector3 velocity => Vector3.zero;
		public Vector3 angularVelocity => Vector3.zero;
		public Vector3 rootPosition { get; set; }
		public Quaternion rootRotation { get; set; } = Quaternion.identity;
		public Vector3 bodyPosition { get; set; }
		public Quaternion bodyRotation { get; set; } = Quaternion.identity;
		public int layerCount => Math.Max(1, m_LayerWeights.Count);

		// Animator.StringToHash is the CRC-32 of the name, as in Unity.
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
		Param Get(int hash) { int i = Find(hash); return i >= 0 ? m_Params[i] : default; }

		public void SetFloat(string name, float value) => Set(StringToHash(name), name, AnimatorControllerParameterType.Float, value, 0, false);
		public void SetFloat(int id, float value) => Set(id, null, AnimatorControllerParameterType.Float, value, 0, false);
		// Damped setters move toward the value by deltaTime/dampTime, as a simple first-order filter.
		public void SetFloat(string name, float value, float dampTime, float deltaTime) => SetFloat(StringToHash(name), value, dampTime, deltaTime);
		public void SetFloat(int id, float value, float dampTime, float deltaTime)
		{
			float cur = Get(id).f;
			float t = dampTime > 0f ? Mathf.Clamp01(deltaTime / dampTime) : 1f;
			Set(id, null, AnimatorControllerParameterType.Float, cur + (value - cur) * t, 0, false);
		}
		public float GetFloat(string name) => Get(StringToHash(name)).f;
		public float GetFloat(int id) => Get(id).f;
		public void SetInteger(string name, int value) => Set(StringToHash(name), name, AnimatorControllerParameterType.Int, value, value, false);
		public void SetInteger(int id, int value) => Set(id, null, AnimatorControllerParameterType.Int, value, value, false);
		public int GetInteger(string name) => Get(StringToHash(name)).i;
		public int GetInteger(int id) => Get(id).i;
		public void SetBool(string name, bool value) => Set(StringToHash(name), name, AnimatorControllerParameterType.Bool, 0f, 0, value);
		public void SetBool(int id, bool value) => Set(id, null, AnimatorControllerParameterType.Bool, 0f, 0, value);
		public bool GetBool(string name) => Get(StringToHash(name)).b;
		public bool GetBool(int id) => Get(id).b;
		// A trigger stays set (GetBool true) until ResetTrigger.
		public void SetTrigger(string name) { triggers.Add(name); Set(StringToHash(name), name, AnimatorControllerParameterType.Trigger, 0f, 0, true); }
		public void SetTrigger(int id) { triggers.Add("#" + id); Set(id, null, AnimatorControllerParameterType.Trigger, 0f, 0, true); }
		public void ResetTrigger(string name) => Set(StringToHash(name), name, AnimatorControllerParameterType.Trigger, 0f, 0, false);
		public void ResetTrigger(int id) => Set(id, null, AnimatorControllerParameterType.Trigger, 0f, 0, false);
		public bool IsParameterControlledByCurve(string name) => false;
		public bool IsParameterControlledByCurve(int id) => false;

		public AnimatorControllerParameter[] parameters
		{
			get
			{
				var r = new AnimatorControllerParameter[m_Params.Count];
				for (int i = 0; i < r.Length; i++) r[i] = new AnimatorControllerParameter { name = m_Params[i].name, type = m_Params[i].type };
				return r;
			}
		}
		public int parameterCount => m_Params.Count;
		public AnimatorControllerParameter GetParameter(int index) => parameters[index];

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
			// Replaying the current state without a time keeps its time, as in Unity.
			bool same = stateName != null ? s.name == stateName : s.shortHash == hash || s.fullPath == hash;
			s.name = stateName ?? s.name;
			s.shortHash = stateName != null ? StringToHash(shortName) : hash;
			s.fullPath = stateName != null ? StringToHash(full) : hash;
			if (!float.IsInfinity(normalizedTime)) s.time = normalizedTime * LengthOf(s.name);
			else if (!same) s.time = 0f;
			m_Layers[li] = s;
		}
		// A state's length is that of the controller's clip of the same name, else 1 second.
		float LengthOf(string stateName)
		{
			if (stateName != null)
			{
				if (runtimeAnimatorController != null)
					foreach (AnimationClip c in runtimeAnimatorController.animationClips) if (c != null && c.name == stateName) return c.length;
			}
			return 1f;
		}

		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) => SetState(stateName, 0, layer, normalizedTime);
		public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity) => SetState(null, stateNameHash, layer, normalizedTime);
		public void PlayInFixedTime(string stateName, int layer = -1, float fixedTime = float.NegativeInfinity) => SetState(stateName, 0, layer, float.IsInfinity(fixedTime) ? fixedTime : fixedTime / LengthOf(stateName));
		public void CrossFade(string stateName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = float.NegativeInfinity, float normalizedTransitionTime = 0f) => SetState(stateName, 0, layer, normalizedTimeOffset);
		public void CrossFade(int stateHashName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = float.NegativeInfinity, float normalizedTransitionTime = 0f) => SetState(null, stateHashName, layer, normalizedTimeOffset);
		public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration, int layer = -1, float fixedTimeOffset = 0f, float normalizedTransitionTime = 0f) => SetState(stateName, 0, layer, fixedTimeOffset / LengthOf(stateName));
		public void CrossFadeInFixedTime(int stateHashName, float fixedTransitionDuration, int layer = -1, float fixedTimeOffset = 0f, float normalizedTransitionTime = 0f) => SetState(null, stateHashName, layer, fixedTimeOffset);

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			if (layerIndex >= m_Layers.Count) return new AnimatorStateInfo { m_Speed = speed, m_Length = 1f };
			LayerState s = m_Layers[layerIndex];
			float len = LengthOf(s.name);
			return new AnimatorStateInfo { m_FullPath = s.fullPath, m_Short = s.shortHash, m_Length = len, m_Speed = speed, m_NormalizedTime = len > 0f ? s.time / len : 0f };
		}
		public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) => default;
		public AnimatorTransitionInfo GetAnimatorTransitionInfo(int layerIndex) => default;
		public bool IsInTransition(int layerIndex) => false;
		public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
		{
			string n = layerIndex < m_Layers.Count ? m_Layers[layerIndex].name : null;
			if (n != null && runtimeAnimatorController != null)
				foreach (AnimationClip c in runtimeAnimatorController.animationClips)
					if (c != null && c.name == n) return new[] { new AnimatorClipInfo { clip = c, weight = 1f } };
			return new AnimatorClipInfo[0];
		}
		public int GetCurrentAnimatorClipInfoCount(int layerIndex) => GetCurrentAnimatorClipInfo(layerIndex).Length;
		public AnimatorClipInfo[] GetNextAnimatorClipInfo(int layerIndex) => new AnimatorClipInfo[0];
		public bool HasState(int layerIndex, int stateID)
		{
			if (runtimeAnimatorController != null)
				foreach (AnimationClip c in runtimeAnimatorController.animationClips)
					if (c != null && (StringToHash(c.name) == stateID || StringToHash(GetLayerName(layerIndex) + "." + c.name) == stateID)) return true;
			return false;
		}

		public string GetLayerName(int layerIndex) => layerIndex == 0 ? "Base Layer" : "Layer " + layerIndex;
		public int GetLayerIndex(string layerName) { for (int i = 0; i < layerCount; i++) if (GetLayerName(i) == layerName) return i; return -1; }
		public float GetLayerWeight(int layerIndex) => layerIndex < m_LayerWeights.Count ? m_LayerWeights[layerIndex] : 0f;
		public void SetLayerWeight(int layerIndex, float weight) { while (m_LayerWeights.Count <= layerIndex) m_LayerWeights.Add(0f); m_LayerWeights[layerIndex] = weight; }

		// Advances the played states' time by deltaTime * speed.
		public void Update(float deltaTime)
		{
			for (int i = 0; i < m_Layers.Count; i++) { LayerState s = m_Layers[i]; s.time += deltaTime * speed; m_Layers[i] = s; }
		}
		void Update() => Update(updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime);
		public void Rebind() { m_Layers.Clear(); }
		public void WriteDefaultValues() { }
		public void StartPlayback() { }
		public void StopPlayback() { }
		public void StartRecording(int frameCount) { }
		public void StopRecording() { }
		public void SetLookAtPosition(Vector3 lookAtPosition) { }
		public void SetLookAtWeight(float weight) { }
		public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { }
		public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) { }
		public void SetIKPositionWeight(AvatarIKGoal goal, float value) { }
		public void SetIKRotationWeight(AvatarIKGoal goal, float value) { }
		public Transform GetBoneTransform(HumanBodyBones humanBoneId) => null;
		public void MatchTarget(Vector3 matchPosition, Quaternion matchRotation, AvatarTarget targetBodyPart, MatchTargetWeightMask weightMask, float startNormalizedTime, float targetNormalizedTime = 1f) { }
		public void ApplyBuiltinRootMotion() { }
	}

	public enum AvatarIKGoal { LeftFoot = 0, RightFoot = 1, LeftHand = 2, RightHand = 3 }
	public enum AvatarTarget { Root = 0, Body = 1, LeftFoot = 2, RightFoot = 3, LeftHand = 4, RightHand = 5 }
	public enum HumanBodyBones { Hips = 0, LeftUpperLeg = 1, RightUpperLeg = 2, LeftLowerLeg = 3, RightLowerLeg = 4, LeftFoot = 5, RightFoot = 6, Spine = 7, Chest = 8, Neck = 9, Head = 10, LeftShoulder = 11, RightShoulder = 12, LeftUpperArm = 13, RightUpperArm = 14, LeftLowerArm = 15, RightLowerArm = 16, LeftHand = 17, RightHand = 18, LastBone = 55 }
	public partial struct MatchTargetWeightMask
	{
		public MatchTargetWeightMask(Vector3 positionXYZWeight, float rotationWeight) { this.positionXYZWeight = positionXYZWeight; this.rotationWeight = rotationWeight; }
		public Vector3 positionXYZWeight { get; set; }
		public float rotationWeight { get; set; }
	}

	[Serializable]
	public partial class AnimationState
	{
		public AnimationClip clip { get; internal set; }
		public string name { get; set; }
		public bool enabled { get; set; }
		public float weight { get; set; } = 1f;
		public WrapMode wrapMode { get; set; }
		public float time { get; set; }
		public float normalizedTime { get => length > 0f ? time / length : 0f; set => time = value * length; }
		public float speed { get; set; } = 1f;
		public float normalizedSpeed { get => length > 0f ? speed / length : 0f; set => speed = value * length; }
		public float length => clip != null ? clip.length : 0f;
		public int layer { get; set; }
		public AnimationBlendMode blendMode { get; set; }
	}

	// Legacy Animation: plays named clips; a clip stops playing after its length unless it loops.
	public partial class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> m_States = new List<AnimationState>();
		bool m_Played;
		public AnimationClip clip { get; set; }
		public bool playAutomatically { get; set; } = true;
		public WrapMode wrapMode { get; set; }
		public bool animatePhysics { get; set; }
		public AnimationCullingType cullingType { get; set; }
		public Bounds localBounds { get; set; }

		AnimationState StateFor(string name)
		{
			foreach (AnimationState s in m_States) if (s.name == name) return s;
			if (clip != null && clip.name == name) { var s = new AnimationState { clip = clip, name = name, wrapMode = clip.wrapMode }; m_States.Add(s); return s; }
			return null;
		}
		public AnimationState this[string name] => StateFor(name);
		public void AddClip(AnimationClip clip, string newName)
		{
			RemoveClip(newName);
			m_States.Add(new AnimationState { clip = clip, name = newName, wrapMode = clip != null ? clip.wrapMode : WrapMode.Default });
		}
		public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame, bool addLoopFrame = false) => AddClip(clip, newName);
		public void RemoveClip(string clipName) => m_States.RemoveAll(s => s.name == clipName);
		public void RemoveClip(AnimationClip clip) => m_States.RemoveAll(s => s.clip == clip);
		public AnimationClip GetClip(string name) => StateFor(name)?.clip;
		public int GetClipCount() => m_States.Count;

		bool Loops(AnimationState s)
		{
			WrapMode m = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
			return m == WrapMode.Loop || m == WrapMode.PingPong || m == WrapMode.ClampForever;
		}
		public bool isPlaying { get { foreach (AnimationState s in m_States) if (IsRunning(s)) return true; return false; } }
		bool IsRunning(AnimationState s) => s.enabled && (Loops(s) || s.time < s.length);
		public bool IsPlaying(string name) { AnimationState s = StateFor(name); return s != null && IsRunning(s); }

		public bool Play() => clip != null && Play(clip.name);
		public bool Play(PlayMode mode) => Play();
		public bool Play(string animation) => Play(animation, PlayMode.StopSameLayer);
		public bool Play(string animation, PlayMode mode)
		{
			AnimationState s = StateFor(animation);
			if (s == null) return false;
			foreach (AnimationState o in m_States) if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) { o.enabled = false; o.time = 0f; }
			s.enabled = true; s.time = 0f; m_Played = true;
			return true;
		}
		public void CrossFade(string animation, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer) => Play(animation, mode);
		public void Blend(string animation, float targetWeight = 1f, float fadeLength = 0.3f) { AnimationState s = StateFor(animation); if (s != null) { s.enabled = true; s.weight = targetWeight; } }
		public AnimationState PlayQueued(string animation, QueueMode queue = QueueMode.CompleteOthers, PlayMode mode = PlayMode.StopSameLayer) { Play(animation, mode); return StateFor(animation); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength = 0.3f, QueueMode queue = QueueMode.CompleteOthers, PlayMode mode = PlayMode.StopSameLayer) => PlayQueued(animation, queue, mode);
		public void Stop() { foreach (AnimationState s in m_States) { s.enabled = false; s.time = 0f; } }
		public void Stop(string name) { AnimationState s = StateFor(name); if (s != null) { s.enabled = false; s.time = 0f; } }
		public void Rewind() { foreach (AnimationState s in m_States) s.time = 0f; }
		public void Rewind(string name) { AnimationState s = StateFor(name); if (s != null) s.time = 0f; }
		public void Sample() { }
		public void SyncLayer(int layer) { }
		public IEnumerator GetEnumerator() => m_States.ToArray().GetEnumerator();

		void Awake() { if (clip != null) StateFor(clip.name); }
		void OnEnable() { if (playAutomatically && clip != null && !m_Played) Play(); }
		void Update()
		{
			foreach (AnimationState s in m_States) if (s.enabled) s.time += Time.deltaTime * s.speed;
		}
	}
}
