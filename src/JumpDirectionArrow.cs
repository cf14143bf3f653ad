/*
 * Turns a 0–100 progress value into a Z-axis rotation between minAngle and maxAngle.
 */
using UnityEngine;

public class JumpDirectionArrow : MonoBehaviour
{
	public float progress;

	public float minAngle;

	public float maxAngle;

	public Quaternion GetProgressArrowRotation()
	{
		// With minAngle -30, maxAngle 60 and progress 50, t is 0.5 and the angle is 15 degrees.
		return Quaternion.Euler(0f, 0f, Mathf.Lerp(this.minAngle, this.maxAngle, this.progress * 0.01f));
	}

	public void SetArrowPosition(Vector3 position)
	{
		base.transform.position = position;
	}

	public void SetDirectionProgress(float _progress)
	{
		this.progress = _progress;
		this.progress = Mathf.Clamp(this.progress, 0f, 100f);
	}
}
