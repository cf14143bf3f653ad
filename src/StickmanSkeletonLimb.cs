using System.Collections;
using UnityEngine;

public class StickmanSkeletonLimb : MonoBehaviour
{
	/// <summary>
	/// Set in the inspector. Other code reaches it only through the accessors below.
	/// </summary>
	[SerializeField]
	private string limbName;

	[SerializeField]
	public Transform limb;

	/// <summary>
	/// The animated limb this limb follows, paired by name in StickmanPhysicsAnimation.Initialize.
	/// </summary>
	[HideInInspector]
	public StickmanSkeletonLimb animatedLimb;

	private StickmanSkeletonLimb parentBone;

	/// <summary>
	/// The name of the physics limb this limb stands for, which is its limb name.
	/// </summary>
	public string physicsLimb
	{
		get
		{
			return this.GetLimbName();
		}
	}

	/// <summary>
	/// The limb's place in StickmanSkeletonUtils.skeletonLimbs (-1 for a name not listed there).
	/// </summary>
	public int order
	{
		get
		{
			return StickmanSkeletonUtils.GetSkeletonLimbID(this.GetLimbName());
		}
	}

	/// <summary>
	/// Virtual, so a subclass can change how the name, transform and limb type are reported.
	/// </summary>
	public virtual string GetLimbName()
	{
		return this.limbName;
	}

	public virtual Transform GetLimbTransform()
	{
		return this.limb;
	}

	/// <summary>
	/// A plain skeleton limb has no physics body.
	/// </summary>
	public virtual PhysicsLimbType GetPhysicsLimbType()
	{
		return PhysicsLimbType.none;
	}

	/// <summary>
	/// Caches the limb's parent bone, the nearest limb above it.
	/// </summary>
	public IEnumerator Initialize()
	{
		this.GetParentCachedBone<StickmanSkeletonLimb>();
		yield break;
	}

	public T GetParentCachedBone<T>() where T : StickmanSkeletonLimb
	{
		if (this.parentBone == null)
		{
			this.parentBone = base.transform.parent.GetComponentInParent<StickmanSkeletonLimb>();
		}
		return this.parentBone as T;
	}

	/// <summary>
	/// The limb name, so limbs of different kinds with the same name compare equal by text.
	/// </summary>
	public override string ToString()
	{
		return this.GetLimbName();
	}
}
