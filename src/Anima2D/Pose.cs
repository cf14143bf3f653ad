/*
 * ScriptableObject asset keeping a serialized list of entries, each pairing a path string with a
 * local position, rotation and scale.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Anima2D
{
	public class Pose : ScriptableObject
	{
		[SerializeField]
		List<PoseEntry> m_PoseEntries;

		[System.Serializable]
		public class PoseEntry
		{
			public string path;
			public Vector3 localPosition;
			public Quaternion localRotation;
			public Vector3 localScale;
		}
	}
}
