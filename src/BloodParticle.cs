/*
 * A pooled blood spray: SetupParticle places it, keeps its facing in the XY plane, scales its size
 * and speed by percent, and returns it to the pool after destroyDelay.
 */
using UnityEngine;

public class BloodParticle : UnityPoolObject
{
	protected override void Awake()
	{
		base.Awake();
		// These constants are kept so each setup scales from them rather than from the previous
		// setup's values.
		this.originalSize = this.ps.main.startSize.constant;
		this.originalSpeed = this.ps.main.startSpeed.constant;
	}

	public void SetupParticle(Vector3 position, Quaternion rotation, float percent)
	{
		base.transform.position = position;
		Vector3 forward = rotation * Vector3.forward;
		forward.z = 0f;
		base.transform.forward = forward;
		ParticleSystem.MainModule main = this.ps.main;
		ParticleSystem.MinMaxCurve startSize = main.startSize;
		startSize.constant = Mathf.Clamp01(percent) * this.originalSize;
		main.startSize = startSize;
		ParticleSystem.MinMaxCurve startSpeed = main.startSpeed;
		startSpeed.constant = Mathf.Clamp01(percent) * this.originalSpeed;
		main.startSpeed = startSpeed;
		// Cancelling first drops a return scheduled by an earlier setup, so a reused spray
		// restarts its delay.
		base.CancelInvoke();
		base.Invoke("OnSummon", this.destroyDelay);
	}

	public override void OnPush()
	{
		this.ps.Play();
	}

	public override void Create()
	{
		this.ps = base.GetComponentInChildren<ParticleSystem>();
	}

	public override void FailedPush()
	{
		ParticleSystem[] particleSystems = base.gameObject.GetComponentsInChildren<ParticleSystem>();
		for (int i = 0; i < particleSystems.Length; i++)
		{
			particleSystems[i].Stop();
		}
		this.OnSummon();
	}

	private void OnSummon()
	{
		// If this transform is not among the Particles pool's spawned objects, it is recycled at
		// once; otherwise the coroutine fades it out.
		if (!PoolManager.Pools["Particles"].Spawned().Contains(base.transform))
		{
			base.Recycle();
		}
		else
		{
			base.StartCoroutine(this.PoolDev_SmoothDestroy());
		}
	}

	public float destroyDelay;

	public ParticleSystem ps;

	private float originalSize;

	private float originalSpeed;
}
