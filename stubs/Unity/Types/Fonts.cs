// Stand-in for the Unity engine (Font, TextMesh, text enums, Light, Gizmos): plain state, no rendering.
using System;

namespace UnityEngine
{
	public enum HorizontalWrapMode { Wrap = 0, Overflow = 1 }

	public partial class Font : Object
	{

		public Font() { name = ""; }
	}
}
