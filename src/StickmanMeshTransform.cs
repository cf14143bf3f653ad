using UnityEngine;

/// <summary>
/// A mesh (graphic) transform of a stickman, and the skeleton bone it follows.
/// </summary>
public class StickmanMeshTransform : MonoBehaviour
{
	public Transform connectedBone;
}
