using System.Collections;
using UnityEngine;

public class FloatingInGameNotification : MonoBehaviour
{
	public Transform icon;

	public Transform line;

	public SpriteRenderer lineSr;

	public Transform target;

	public Vector3 lineAnchorOffset;

	public Vector3 lineTargetOffset;

	public float maxDistance;

	public float iconMoveSpeed;

	public TargetRelativeOffset offsetType;

	public AnimationCurve alphaCurve;

	public float alphaCurveTime;

	public bool enableFollowingTarget;

	private Vector3 startLineSize;

	private Coroutine alphaCoroutine;

	private void Awake()
	{
	}

	private IEnumerator alphaChangeCurve()
	{
		return null;
	}

	private void Update()
	{
	}

	/// <summary>
	/// Unity saves enums by their numeric value. Renumbering these changes which mode existing
	/// scenes and prefabs load with.
	/// </summary>
	public enum TargetRelativeOffset
	{
		world = 0,
		local = 1
	}
}
