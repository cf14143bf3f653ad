// Stand-in for the Unity engine (UnityEngine.Video): plain playback state driven by the frame loop; no decoding or rendering.
using System;

namespace UnityEngine.Video
{
	public enum VideoRenderMode { CameraFarPlane = 0, CameraNearPlane = 1, RenderTexture = 2, MaterialOverride = 3, APIOnly = 4 }
	public enum VideoSource { VideoClip = 0, Url = 1 }
	public enum VideoAspectRatio { NoScaling = 0, FitVertically = 1, FitHorizontally = 2, FitInside = 3, FitOutside = 4, Stretch = 5 }
	public enum VideoAudioOutputMode { None = 0, AudioSource = 1, Direct = 2, APIOnly = 3 }
	public enum VideoTimeSource { AudioDSPTimeSource = 0, GameTimeSource = 1 }
	public enum VideoTimeReference { Freerun = 0, InternalTime = 1, ExternalTime = 2 }

	public partial class VideoClip : Object
	{
		// Settable so scene builders and tests can describe the clip.
		public string originalPath { get; set; } = "";
		public double length { get; set; }
		public ulong frameCount { get; set; }
		public double frameRate { get; set; } = 30.0;
		public uint width { get; set; }
		public uint height { get; set; }
		public ushort audioTrackCount { get; set; }
	}

	// Prepare completes on the next frame (prepareCompleted); playback time advances with unscaled time;
	// at the end loopPointReached fires and a non-looping player stops.
	public partial class VideoPlayer : Behaviour
	{
		public delegate void EventHandler(VideoPlayer source);
		public delegate void ErrorEventHandler(VideoPlayer source, string message);
		public delegate void FrameReadyEventHandler(VideoPlayer source, long frameIdx);
		public delegate void TimeEventHandler(VideoPlayer source, double seconds);

		public event EventHandler prepareCompleted;
		public event EventHandler loopPointReached;
		public event EventHandler started;
		public event EventHandler frameDropped;
		public event ErrorEventHandler errorReceived;
		public event EventHandler seekCompleted;
		public event FrameReadyEventHandler frameReady;
		public event TimeEventHandler clockResyncOccurred;

		bool m_Preparing, m_Prepared, m_Playing, m_Paused, m_StartWhenPrepared;
		double m_Time;
		VideoClip m_Clip;
		string m_Url = "";

