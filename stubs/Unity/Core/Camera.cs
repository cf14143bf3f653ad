// Stand-in for the Unity engine (Camera): plain settings and the screen/viewport/world mappings (orthographic or perspective); no rendering.
using System;
using System.Linq;

namespace UnityEngine
{

	public partial class Camera : Behaviour
	{
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
	}
}
