// Stand-in for Master Audio (DarkTonic.MasterAudio): plays nothing.
using UnityEngine;

namespace DarkTonic.MasterAudio
{
	public partial class MasterAudio : MonoBehaviour
	{
		public static void StopAllOfSound(string sType) { }
	}
}
