// Stand-in for the Unity engine (UnityEngine audio): plain state, no sound; plays are recorded for tests.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AudioClipLoadType { DecompressOnLoad = 0, CompressedInMemory = 1, Streaming = 2 }

	public partial class AudioClip : Object
	{
		float[] m_Data = new float[0];

		public delegate void PCMReaderCallback(float[] data);
		public delegate void PCMSetPositionCallback(int position);

		AudioClip() { }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
			=> Create(name, lengthSamples, channels, frequency, stream, null, null);
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream, PCMReaderCallback pcmreadercallback, PCMSetPositionCallback pcmsetpositioncallback)
		{
			if (channels <= 0) throw new ArgumentException("Number of channels must be greater than zero.");
			if (frequency <= 0) throw new ArgumentException("Frequency must be greater than zero.");
			if (lengthSamples <= 0) throw new ArgumentException("Length must be greater than zero.");
			var c = new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, loadType = stream ? AudioClipLoadType.Streaming : AudioClipLoadType.DecompressOnLoad };
			c.m_Data = new float[lengthSamples * channels];
			pcmreadercallback?.Invoke(c.m_Data);
			return c;
		}

		public float length => frequency > 0 ? (float)samples / frequency : 0f;
		public int samples { get; private set; }
		public int channels { get; private set; }
		public int frequency { get; private set; }
		public AudioClipLoadType loadType { get; private set; }
	}

	public partial class AudioSource : Behaviour
	{
		bool m_Playing, m_Paused;
		double m_StartedAt, m_PausedAt;
		float m_Volume = 1f;

		public int playCount;

		public AudioClip clip { get; set; }
		public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;

		double Now => Time.unscaledTimeAsDouble;
		float Elapsed => (float)((m_Paused ? m_PausedAt : Now) - m_StartedAt) * Math.Abs(pitch);
		public bool isPlaying
		{
			get
			{
				if (!m_Playing || m_Paused) return false;
				if (!loop && clip != null && clip.length > 0f && Elapsed >= clip.length) { m_Playing = false; return false; }
				return true;
			}
		}

		void Begin(double delay) { m_Playing = true; m_Paused = false; m_StartedAt = Now + delay; }
		public void Play() { playCount++; Begin(0); }
		public void Stop() { m_Playing = false; m_Paused = false; }

		void OnEnable() { if (playOnAwake && clip != null && !m_Playing) Begin(0); }
		void OnDisable() { m_Playing = false; m_Paused = false; }
	}
}
