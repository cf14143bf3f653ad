// Stand-in for the Unity engine (UnityEngine audio): plain state, no sound; plays are recorded for tests.
using System;
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine.Audio
{
	public partial class AudioMixer : Object
	{
		// Kept as lists so a copy never shares them.
		List<string> m_Names = new List<string>();
		List<float> m_Values = new List<float>();
		public AudioMixerGroup outputAudioMixerGroup { get; set; }
		public List<AudioMixerGroup> groups = new List<AudioMixerGroup>();
		public List<AudioMixerSnapshot> snapshots = new List<AudioMixerSnapshot>();
		public AudioMixerUpdateMode updateMode { get; set; }

		public bool SetFloat(string name, float value)
		{
			int i = m_Names.IndexOf(name);
			if (i >= 0) m_Values[i] = value; else { m_Names.Add(name); m_Values.Add(value); }
			return true;
		}
		public bool GetFloat(string name, out float value)
		{
			int i = m_Names.IndexOf(name);
			value = i >= 0 ? m_Values[i] : 0f;
			return i >= 0;
		}
		public bool ClearFloat(string name)
		{
			int i = m_Names.IndexOf(name);
			if (i < 0) return false;
			m_Names.RemoveAt(i); m_Values.RemoveAt(i);
			return true;
		}
		// Groups whose name contains the sub-path (case-insensitive); "" or "Master" finds all.
		public AudioMixerGroup[] FindMatchingGroups(string subPath)
		{
			var r = new List<AudioMixerGroup>();
			foreach (AudioMixerGroup g in groups)
				if (g != null && (string.IsNullOrEmpty(subPath) || subPath == "Master" || (g.name ?? "").IndexOf(subPath, StringComparison.OrdinalIgnoreCase) >= 0)) r.Add(g);
			return r.ToArray();
		}
		public AudioMixerSnapshot FindSnapshot(string name)
		{
			foreach (AudioMixerSnapshot s in snapshots) if (s != null && s.name == name) return s;
			return null;
		}
		public AudioMixerSnapshot currentSnapshot { get; internal set; }
		public void TransitionToSnapshots(AudioMixerSnapshot[] snapshots, float[] weights, float timeToReach)
		{
			if (snapshots != null && snapshots.Length > 0) currentSnapshot = snapshots[0];
		}
	}

	public enum AudioMixerUpdateMode { Normal = 0, UnscaledTime = 1 }

	public partial class AudioMixerGroup : Object
	{
		public AudioMixer audioMixer { get; set; }
	}

	public partial class AudioMixerSnapshot : Object
	{
		public AudioMixer audioMixer { get; set; }
		public void TransitionTo(float timeToReach) { if (audioMixer != null) audioMixer.currentSnapshot = this; }
	}
}

