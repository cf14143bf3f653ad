// Stand-in for the Unity engine (ParticleSystem): plain state; particles are counted (emitted, aged, cleared), not simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ParticleSystemCurveMode { Constant = 0, Curve = 1, TwoCurves = 2, TwoConstants = 3 }
	public enum ParticleSystemGradientMode { Color = 0, Gradient = 1, TwoColors = 2, TwoGradients = 3, RandomColor = 4 }
	public enum ParticleSystemSimulationSpace { Local = 0, World = 1, Custom = 2 }
	public enum ParticleSystemScalingMode { Hierarchy = 0, Local = 1, Shape = 2 }
	public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }
	public enum ParticleSystemStopAction { None = 0, Disable = 1, Destroy = 2, Callback = 3 }
	public enum ParticleSystemCullingMode { Automatic = 0, PauseAndCatchup = 1, Pause = 2, AlwaysSimulate = 3 }
	public enum ParticleSystemEmitterVelocityMode { Transform = 0, Rigidbody = 1, Custom = 2 }
	public enum ParticleSystemRingBufferMode { Disabled = 0, PauseUntilReplaced = 1, LoopUntilReplaced = 2 }
	public enum ParticleSystemShapeType { Sphere = 0, Hemisphere = 2, Cone = 4, Box = 5, Mesh = 6, ConeVolume = 8, Circle = 10, SingleSidedEdge = 12, MeshRenderer = 13, SkinnedMeshRenderer = 14, BoxShell = 15, BoxEdge = 16, Donut = 17, Rectangle = 18, Sprite = 19, SpriteRenderer = 20 }
	public enum ParticleSystemRenderMode { Billboard = 0, Stretch = 1, HorizontalBillboard = 2, VerticalBillboard = 3, Mesh = 4, None = 5 }
	public enum ParticleSystemSortMode { None = 0, Distance = 1, OldestInFront = 2, YoungestInFront = 3 }
	public enum ParticleSystemRenderSpace { View = 0, World = 1, Local = 2, Facing = 3, Velocity = 4 }

	public partial class ParticleSystem : Component
	{
		[Serializable]
		public partial struct MinMaxCurve
		{
			ParticleSystemCurveMode m_Mode;
			float m_CurveMultiplier, m_ConstantMin, m_ConstantMax;
			AnimationCurve m_CurveMin, m_CurveMax;

			public MinMaxCurve(float constant) { m_Mode = ParticleSystemCurveMode.Constant; m_CurveMultiplier = 0f; m_ConstantMin = 0f; m_ConstantMax = constant; m_CurveMin = null; m_CurveMax = null; }
			public MinMaxCurve(float min, float max) : this(max) { m_Mode = ParticleSystemCurveMode.TwoConstants; m_ConstantMin = min; }
			public MinMaxCurve(float multiplier, AnimationCurve curve) : this(0f) { m_Mode = ParticleSystemCurveMode.Curve; m_CurveMultiplier = multiplier; m_CurveMax = curve; }
			public MinMaxCurve(float multiplier, AnimationCurve min, AnimationCurve max) : this(0f) { m_Mode = ParticleSystemCurveMode.TwoCurves; m_CurveMultiplier = multiplier; m_CurveMin = min; m_CurveMax = max; }

			public ParticleSystemCurveMode mode { get => m_Mode; set => m_Mode = value; }
			// constant and constantMax are the same value, as in Unity.
			public float constant { get => m_ConstantMax; set => m_ConstantMax = value; }
			public float constantMin { get => m_ConstantMin; set => m_ConstantMin = value; }
			public float constantMax { get => m_ConstantMax; set => m_ConstantMax = value; }
			public float curveMultiplier { get => m_CurveMultiplier; set => m_CurveMultiplier = value; }
			public AnimationCurve curve { get => m_CurveMax; set => m_CurveMax = value; }
			public AnimationCurve curveMin { get => m_CurveMin; set => m_CurveMin = value; }
			public AnimationCurve curveMax { get => m_CurveMax; set => m_CurveMax = value; }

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
			// The largest value the curve can give (for lifetimes).
			internal float Max => m_Mode == ParticleSystemCurveMode.Constant || m_Mode == ParticleSystemCurveMode.TwoConstants ? Math.Max(m_ConstantMin, m_ConstantMax) : m_CurveMultiplier;
			// The "multiplier" properties: the constant in constant modes, else the curve multiplier.
			internal float Multiplier
			{
				get => m_Mode == ParticleSystemCurveMode.Constant || m_Mode == ParticleSystemCurveMode.TwoConstants ? m_ConstantMax : m_CurveMultiplier;
				set { if (m_Mode == ParticleSystemCurveMode.Constant || m_Mode == ParticleSystemCurveMode.TwoConstants) m_ConstantMax = value; else m_CurveMultiplier = value; }
			}

			public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
		}

		[Serializable]
		public partial struct MinMaxGradient
		{
			ParticleSystemGradientMode m_Mode;
			Color m_ColorMin, m_ColorMax;
			Gradient m_GradientMin, m_GradientMax;

			public MinMaxGradient(Color color) { m_Mode = ParticleSystemGradientMode.Color; m_ColorMin = Color.black; m_ColorMax = color; m_GradientMin = null; m_GradientMax = null; }
			public MinMaxGradient(Color min, Color max) : this(max) { m_Mode = ParticleSystemGradientMode.TwoColors; m_ColorMin = min; }
			public MinMaxGradient(Gradient gradient) : this(Color.white) { m_Mode = ParticleSystemGradientMode.Gradient; m_GradientMax = gradient; }
			public MinMaxGradient(Gradient min, Gradient max) : this(Color.white) { m_Mode = ParticleSystemGradientMode.TwoGradients; m_GradientMin = min; m_GradientMax = max; }

			public ParticleSystemGradientMode mode { get => m_Mode; set => m_Mode = value; }
			public Color color { get => m_ColorMax; set => m_ColorMax = value; }
			public Color colorMin { get => m_ColorMin; set => m_ColorMin = value; }
			public Color colorMax { get => m_ColorMax; set => m_ColorMax = value; }
			public Gradient gradient { get => m_GradientMax; set => m_GradientMax = value; }
			public Gradient gradientMin { get => m_GradientMin; set => m_GradientMin = value; }
			public Gradient gradientMax { get => m_GradientMax; set => m_GradientMax = value; }

			public Color Evaluate(float time) => Evaluate(time, 1f);
			public Color Evaluate(float time, float lerpFactor)
			{
				switch (m_Mode)
				{
					case ParticleSystemGradientMode.Color: return m_ColorMax;
					case ParticleSystemGradientMode.TwoColors: return Color.Lerp(m_ColorMin, m_ColorMax, lerpFactor);
					case ParticleSystemGradientMode.TwoGradients:
						return Color.Lerp(m_GradientMin != null ? m_GradientMin.Evaluate(time) : Color.white, m_GradientMax != null ? m_GradientMax.Evaluate(time) : Color.white, lerpFactor);
					default: return m_GradientMax != null ? m_GradientMax.Evaluate(m_Mode == ParticleSystemGradientMode.RandomColor ? lerpFactor : time) : Color.white;
				}
			}

			public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
			public static implicit operator MinMaxGradient(Gradient gradient) => new MinMaxGradient(gradient);
		}

		[Serializable]
		public partial struct Burst
		{
			public Burst(float _time, short _count) : this(_time, new MinMaxCurve(_count), 1, 0.01f) { }
			public Burst(float _time, short _minCount, short _maxCount) : this(_time, new MinMaxCurve(_minCount, _maxCount), 1, 0.01f) { }
			public Burst(float _time, short _minCount, short _maxCount, int _cycleCount, float _repeatInterval) : this(_time, new MinMaxCurve(_minCount, _maxCount), _cycleCount, _repeatInterval) { }
			public Burst(float _time, MinMaxCurve _count) : this(_time, _count, 1, 0.01f) { }
			public Burst(float _time, MinMaxCurve _count, int _cycleCount, float _repeatInterval)
			{
				time = _time; count = _count; cycleCount = _cycleCount; repeatInterval = _repeatInterval; probability = 1f;
			}
			public float time { get; set; }
			public MinMaxCurve count { get; set; }
			public short minCount { get => (short)count.constantMin; set { MinMaxCurve c = count; c.constantMin = value; c.mode = ParticleSystemCurveMode.TwoConstants; count = c; } }
			public short maxCount { get => (short)count.constantMax; set { MinMaxCurve c = count; c.constantMax = value; count = c; } }
			public int cycleCount { get; set; }
			public float repeatInterval { get; set; }
			public float probability { get; set; }
		}

		public partial struct Particle
		{
			public Vector3 position { get; set; }
			public Vector3 velocity { get; set; }
			public Vector3 animatedVelocity => Vector3.zero;
			public Vector3 totalVelocity => velocity;
			public float remainingLifetime { get; set; }
			public float startLifetime { get; set; }
			public Color32 startColor { get; set; }
			public uint randomSeed { get; set; }
			public Vector3 axisOfRotation { get; set; }
			public float startSize { get; set; }
			public Vector3 startSize3D { get; set; }
			public float rotation { get; set; }
			public Vector3 rotation3D { get; set; }
			public float angularVelocity { get; set; }
			public Vector3 angularVelocity3D { get; set; }
			public float GetCurrentSize(ParticleSystem system) => startSize;
			public Vector3 GetCurrentSize3D(ParticleSystem system) => startSize3D;
			public Color32 GetCurrentColor(ParticleSystem system) => startColor;
		}

		public partial struct EmitParams
		{
			internal bool m_Position, m_Velocity, m_Size, m_Lifetime, m_Color;
			Vector3 m_Pos, m_Vel; float m_StartSize, m_StartLifetime; Color32 m_StartColor;
			public Vector3 position { get => m_Pos; set { m_Pos = value; m_Position = true; } }
			public Vector3 velocity { get => m_Vel; set { m_Vel = value; m_Velocity = true; } }
			public float startSize { get => m_StartSize; set { m_StartSize = value; m_Size = true; } }
			public float startLifetime { get => m_StartLifetime; set { m_StartLifetime = value; m_Lifetime = true; } }
			public Color32 startColor { get => m_StartColor; set { m_StartColor = value; m_Color = true; } }
			public bool applyShapeToPosition { get; set; }
			public float rotation { get; set; }
			public uint randomSeed { get; set; }
			public void ResetPosition() => m_Position = false;
			public void ResetVelocity() => m_Velocity = false;
			public void ResetStartSize() => m_Size = false;
			public void ResetStartLifetime() => m_Lifetime = false;
			public void ResetStartColor() => m_Color = false;
		}

		// ---- state (plain fields so Instantiate copies them) ----
		float m_Duration = 5f, m_SimulationSpeed = 1f, m_Time, m_EmissionAccumulator;
		bool m_Loop = true, m_Prewarm, m_PlayOnAwake = true, m_UseUnscaledTime, m_Playing, m_Paused;
		MinMaxCurve m_StartDelay = 0f, m_StartLifetime = 5f, m_StartSpeed = 5f, m_StartSize = 1f, m_StartRotation = 0f, m_GravityModifier = 0f;
		MinMaxCurve m_StartSizeX = 1f, m_StartSizeY = 1f, m_StartSizeZ = 1f, m_StartRotationX = 0f, m_StartRotationY = 0f, m_StartRotationZ = 0f;
		bool m_StartSize3D, m_StartRotation3D;
		float m_FlipRotation;
		MinMaxGradient m_StartColor = Color.white;
		ParticleSystemSimulationSpace m_SimulationSpace;
		Transform m_CustomSimulationSpace;
		ParticleSystemScalingMode m_ScalingMode = ParticleSystemScalingMode.Local;
		int m_MaxParticles = 1000;
		ParticleSystemStopAction m_StopAction;
		ParticleSystemCullingMode m_CullingMode;
		ParticleSystemEmitterVelocityMode m_EmitterVelocityMode;
		ParticleSystemRingBufferMode m_RingBufferMode;
		bool m_EmissionEnabled = true;
		MinMaxCurve m_RateOverTime = 10f, m_RateOverDistance = 0f;
		Burst[] m_Bursts = new Burst[0];
		// Remaining lifetime of each live particle.
		float[] m_Ages = new float[0];
		bool m_ShapeEnabled = true;
		ParticleSystemShapeType m_ShapeType = ParticleSystemShapeType.Cone;
		float m_ShapeRadius = 1f, m_ShapeAngle = 25f, m_ShapeArc = 360f, m_ShapeRadiusThickness = 1f, m_ShapeLength = 5f;
		Vector3 m_ShapePosition, m_ShapeRotation, m_ShapeScale = Vector3.one;
		bool m_ColorOverLifetimeEnabled, m_SizeOverLifetimeEnabled, m_VelocityOverLifetimeEnabled, m_RotationOverLifetimeEnabled, m_NoiseEnabled, m_CollisionEnabled, m_TrailsEnabled, m_TextureSheetEnabled;
		MinMaxGradient m_ColorOverLifetime = Color.white;
		MinMaxCurve m_SizeOverLifetime = 1f, m_VelX = 0f, m_VelY = 0f, m_VelZ = 0f, m_RotZ = 0f, m_NoiseStrength = 1f;
		ParticleSystemSimulationSpace m_VelSpace;
		float m_NoiseFrequency = 0.5f;
		int m_TilesX = 1, m_TilesY = 1;

		public partial struct MainModule
		{
			readonly ParticleSystem s;
			internal MainModule(ParticleSystem system) { s = system; }
			public float duration { get => s.m_Duration; set => s.m_Duration = Math.Max(0.05f, value); }
			public bool loop { get => s.m_Loop; set => s.m_Loop = value; }
			public bool prewarm { get => s.m_Prewarm; set => s.m_Prewarm = value; }
			public MinMaxCurve startDelay { get => s.m_StartDelay; set => s.m_StartDelay = value; }
			public float startDelayMultiplier { get => s.m_StartDelay.Multiplier; set => s.m_StartDelay.Multiplier = value; }
			public MinMaxCurve startLifetime { get => s.m_StartLifetime; set => s.m_StartLifetime = value; }
			public float startLifetimeMultiplier { get => s.m_StartLifetime.Multiplier; set => s.m_StartLifetime.Multiplier = value; }
			public MinMaxCurve startSpeed { get => s.m_StartSpeed; set => s.m_StartSpeed = value; }
			public float startSpeedMultiplier { get => s.m_StartSpeed.Multiplier; set => s.m_StartSpeed.Multiplier = value; }
			public bool startSize3D { get => s.m_StartSize3D; set => s.m_StartSize3D = value; }
			public MinMaxCurve startSize { get => s.m_StartSize; set => s.m_StartSize = value; }
			public float startSizeMultiplier { get => s.m_StartSize.Multiplier; set => s.m_StartSize.Multiplier = value; }
			public MinMaxCurve startSizeX { get => s.m_StartSizeX; set => s.m_StartSizeX = value; }
			public float startSizeXMultiplier { get => s.m_StartSizeX.Multiplier; set => s.m_StartSizeX.Multiplier = value; }
			public MinMaxCurve startSizeY { get => s.m_StartSizeY; set => s.m_StartSizeY = value; }
			public float startSizeYMultiplier { get => s.m_StartSizeY.Multiplier; set => s.m_StartSizeY.Multiplier = value; }
			public MinMaxCurve startSizeZ { get => s.m_StartSizeZ; set => s.m_StartSizeZ = value; }
			public float startSizeZMultiplier { get => s.m_StartSizeZ.Multiplier; set => s.m_StartSizeZ.Multiplier = value; }
			public bool startRotation3D { get => s.m_StartRotation3D; set => s.m_StartRotation3D = value; }
			public MinMaxCurve startRotation { get => s.m_StartRotation; set => s.m_StartRotation = value; }
			public float startRotationMultiplier { get => s.m_StartRotation.Multiplier; set => s.m_StartRotation.Multiplier = value; }
			public MinMaxCurve startRotationX { get => s.m_StartRotationX; set => s.m_StartRotationX = value; }
			public MinMaxCurve startRotationY { get => s.m_StartRotationY; set => s.m_StartRotationY = value; }
			public MinMaxCurve startRotationZ { get => s.m_StartRotationZ; set => s.m_StartRotationZ = value; }
			public float flipRotation { get => s.m_FlipRotation; set => s.m_FlipRotation = value; }
			public MinMaxGradient startColor { get => s.m_StartColor; set => s.m_StartColor = value; }
			public MinMaxCurve gravityModifier { get => s.m_GravityModifier; set => s.m_GravityModifier = value; }
			public float gravityModifierMultiplier { get => s.m_GravityModifier.Multiplier; set => s.m_GravityModifier.Multiplier = value; }
			public ParticleSystemSimulationSpace simulationSpace { get => s.m_SimulationSpace; set => s.m_SimulationSpace = value; }
			public Transform customSimulationSpace { get => s.m_CustomSimulationSpace; set => s.m_CustomSimulationSpace = value; }
			public float simulationSpeed { get => s.m_SimulationSpeed; set => s.m_SimulationSpeed = value; }
			public bool useUnscaledTime { get => s.m_UseUnscaledTime; set => s.m_UseUnscaledTime = value; }
			public ParticleSystemScalingMode scalingMode { get => s.m_ScalingMode; set => s.m_ScalingMode = value; }
			public bool playOnAwake { get => s.m_PlayOnAwake; set => s.m_PlayOnAwake = value; }
			public int maxParticles { get => s.m_MaxParticles; set => s.m_MaxParticles = Math.Max(0, value); }
			public ParticleSystemEmitterVelocityMode emitterVelocityMode { get => s.m_EmitterVelocityMode; set => s.m_EmitterVelocityMode = value; }
			public ParticleSystemStopAction stopAction { get => s.m_StopAction; set => s.m_StopAction = value; }
			public ParticleSystemCullingMode cullingMode { get => s.m_CullingMode; set => s.m_CullingMode = value; }
			public ParticleSystemRingBufferMode ringBufferMode { get => s.m_RingBufferMode; set => s.m_RingBufferMode = value; }
		}

		public partial struct EmissionModule
		{
			readonly ParticleSystem s;
			internal EmissionModule(ParticleSystem system) { s = system; }
			public bool enabled { get => s.m_EmissionEnabled; set => s.m_EmissionEnabled = value; }
			public MinMaxCurve rateOverTime { get => s.m_RateOverTime; set => s.m_RateOverTime = value; }
			public float rateOverTimeMultiplier { get => s.m_RateOverTime.Multiplier; set => s.m_RateOverTime.Multiplier = value; }
			public MinMaxCurve rateOverDistance { get => s.m_RateOverDistance; set => s.m_RateOverDistance = value; }
			public float rateOverDistanceMultiplier { get => s.m_RateOverDistance.Multiplier; set => s.m_RateOverDistance.Multiplier = value; }
			public int burstCount { get => s.m_Bursts.Length; set { Burst[] b = new Burst[Math.Max(0, value)]; Array.Copy(s.m_Bursts, b, Math.Min(b.Length, s.m_Bursts.Length)); s.m_Bursts = b; } }
			public void SetBursts(Burst[] bursts) => SetBursts(bursts, bursts?.Length ?? 0);
			public void SetBursts(Burst[] bursts, int size) { Burst[] b = new Burst[size]; Array.Copy(bursts, b, size); s.m_Bursts = b; }
			public int GetBursts(Burst[] bursts) { int n = Math.Min(bursts.Length, s.m_Bursts.Length); Array.Copy(s.m_Bursts, bursts, n); return n; }
			public void SetBurst(int index, Burst burst) { Burst[] b = (Burst[])s.m_Bursts.Clone(); b[index] = burst; s.m_Bursts = b; }
			public Burst GetBurst(int index) => s.m_Bursts[index];
		}

		public partial struct ShapeModule
		{
			readonly ParticleSystem s;
			internal ShapeModule(ParticleSystem system) { s = system; }
			public bool enabled { get => s.m_ShapeEnabled; set => s.m_ShapeEnabled = value; }
			public ParticleSystemShapeType shapeType { get => s.m_ShapeType; set => s.m_ShapeType = value; }
			public float radius { get => s.m_ShapeRadius; set => s.m_ShapeRadius = value; }
			public float radiusThickness { get => s.m_ShapeRadiusThickness; set => s.m_ShapeRadiusThickness = value; }
			public float angle { get => s.m_ShapeAngle; set => s.m_ShapeAngle = value; }
			public float arc { get => s.m_ShapeArc; set => s.m_ShapeArc = value; }
			public float length { get => s.m_ShapeLength; set => s.m_ShapeLength = value; }
			public Vector3 position { get => s.m_ShapePosition; set => s.m_ShapePosition = value; }
			public Vector3 rotation { get => s.m_ShapeRotation; set => s.m_ShapeRotation = value; }
			public Vector3 scale { get => s.m_ShapeScale; set => s.m_ShapeScale = value; }
		}

		public partial struct ColorOverLifetimeModule
		{
			readonly ParticleSystem s;
			internal ColorOverLifetimeModule(ParticleSystem system) { s = system; }
			public bool enabled { get => s.m_ColorOverLifetimeEnabled; set => s.m_ColorOverLifetimeEnabled = value; }
			public MinMaxGradient color { get => s.m_ColorOverLifetime; set => s.m_ColorOverLifetime = value; }
		}

		public partial struct SizeOverLifetimeModule
		{
			readonly ParticleSystem s;
			internal SizeOverLifetimeModule(ParticleSystem system) { s = system; }
			public bool enabled { get => s.m_SizeOverLifetimeEnabled; set => s.m_SizeOverLifetimeEnabled = value; }
			public MinMaxCurve size { get => s.m_SizeOverLifetime; set => s.m_SizeOverLifetime = value; }
			public float sizeMultiplier { get => s.m_SizeOverLifetime.Multiplier; set => s.m_SizeOverLifetime.Multiplier = value; }
		}

		public partial struct VelocityOverLifetimeModule
		{
			readonly ParticleSystem s;
			internal VelocityOverLifetimeModule(ParticleSystem system) { s = system; }
			public bool enabled { get => s.m_VelocityOverLifetimeEnabled; set => s.m_VelocityOverLifetimeEnabled = value; }
			public MinMaxCurve x { get => s.m_VelX; set => s.m_VelX = value; }
			public MinMaxCurve y { get => s.m_VelY; set => s.m_VelY = value; }
			public MinMaxCurve z { get => s.m_VelZ; set => s.m_VelZ = value; }
			public ParticleSystemSimulationSpace space { get => s.m_VelSpace; set => s.m_VelSpace = value; }
		}

		public partial struct RotationOverLifetimeModule
		{
			readonly ParticleSystem s;
			internal RotationOverLifetimeModule(ParticleSystem system) { s = system; }
			public bool enabled { get => s.m_RotationOverLifetimeEnabled; set => s.m_RotationOverLifetimeEnabled = value; }
			public MinMaxCurve z { get => s.m_RotZ; set => s.m_RotZ = value; }
		}

		public partial struct NoiseModule
		{
			readonly ParticleSystem s;
			internal NoiseModule(ParticleSystem system) { s = system; }
			public bool enabled { get => s.m_NoiseEnabled; set => s.m_NoiseEnabled = value; }
			public MinMaxCurve strength { get => s.m_NoiseStrength; set => s.m_NoiseStrength = value; }
			public float frequency { get => s.m_NoiseFrequency; set => s.m_NoiseFrequency = value; }
		}

		public partial struct CollisionModule
		{
			readonly ParticleSystem s;
			internal CollisionModule(ParticleSystem system) { s = system; }
			public bool enabled { get => s.m_CollisionEnabled; set => s.m_CollisionEnabled = value; }
		}

		public partial struct TrailModule
		{
			readonly ParticleSystem s;
			internal TrailModule(ParticleSystem system) { s = system; }
			public bool enabled { get => s.m_TrailsEnabled; set => s.m_TrailsEnabled = value; }
		}

		public partial struct TextureSheetAnimationModule
		{
			readonly ParticleSystem s;
			internal TextureSheetAnimationModule(ParticleSystem system) { s = system; }
			public bool enabled { get => s.m_TextureSheetEnabled; set => s.m_TextureSheetEnabled = value; }
			public int numTilesX { get => s.m_TilesX; set => s.m_TilesX = value; }
			public int numTilesY { get => s.m_TilesY; set => s.m_TilesY = value; }
		}

		public MainModule main => new MainModule(this);
		public EmissionModule emission => new EmissionModule(this);
		public ShapeModule shape => new ShapeModule(this);
		public ColorOverLifetimeModule colorOverLifetime => new ColorOverLifetimeModule(this);
		public SizeOverLifetimeModule sizeOverLifetime => new SizeOverLifetimeModule(this);
		public VelocityOverLifetimeModule velocityOverLifetime => new VelocityOverLifetimeModule(this);
		public RotationOverLifetimeModule rotationOverLifetime => new RotationOverLifetimeModule(this);
		public NoiseModule noise => new NoiseModule(this);
		public CollisionModule collision => new CollisionModule(this);
		public TrailModule trails => new TrailModule(this);
		public TextureSheetAnimationModule textureSheetAnimation => new TextureSheetAnimationModule(this);

		// Legacy accessors (obsolete in Unity, still compiled).
		public float startLifetime { get => m_StartLifetime.constant; set => m_StartLifetime = value; }
		public float startSpeed { get => m_StartSpeed.constant; set => m_StartSpeed = value; }
		public float startSize { get => m_StartSize.constant; set => m_StartSize = value; }
		public Color startColor { get => m_StartColor.color; set => m_StartColor = value; }
		public float duration => m_Duration;
		public bool loop { get => m_Loop; set => m_Loop = value; }
		public bool playOnAwake { get => m_PlayOnAwake; set => m_PlayOnAwake = value; }
		public float playbackSpeed { get => m_SimulationSpeed; set => m_SimulationSpeed = value; }
		public bool enableEmission { get => m_EmissionEnabled; set => m_EmissionEnabled = value; }
		public float emissionRate { get => m_RateOverTime.constant; set => m_RateOverTime = value; }
		public int maxParticles { get => m_MaxParticles; set => m_MaxParticles = value; }

		public uint randomSeed { get; set; }
		public bool useAutoRandomSeed { get; set; } = true;
		public bool proceduralSimulationSupported => true;
		public bool has3DParticleRotations => m_StartRotation3D;

		float EmitDuration => m_StartDelay.Max + m_Duration;
		public bool isPlaying => m_Playing && !m_Paused && (m_Loop || m_Time < EmitDuration || m_Ages.Length > 0);
		public bool isEmitting => m_Playing && !m_Paused && (m_Loop || m_Time < EmitDuration);
		public bool isPaused => m_Paused;
		public bool isStopped => !m_Paused && !isPlaying && m_Ages.Length == 0;
		public int particleCount => m_Ages.Length;
		public float totalTime => m_Time;
		public float time
		{
			get => m_Loop && m_Duration > 0f ? m_Time % m_Duration : Math.Min(m_Time, m_Duration);
			set => m_Time = Math.Max(0f, value);
		}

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
		public void Stop(bool withChildren) => Stop(withChildren, ParticleSystemStopBehavior.StopEmitting);
		public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
		{
			foreach (ParticleSystem p in Systems(withChildren))
			{
				p.m_Playing = false; p.m_Paused = false;
				if (stopBehavior == ParticleSystemStopBehavior.StopEmittingAndClear) p.m_Ages = new float[0];
			}
		}
		public void Pause() => Pause(true);
		public void Pause(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) if (p.m_Playing) p.m_Paused = true; }
		public void Clear() => Clear(true);
		public void Clear(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) p.m_Ages = new float[0]; }
		public bool IsAlive() => IsAlive(true);
		public bool IsAlive(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) if (p.isEmitting || p.m_Ages.Length > 0) return true; return false; }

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
		public void Emit(EmitParams emitParams, int count)
		{
			float life = emitParams.m_Lifetime ? emitParams.startLifetime : m_StartLifetime.Evaluate(0f);
			int before = m_Ages.Length;
			Emit(count);
			for (int i = before; i < m_Ages.Length; i++) m_Ages[i] = life;
		}

		// Fast-forwards by t seconds (from the start when restart) and leaves the system paused, as in Unity.
		public void Simulate(float t) => Simulate(t, true, true, true);
		public void Simulate(float t, bool withChildren) => Simulate(t, withChildren, true, true);
		public void Simulate(float t, bool withChildren, bool restart) => Simulate(t, withChildren, restart, true);
		public void Simulate(float t, bool withChildren, bool restart, bool fixedTimeStep)
		{
			foreach (ParticleSystem p in Systems(withChildren))
			{
				if (restart) { p.m_Time = 0f; p.m_Ages = new float[0]; p.m_EmissionAccumulator = 0f; p.m_BurstsDone = 0; }
				p.m_Playing = true; p.m_Paused = false;
				p.Advance(Math.Max(0f, t));
				p.m_Paused = true;
			}
		}

		public int GetParticles(Particle[] particles) => GetParticles(particles, particles.Length, 0);
		public int GetParticles(Particle[] particles, int size) => GetParticles(particles, size, 0);
		public int GetParticles(Particle[] particles, int size, int offset)
		{
			int n = Math.Max(0, Math.Min(Math.Min(size, particles.Length), m_Ages.Length - offset));
			Color32 c = m_StartColor.color;
			Vector3 pos = transform != null ? transform.position : Vector3.zero;
			for (int i = 0; i < n; i++)
				particles[i] = new Particle { position = pos, remainingLifetime = m_Ages[offset + i], startLifetime = m_StartLifetime.Evaluate(0f), startSize = m_StartSize.Evaluate(0f), startSize3D = Vector3.one * m_StartSize.Evaluate(0f), startColor = c };
			return n;
		}
		public void SetParticles(Particle[] particles) => SetParticles(particles, particles.Length, 0);
		public void SetParticles(Particle[] particles, int size) => SetParticles(particles, size, 0);
		public void SetParticles(Particle[] particles, int size, int offset)
		{
			var ages = new List<float>();
			for (int i = 0; i < Math.Min(offset, m_Ages.Length); i++) ages.Add(m_Ages[i]);
			for (int i = 0; i < size && i < particles.Length; i++) if (particles[i].remainingLifetime > 0f) ages.Add(particles[i].remainingLifetime);
			m_Ages = ages.ToArray();
		}
		public void TriggerSubEmitter(int subEmitterIndex) { }

		int m_BurstsDone;
		// Ages the particles and emits rateOverTime and the bursts while emitting; a finished non-looping system runs its stopAction.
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
		// playOnAwake starts the system when its object becomes active; deactivating stops and clears it, as in Unity.
		void OnEnable() { if (m_PlayOnAwake) Play(false); }
		void OnDisable() { m_Playing = false; m_Paused = false; m_Ages = new float[0]; }
	}

	public partial class ParticleSystemRenderer : Renderer
	{
		public ParticleSystemRenderMode renderMode { get; set; }
		public ParticleSystemSortMode sortMode { get; set; }
		public ParticleSystemRenderSpace alignment { get; set; }
		public Mesh mesh { get; set; }
		public Material trailMaterial { get; set; }
		public float minParticleSize { get; set; }
		public float maxParticleSize { get; set; } = 0.5f;
		public float lengthScale { get; set; } = 2f;
		public float velocityScale { get; set; }
		public float cameraVelocityScale { get; set; }
		public float normalDirection { get; set; } = 1f;
		public float sortingFudge { get; set; }
		public Vector3 pivot { get; set; }
		public Vector3 flip { get; set; }
		public SpriteMaskInteraction maskInteraction { get; set; }
		public bool allowRoll { get; set; } = true;
		public int meshCount => mesh != null ? 1 : 0;
	}
}
