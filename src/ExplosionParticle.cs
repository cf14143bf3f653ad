/*
 * Shows a pooled explosion effect. SetupParticle places it, orients it, and scales its size and
 * animation speed by a strength percent. After destroyDelay, OnSummon hands it back to the pool,
 * or starts PoolDev_SmoothDestroy if the Particles pool lists it as spawned.
 */
using UnityEngine;

public class ExplosionParticle : UnityPoolObject
{
	public float destroyDelay;

	public Animator animator;

	private float originalSize;

	private float originalSpeed;

	private bool isActive;

	protected override void Awake()
	{
		base.Awake();
		// Captured once so each reuse scales from the prefab values, as the blood and bullet
		// particles do.
		this.originalSize = base.transform.localScale.x;
		this.originalSpeed = this.animator.speed;
	}

	private void Update()
	{
	}

	public void SetupParticle(Vector3 position, Quaternion rotation, float percent)
	{
		base.transform.position = position;
		Vector3 forward = rotation * Vector3.forward;
		forward.z = 0f;
		base.transform.forward = forward;
		// Percent is clamped to 0..1: with originalSize 2, percent 0.5 gives scale 1 and percent
		// 1.5 gives 2.
		base.transform.localScale = Vector3.one * (Mathf.Clamp01(percent) * this.originalSize);
		this.animator.speed = Mathf.Clamp01(percent) * this.originalSpeed;
		// Clears any OnSummon still pending from an earlier setup, so only one timer runs.
		base.CancelInvoke();
		base.Invoke("OnSummon", this.destroyDelay);
	}

	public override void OnPush()
	{
		this.animator.enabled = true;
		this.animator.Rebind();
	}

	public override void Create()
	{
		this.animator = base.GetComponentInChildren<Animator>();
	}

	public override void FailedPush()
	{
		this.animator.enabled = false;
		this.OnSummon();
	}

	private void OnSummon()
	{
		if (!PoolManager.Pools["Particles"].Spawned().Contains(base.transform))
		{
			base.Recycle();
		}
		else
		{
			base.StartCoroutine(this.PoolDev_SmoothDestroy());
		}
	}

	public ExplosionParticle()
	{
	}
}
