// Stand-in for Master Audio (DarkTonic.MasterAudio): plays nothing; records which sound groups were played and stopped.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{

	public partial class MasterAudio : MonoBehaviour
	{
		public static readonly List<string> StoppedSounds = new List<string>();
		public static readonly HashSet<string> PlayingSounds = new HashSet<string>();

		public static MasterAudio Instance { get; set; }

		protected virtual void Awake()
		{
			if (Instance == null) Instance = this;
		}

		public static void StopAllOfSound(string sType)
		{
			StoppedSounds.Add(sType);
			PlayingSounds.Remove(sType);
		}
	}
}
