// Stand-in for the Unity engine (UnityEngine.Video): plain playback state driven by the frame loop; no decoding or rendering.
using System;

namespace UnityEngine.Video
{
	public enum VideoSource { VideoClip = 0, Url = 1 }

	public partial class VideoClip : Object
	{
		public double length { get; set; }
		public double frameRate { get; set; } = 30.0;
	}

	public partial class VideoPlayer : Behaviour
	{
		public delegate void EventHandler(VideoPlayer source);
		public delegate void ErrorEventHandler(VideoPlayer source, string message);
		public delegate void FrameReadyEventHandler(VideoPlayer source, long frameIdx);

		public event EventHandler prepareCompleted;
		public event EventHandler loopPointReached;
		public event EventHandler started;
		public event ErrorEventHandler errorReceived;
		public event EventHandler seekCompleted;
		public event FrameReadyEventHandler frameReady;

		bool m_Preparing, m_Prepared, m_Playing, m_Paused, m_StartWhenPrepared;
		double m_Time;
		VideoClip m_Clip;
		string m_Url = "";

		public VideoSource source { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool isLooping { get; set; }
		public float playbackSpeed { get; set; } = 1f;
		public bool sendFrameReadyEvents { get; set; }
		public double length => m_Clip != null ? m_Clip.length : 0.0;
		public double frameRate => m_Clip != null ? m_Clip.frameRate : 0.0;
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

		bool HasSource => source == VideoSource.Url ? !string.IsNullOrEmpty(m_Url) : m_Clip != null;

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
		public void Stop() { m_Playing = false; m_Paused = false; m_StartWhenPrepared = false; m_Prepared = false; m_Preparing = false; m_Time = 0; }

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
}