		public VideoSource source { get; set; }
		public string url { get => m_Url; set { if (m_Url == value) return; m_Url = value ?? ""; source = VideoSource.Url; Unprepare(); } }
		public VideoClip clip { get => m_Clip; set { if (m_Clip == value) return; m_Clip = value; source = VideoSource.VideoClip; Unprepare(); } }
		public VideoRenderMode renderMode { get; set; } = VideoRenderMode.MaterialOverride;
		public Camera targetCamera { get; set; }
		public RenderTexture targetTexture { get; set; }
		public Renderer targetMaterialRenderer { get; set; }
		public string targetMaterialProperty { get; set; } = "_MainTex";
		public float targetCameraAlpha { get; set; } = 1f;
		public Video3DLayout targetCamera3DLayout { get; set; }
		public VideoAspectRatio aspectRatio { get; set; } = VideoAspectRatio.FitHorizontally;
		public VideoAudioOutputMode audioOutputMode { get; set; } = VideoAudioOutputMode.AudioSource;
		public VideoTimeSource timeSource { get; set; } = VideoTimeSource.GameTimeSource;
		public VideoTimeReference timeReference { get; set; } = VideoTimeReference.Freerun;
		public double externalReferenceTime { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool waitForFirstFrame { get; set; } = true;
		public bool skipOnDrop { get; set; } = true;
		public bool isLooping { get; set; }
		public float playbackSpeed { get; set; } = 1f;
		public bool sendFrameReadyEvents { get; set; }
		public Texture texture => targetTexture;
		public bool isPrepared => m_Prepared;
		public bool isPlaying => m_Playing && !m_Paused;
		public bool isPaused => m_Paused;
		public bool canSetTime => true;
		public bool canSetSkipOnDrop => true;
		public bool canStep => true;
		public bool canSetPlaybackSpeed => true;
		public bool canSetTimeSource => true;
		public bool canSetDirectAudioVolume => true;
		public double length => m_Clip != null ? m_Clip.length : 0.0;
		public double frameRate => m_Clip != null ? m_Clip.frameRate : 0.0;
		public ulong frameCount => m_Clip != null ? m_Clip.frameCount : 0UL;
		public uint width => m_Clip != null ? m_Clip.width : 0U;
		public uint height => m_Clip != null ? m_Clip.height : 0U;
		public double clockTime => m_Time;
		public double time
		{
			get => m_Time;
			set { m_Time = Math.Max(0.0, value); seekCompleted?.Invoke(this); }
		}
		public long frame
		{
			get => (long)(m_Time * (frameRate > 0 ? frameRate : 30.0));
			set => time = value / (frameRate > 0 ? frameRate : 30.0);
		}
		public ushort controlledAudioTrackCount { get; set; }
		public static ushort controlledAudioTrackMaxCount => 64;
		public ushort audioTrackCount => m_Clip != null ? m_Clip.audioTrackCount : (ushort)0;

		ushort[] m_MuteMask = new ushort[0];
		float[] m_Volumes = new float[0];
		public bool GetDirectAudioMute(ushort trackIndex) => trackIndex < m_MuteMask.Length && m_MuteMask[trackIndex] != 0;
		public void SetDirectAudioMute(ushort trackIndex, bool mute) { if (trackIndex >= m_MuteMask.Length) Array.Resize(ref m_MuteMask, trackIndex + 1); m_MuteMask[trackIndex] = (ushort)(mute ? 1 : 0); }
		public float GetDirectAudioVolume(ushort trackIndex) => trackIndex < m_Volumes.Length ? m_Volumes[trackIndex] : 1f;
		public void SetDirectAudioVolume(ushort trackIndex, float volume) { if (trackIndex >= m_Volumes.Length) { int n = m_Volumes.Length; Array.Resize(ref m_Volumes, trackIndex + 1); for (int i = n; i < m_Volumes.Length; i++) m_Volumes[i] = 1f; } m_Volumes[trackIndex] = volume; }
		public AudioSource GetTargetAudioSource(ushort trackIndex) => m_Target;
		AudioSource m_Target;
		public void SetTargetAudioSource(ushort trackIndex, AudioSource source) { m_Target = source; }
		public bool IsAudioTrackEnabled(ushort trackIndex) => true;
		public void EnableAudioTrack(ushort trackIndex, bool enabled) { }
		public string GetAudioLanguageCode(ushort trackIndex) => "";
		public ushort GetAudioChannelCount(ushort trackIndex) => 2;
		public uint GetAudioSampleRate(ushort trackIndex) => 48000;

		bool HasSource => source == VideoSource.Url ? !string.IsNullOrEmpty(m_Url) : m_Clip != null;
		void Unprepare() { m_Prepared = false; m_Preparing = false; m_Playing = false; m_Paused = false; m_Time = 0; }

		public void Prepare()
		{
			if (m_Prepared || m_Preparing) return;
			if (!HasSource) { errorReceived?.Invoke(this, "VideoPlayer cannot play: no source"); return; }
			m_Preparing = true;
		}
		public void Play()
		{
			if (!isActiveAndEnabled) return;
			if (m_Paused) { m_Paused = false; return; }
			if (m_Playing) return;
			if (!m_Prepared) { m_StartWhenPrepared = true; Prepare(); return; }
			Begin();
		}
		void Begin() { m_Playing = true; m_Paused = false; m_StartWhenPrepared = false; started?.Invoke(this); }
		public void Pause()
		{
			if (!m_Prepared && !m_Preparing) Prepare();
			m_Paused = true;
			if (!m_Playing) m_Playing = true;
		}
		public void Stop() { m_Playing = false; m_Paused = false; m_StartWhenPrepared = false; m_Prepared = false; m_Preparing = false; m_Time = 0; }
		public void StepForward() { m_Time += frameRate > 0 ? 1.0 / frameRate : 1.0 / 30.0; frameReady?.Invoke(this, frame); }

		void Update()
		{
			if (m_Preparing)
			{
				m_Preparing = false;
				m_Prepared = true;
				prepareCompleted?.Invoke(this);
				if (m_StartWhenPrepared) Begin();
				return;
			}
			if (!m_Playing || m_Paused) return;
			m_Time += Time.unscaledDeltaTime * playbackSpeed;
			if (sendFrameReadyEvents) frameReady?.Invoke(this, frame);
			double len = length;
			if (len > 0 && m_Time >= len)
			{
				loopPointReached?.Invoke(this);
				if (isLooping) m_Time %= len;
				else { m_Time = len; m_Playing = false; }
			}
		}
		void OnEnable() { if (playOnAwake && HasSource) Play(); }
		void OnDisable() { if (m_Playing || m_Preparing) Stop(); }
	}

	public enum Video3DLayout { No3D = 0, SideBySide3D = 1, OverUnder3D = 2 }
}
