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
	}

	private void Update()
	{
	}

	public void SetupParticle(Vector3 position, Quaternion rotation, float percent)
	{
	}

	public override void OnPush()
	{
	}

	public override void Create()
	{
	}

	public override void FailedPush()
	{
	}

	private void OnSummon()
	{
	}

	public ExplosionParticle()
	{
	}
}
