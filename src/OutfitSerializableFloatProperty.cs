/*
 * Keeps a named float in Unity-serialized fields; GetValue and SetValue read and write that field
 * directly, with no checks.
 */
using System;
using UnityEngine;

[Serializable]
public class OutfitSerializableFloatProperty : OutfitProperty<float>
{
	public override float GetValue()
	{
		return this.value;
	}

	public override void SetValue(float value)
	{
		this.value = value;
	}

	public override string GetPropertyName()
	{
		return this.name;
	}

	[SerializeField]
	protected string name;

	[SerializeField]
	protected float value;
}
