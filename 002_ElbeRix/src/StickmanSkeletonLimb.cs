using UnityEngine;

public class StickmanSkeletonLimb : MonoBehaviour
{
	/// <summary>
	/// Set in the inspector. Other code reaches it only through the accessors below.
	/// </summary>
	[SerializeField]
	private string limbName;

	[SerializeField]
	private Transform limb;

	/// <summary>
	/// Virtual, so a subclass can change how the name, transform and limb type are reported.
	/// </summary>
	public virtual string GetLimbName()
	{
		return default(string);
	}

	public virtual Transform GetLimbTransform()
	{
		return default(Transform);
	}

	public virtual PhysicsLimbType GetPhysicsLimbType()
	{
		return default(PhysicsLimbType);
	}
}
