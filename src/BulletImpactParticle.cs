/*
 * A pooled hit effect. It records its particle system's start size and speed once, then scales
 * both by a percent clamped to 0 to 1 on every setup. After destroyDelay seconds it returns itself
 * to the pool through OnSummon.
 */
using UnityEngine;

public class BulletImpactParticle : UnityPoolObject
{
	protected override void Awake()
	{
		base.Awake();
		// The originals are stored once, so each setup scales from them rather than from the last
		// scaled values.
		this.originalSize = this.ps.main.startSize.constant;
		this.originalSpeed = this.ps.main.startSpeed.constant;
	}

	public void SetupParticle(Vector3 position, Quaternion rotation, float percent)
	{
		base.transform.position = position;
		Vector3 forward = rotation * Vector3.forward;
		// Dropping z keeps the effect's forward direction in the x-y plane.
		forward.z = 0f;
		base.transform.forward = forward;
		ParticleSystem.MainModule main = this.ps.main;
		ParticleSystem.MinMaxCurve startSize = main.startSize;
		// The percent is clamped first: 1.5 gives the full size, and 0.5 of an original size of 2
		// gives 1.
		startSize.constant = Mathf.Clamp01(percent) * this.originalSize;
		main.startSize = startSize;
		ParticleSystem.MinMaxCurve startSpeed = main.startSpeed;
		startSpeed.constant = Mathf.Clamp01(percent) * this.originalSpeed;
		main.startSpeed = startSpeed;
		// Cancelling first drops any OnSummon still pending from an earlier setup, so only the
		// newest delay counts.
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
		// Copies not listed as spawned in the Particles pool are recycled at once; listed ones
		// fade out through the coroutine.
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
