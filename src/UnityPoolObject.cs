using System.Collections;
using UnityEngine;

/// <summary>
/// A MonoBehaviour kept in one of the named pools of PoolManager. Create runs once when the object
/// is made, OnPush each time the pool hands it out, FailedPush when the pool takes it back early
/// to hand it out again, and Push (through Recycle) puts it back into its pool.
/// </summary>
public class UnityPoolObject : MonoBehaviour, IPoolObject<string>
{
	/// <summary>
	/// The name of the pool that handed this object out; null while it came from no pool.
	/// </summary>
	public string poolName;

	/// <summary>
	/// The prefab this object was copied from, so its pool hands it out again for that prefab.
	/// </summary>
	public UnityPoolObject prefab;

	/// <summary>
	/// Seconds the smooth destroy takes to shrink the object to nothing before recycling it.
	/// </summary>
	public float smoothDestroyTime = 0.3f;

	private Vector3 originalScale;

	public string Group
	{
		get
		{
			return this.poolName;
		}
	}

	protected virtual void Awake()
	{
		this.originalScale = base.transform.localScale;
		this.Create();
	}

	public virtual void Create()
	{
	}

	public virtual void OnPush()
	{
	}

	public virtual void FailedPush()
	{
		this.Recycle();
	}

	/// <summary>
	/// Puts the object back into its pool, or destroys it when it came from no pool.
	/// </summary>
	public virtual void Push()
	{
		if (this.poolName == null)
		{
			Object.Destroy(base.gameObject);
			return;
		}
		PoolManager.Pools[this.poolName].Despawn(this);
	}

	public void Recycle()
	{
		base.CancelInvoke();
		this.Push();
	}

	/// <summary>
	/// Restores the scale the object had when it was made, for its next use.
	/// </summary>
	public void ResetScale()
	{
		base.transform.localScale = this.originalScale;
	}

	protected IEnumerator PoolDev_SmoothDestroy()
	{
		Vector3 scale = base.transform.localScale;
		for (float t = 0f; t < this.smoothDestroyTime; t += Time.deltaTime)
		{
			base.transform.localScale = Vector3.Lerp(scale, Vector3.zero, t / this.smoothDestroyTime);
			yield return null;
		}
		base.transform.localScale = Vector3.zero;
		this.Recycle();
	}
}
