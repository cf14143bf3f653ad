// Stand-in for Master Audio (DarkTonic.MasterAudio): plays nothing; records which sound groups were played and stopped.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
	public partial class SoundGroupVariation : MonoBehaviour
	{
		public string soundGroupName;
	}

	public partial class PlaySoundResult
	{
		public bool SoundPlayed;
		public bool SoundScheduled;
		public SoundGroupVariation ActingVariation;
	}

	public partial class MasterAudio : MonoBehaviour
	{
		public static readonly List<string> PlayedSounds = new List<string>();
		public static readonly List<string> StoppedSounds = new List<string>();
		public static readonly HashSet<string> PlayingSounds = new HashSet<string>();
		public static readonly HashSet<string> MutedGroups = new HashSet<string>();
		static readonly Dictionary<string, float> s_GroupVolumes = new Dictionary<string, float>();

		public static MasterAudio Instance { get; set; }
		public static MasterAudio SafeInstance => Instance;
		public static bool AppIsShuttingDown { get; set; }
		public static bool IsMuted { get; private set; }
		public static bool IsPaused { get; private set; }
		public static float MasterVolumeLevel { get; set; } = 1f;
		public static float PlaylistMasterVolume { get; set; } = 1f;
		public static bool PlaylistsMuted { get; set; }
		public static bool MixerMuted { get; set; }
		public static string CurrentPlaylist { get; private set; }

		protected virtual void Awake()
		{
			if (Instance == null) Instance = this;
		}

		// Every group counts as existing; a sound "plays" unless everything or its group is muted.
		public static PlaySoundResult PlaySound(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f,
			string variationName = null, double? timeToSchedulePlay = null, bool isChaining = false, bool isSingleSubscribedPlay = false)
		{
			PlayedSounds.Add(sType);
			bool played = !IsMuted && !MutedGroups.Contains(sType);
			if (played) PlayingSounds.Add(sType);
			return new PlaySoundResult { SoundPlayed = played, SoundScheduled = played && delaySoundTime > 0f };
		}

		public static bool PlaySoundAndForget(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null, double? timeToSchedulePlay = null)
			=> PlaySound(sType, volumePercentage, pitch, delaySoundTime, variationName, timeToSchedulePlay).SoundPlayed;

		public static PlaySoundResult PlaySound3DAtVector3(string sType, Vector3 sourcePosition, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null, double? timeToSchedulePlay = null)
			=> PlaySound(sType, volumePercentage, pitch, delaySoundTime, variationName, timeToSchedulePlay);

		public static bool PlaySound3DAtVector3AndForget(string sType, Vector3 sourcePosition, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null, double? timeToSchedulePlay = null)
			=> PlaySound(sType, volumePercentage, pitch, delaySoundTime, variationName, timeToSchedulePlay).SoundPlayed;

		public static PlaySoundResult PlaySound3DAtTransform(string sType, Transform sourceTrans, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null, double? timeToSchedulePlay = null)
			=> PlaySound(sType, volumePercentage, pitch, delaySoundTime, variationName, timeToSchedulePlay);

		public static bool PlaySound3DAtTransformAndForget(string sType, Transform sourceTrans, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null, double? timeToSchedulePlay = null)
			=> PlaySound(sType, volumePercentage, pitch, delaySoundTime, variationName, timeToSchedulePlay).SoundPlayed;

		public static PlaySoundResult PlaySound3DFollowTransform(string sType, Transform sourceTrans, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null, double? timeToSchedulePlay = null)
			=> PlaySound(sType, volumePercentage, pitch, delaySoundTime, variationName, timeToSchedulePlay);

		public static bool PlaySound3DFollowTransformAndForget(string sType, Transform sourceTrans, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null, double? timeToSchedulePlay = null)
			=> PlaySound(sType, volumePercentage, pitch, delaySoundTime, variationName, timeToSchedulePlay).SoundPlayed;

		public static void StopAllOfSound(string sType)
		{
			StoppedSounds.Add(sType);
			PlayingSounds.Remove(sType);
		}

		public static void FadeOutAllOfSound(string sType, float fadeTime) => StopAllOfSound(sType);
		public static void StopAllSoundsOfTransform(Transform sourceTrans) { }
		public static bool IsSoundGroupPlaying(string sType) => PlayingSounds.Contains(sType);

		public static void StopEverything()
		{
			foreach (var s in PlayingSounds) StoppedSounds.Add(s);
			PlayingSounds.Clear();
		}

		public static void PauseEverything() => IsPaused = true;
		public static void UnpauseEverything() => IsPaused = false;
		public static void MuteEverything() { IsMuted = true; PlaylistsMuted = true; }
		public static void UnmuteEverything() { IsMuted = false; PlaylistsMuted = false; }
		public static void MuteGroup(string sType) => MutedGroups.Add(sType);
		public static void UnmuteGroup(string sType) => MutedGroups.Remove(sType);
		public static void SetGroupVolume(string sType, float volumeLevel) => s_GroupVolumes[sType] = volumeLevel;
		public static float GetGroupVolume(string sType) => s_GroupVolumes.TryGetValue(sType, out var v) ? v : 1f;

		public static void StartPlaylist(string playlistName) => CurrentPlaylist = playlistName;
		public static void ChangePlaylistByName(string playlistName, bool playFirstClip = true) => CurrentPlaylist = playlistName;
		public static void StopPlaylist() => CurrentPlaylist = null;
		public static void PausePlaylist() { }
		public static void UnpausePlaylist() { }
		public static void TriggerNextPlaylistClip() { }
		public static void MutePlaylist() => PlaylistsMuted = true;
		public static void UnmutePlaylist() => PlaylistsMuted = false;
		public static void ToggleMutePlaylist() => PlaylistsMuted = !PlaylistsMuted;
	}
}
