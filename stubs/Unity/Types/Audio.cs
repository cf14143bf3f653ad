// Stand-in for the Unity engine (UnityEngine audio): plain state, no sound; a play lasts its clip's length.
using System;

namespace UnityEngine
{
	public partial class AudioClip : Object
	{
		AudioClip() { }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			if (channels <= 0) throw new ArgumentException("Number of channels must be greater than zero.");
			if (frequency <= 0) throw new ArgumentException("Frequency must be greater than zero.");
			if (lengthSamples <= 0) throw new ArgumentException("Length must be greater than zero.");
			return new AudioClip { name = name, samples = lengthSamples, frequency = frequency };
		}

		public float length => (float)samples / frequency;
		public int samples { get; private set; }
		public int frequency { get; private set; }
	}

	public partial class AudioSource : Behaviour
	{
		bool m_Playing;
		double m_StartedAt;
		float m_Volume = 1f;

		public AudioClip clip { get; set; }
		public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;

		public bool isPlaying
		{
			get
			{
				// A non-looping play counts as over once elapsed unscaled time times the absolute
				// pitch reaches the clip length; no sound is ever produced, unlike Unity.
				if (m_Playing && !loop && clip != null && (float)(Time.unscaledTimeAsDouble - m_StartedAt) * Math.Abs(pitch) >= clip.length) m_Playing = false;
				return m_Playing;
			}
		}

		public void Play() { m_Playing = true; m_StartedAt = Time.unscaledTimeAsDouble; }
		public void Stop() => m_Playing = false;

		void OnEnable() { if (playOnAwake && clip != null && !m_Playing) Play(); }
		void OnDisable() => m_Playing = false;
	}
}