namespace UnityEngine
{
	public enum AudioDataLoadState { Unloaded = 0, Loading = 1, Loaded = 2, Failed = 3 }
	public enum AudioClipLoadType { DecompressOnLoad = 0, CompressedInMemory = 1, Streaming = 2 }
	public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }
	public enum AudioVelocityUpdateMode { Auto = 0, Fixed = 1, Dynamic = 2 }
	public enum FFTWindow { Rectangular = 0, Triangle = 1, Hamming = 2, Hanning = 3, Blackman = 4, BlackmanHarris = 5 }
	public enum AudioSourceCurveType { CustomRolloff = 0, SpatialBlend = 1, ReverbZoneMix = 2, Spread = 3 }
	public enum AudioType { UNKNOWN = 0, ACC = 1, AIFF = 2, IT = 10, MOD = 12, MPEG = 13, OGGVORBIS = 14, S3M = 17, WAV = 20, XM = 21, XMA = 22, VAG = 23, AUDIOQUEUE = 24 }

	public partial class AudioClip : Object
	{
		float[] m_Data = new float[0];

		public delegate void PCMReaderCallback(float[] data);
		public delegate void PCMSetPositionCallback(int position);

		AudioClip() { }

		// A clip of lengthSamples samples per channel at frequency Hz (length = lengthSamples / frequency seconds).
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
			=> Create(name, lengthSamples, channels, frequency, stream, null, null);
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream, PCMReaderCallback pcmreadercallback)
			=> Create(name, lengthSamples, channels, frequency, stream, pcmreadercallback, null);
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
		public AudioDataLoadState loadState => AudioDataLoadState.Loaded;
		public bool preloadAudioData => true;
		public bool loadInBackground => false;
		public bool ambisonic => false;
		public bool LoadAudioData() => true;
		public bool UnloadAudioData() => true;
		public bool GetData(float[] data, int offsetSamples)
		{
			int start = offsetSamples * channels;
			for (int i = 0; i < data.Length && start + i < m_Data.Length; i++) data[i] = m_Data[start + i];
			return true;
		}
		public bool SetData(float[] data, int offsetSamples)
		{
			int start = offsetSamples * channels;
			for (int i = 0; i < data.Length && start + i < m_Data.Length; i++) m_Data[start + i] = data[i];
			return true;
		}
	}

	public partial class AudioSource : Behaviour
	{
		bool m_Playing, m_Paused;
		double m_StartedAt, m_PausedAt;
		float m_Volume = 1f;

		// Test-facing records: calls to Play*, and the clips given to PlayOneShot (with their volume scales).
		public int playCount;
		public List<AudioClip> oneShots = new List<AudioClip>();
		public List<float> oneShotVolumes = new List<float>();
		// Clips given to AudioSource.PlayClipAtPoint.
		public static List<AudioClip> clipsPlayedAtPoint = new List<AudioClip>();

		public AudioClip clip { get; set; }
		public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float spatialBlend { get; set; }
		public int priority { get; set; } = 128;
		public float panStereo { get; set; }
		public float spread { get; set; }
		public float dopplerLevel { get; set; } = 1f;
		public float reverbZoneMix { get; set; } = 1f;
		public float minDistance { get; set; } = 1f;
		public float maxDistance { get; set; } = 500f;
		public AudioRolloffMode rolloffMode { get; set; }
		public bool spatialize { get; set; }
		public bool bypassEffects { get; set; }
		public bool bypassListenerEffects { get; set; }
		public bool bypassReverbZones { get; set; }
		public bool ignoreListenerPause { get; set; }
		public bool ignoreListenerVolume { get; set; }
		public AudioMixerGroup outputAudioMixerGroup { get; set; }
		public AudioVelocityUpdateMode velocityUpdateMode { get; set; }

		double Now => Time.unscaledTimeAsDouble;
		float Elapsed => (float)((m_Paused ? m_PausedAt : Now) - m_StartedAt) * Math.Abs(pitch);
		// Playing from Play until Stop, or until a clip that does not loop has run its length (at its pitch).
		public bool isPlaying
		{
			get
			{
				if (!m_Playing || m_Paused) return false;
				if (!loop && clip != null && clip.length > 0f && Elapsed >= clip.length) { m_Playing = false; return false; }
				return true;
			}
		}
		public bool isVirtual => false;
		public float time
		{
			get
			{
				if (!m_Playing && !m_Paused) return 0f;
				float t = Math.Max(0f, Elapsed);
				float len = clip != null ? clip.length : 0f;
				if (len <= 0f) return t;
				return loop ? t % len : Math.Min(t, len);
			}
			set { m_StartedAt = (m_Paused ? m_PausedAt : Now) - value / Math.Max(0.0001f, Math.Abs(pitch)); }
		}
		public int timeSamples
		{
			get => clip != null ? (int)(time * clip.frequency) : 0;
			set { if (clip != null) time = (float)value / clip.frequency; }
		}

		void Begin(double delay) { m_Playing = true; m_Paused = false; m_StartedAt = Now + delay; }
		public void Play() { playCount++; Begin(0); }
		public void Play(ulong delay) { playCount++; Begin(delay / 44100.0); }
		public void PlayDelayed(float delay) { playCount++; Begin(Math.Max(0f, delay)); }
		public void PlayScheduled(double time) { playCount++; Begin(Math.Max(0, time - Now)); }
		public void SetScheduledStartTime(double time) { m_StartedAt = time; }
		public void SetScheduledEndTime(double time) { }
		public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip == null) { Debug.LogWarning("PlayOneShot was called with a null audio clip."); return; }
			oneShots.Add(clip);
			oneShotVolumes.Add(volumeScale);
		}
		public void Stop() { m_Playing = false; m_Paused = false; }
		public void Stop(bool stopOneShots) => Stop();
		public void Pause() { if (m_Playing && !m_Paused) { m_Paused = true; m_PausedAt = Now; } }
		public void UnPause() { if (m_Paused) { m_StartedAt += Now - m_PausedAt; m_Paused = false; } }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => PlayClipAtPoint(clip, position, 1f);
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { if (clip != null) clipsPlayedAtPoint.Add(clip); }

		public void GetOutputData(float[] samples, int channel) => Array.Clear(samples, 0, samples.Length);
		public void GetSpectrumData(float[] samples, int channel, FFTWindow window) => Array.Clear(samples, 0, samples.Length);
		public AnimationCurve GetCustomCurve(AudioSourceCurveType type) => AnimationCurve.Constant(0f, 1f, type == AudioSourceCurveType.ReverbZoneMix ? 1f : 0f);
		public void SetCustomCurve(AudioSourceCurveType type, AnimationCurve curve) { }

		// playOnAwake starts the clip when the source becomes enabled (not counted in playCount); disabling stops it.
		void OnEnable() { if (playOnAwake && clip != null && !m_Playing) Begin(0); }
		void OnDisable() { m_Playing = false; m_Paused = false; }
	}

	public partial class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
		public AudioVelocityUpdateMode velocityUpdateMode { get; set; }
		public static void GetOutputData(float[] samples, int channel) => Array.Clear(samples, 0, samples.Length);
		public static void GetSpectrumData(float[] samples, int channel, FFTWindow window) => Array.Clear(samples, 0, samples.Length);
	}

	public enum AudioSpeakerMode { Mono = 1, Stereo = 2, Quad = 3, Surround = 4, Mode5point1 = 5, Mode7point1 = 6, Prologic = 7 }

	public static partial class AudioSettings
	{
		public static double dspTime => Time.unscaledTimeAsDouble;
		public static int outputSampleRate { get; set; } = 48000;
		public static AudioSpeakerMode speakerMode { get; set; } = AudioSpeakerMode.Stereo;
		public static AudioSpeakerMode driverCapabilities => AudioSpeakerMode.Stereo;
		public static void GetDSPBufferSize(out int bufferLength, out int numBuffers) { bufferLength = 1024; numBuffers = 4; }
	}
}
