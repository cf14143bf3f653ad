using System;
using UnityEngine;

[Serializable]
public class OutfitSerializableFloatProperty : OutfitProperty<float>
{
	public override float GetValue()
	{
		return 0f;
	}

	public override void SetValue(float get)
	{
	}

	public override string GetPropertyName()
	{
		return null;
	}

	/// <summary>
	/// Both fields are serialized. Renaming either one loses values already saved in assets.
	/// </summary>
	[SerializeField]
	protected string name;

	[SerializeField]
	protected float value;
}
