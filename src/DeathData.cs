using System;
using UnityEngine;

/// <summary>
/// How a stickman dies: where and along which normal it was hit, the force and torque of the hit,
/// and whether its limbs split, burn or explode. On a stickman it also holds the camera follow to
/// run when it dies.
/// </summary>
[Serializable]
public class DeathData
{
	public Vector3 point;

	public Vector3 normal;

	public float force;

	public float torque;

	public bool splitLimbs;

	public bool burn;

	public bool explode;

	public TempFollowSettings tFollowSettings;

	public DeathData()
	{
	}

	public DeathData(Vector3 point, Vector3 normal, float force, float torque, bool splitLimbs, bool burn, bool explode)
	{
		this.point = point;
		this.normal = normal;
		this.force = force;
		this.torque = torque;
		this.splitLimbs = splitLimbs;
		this.burn = burn;
		this.explode = explode;
	}
}
