/*
 * Component keeping a serialized list of Pose assets that the Inspector does not show.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Anima2D
{
	public class PoseManager : MonoBehaviour
	{
		[SerializeField]
		[HideInInspector]
		List<Pose> m_Poses = null;
	}
}
