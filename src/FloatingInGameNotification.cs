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
		this.startLineSize = this.line.localScale;
		this.alphaCoroutine = base.StartCoroutine(this.alphaChangeCurve());
	}

	/// <summary>
	/// Over alphaCurveTime seconds sets the alpha of the notification's sprites to alphaCurve.
	/// </summary>
	private IEnumerator alphaChangeCurve()
	{
		SpriteRenderer[] renderers = base.GetComponentsInChildren<SpriteRenderer>();
		for (float t = 0f; t < this.alphaCurveTime; t += Time.deltaTime)
		{
			float alpha = this.alphaCurve.Evaluate(t / this.alphaCurveTime);
			foreach (SpriteRenderer sr in renderers)
			{
				Color color = sr.color;
				color.a = alpha;
				sr.color = color;
			}
			yield return null;
		}
		this.alphaCoroutine = null;
	}

	private void Update()
	{
		if (this.target == null)
		{
			return;
		}
		if (this.enableFollowingTarget)
		{
			// The icon moves to its target at iconMoveSpeed but never lags more than maxDistance
			// behind it.
			this.icon.position = Vector3.MoveTowards(this.icon.position, this.target.position, this.iconMoveSpeed * Time.deltaTime);
			Vector3 lag = this.icon.position - this.target.position;
			if (lag.magnitude > this.maxDistance)
			{
				this.icon.position = this.target.position + lag.normalized * this.maxDistance;
			}
		}
		// The line runs from the icon's anchor to the target point, stretched along its x axis.
		Vector3 anchor = this.icon.position + this.lineAnchorOffset;
		Vector3 targetPoint = (this.offsetType == FloatingInGameNotification.TargetRelativeOffset.world) ? (this.target.position + this.lineTargetOffset) : this.target.TransformPoint(this.lineTargetOffset);
		Vector3 direction = targetPoint - anchor;
		this.line.position = anchor;
		this.line.rotation = Quaternion.FromToRotation(Vector3.right, direction);
		this.line.localScale = new Vector3(this.startLineSize.x * direction.magnitude, this.startLineSize.y, this.startLineSize.z);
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
