// Stand-in for the Unity engine (UnityEngine.Video): a player that has no way to get a source, so Play reports an error; no decoding or rendering.
namespace UnityEngine.Video
{
	public partial class VideoPlayer : Behaviour
	{
		public delegate void ErrorEventHandler(VideoPlayer source, string message);
		public event ErrorEventHandler errorReceived;

		public void Play() { if (isActiveAndEnabled) errorReceived?.Invoke(this, "VideoPlayer cannot play: no source"); }
		public void Stop() { }
	}
}
