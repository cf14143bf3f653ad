// Stand-in for the Unity engine (Camera): plain settings; no rendering.
namespace UnityEngine
{
	public partial class Camera : Behaviour
	{
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
	}
}
