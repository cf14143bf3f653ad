/// <summary>
/// What an OtherDamageArgs hit is.
/// </summary>
public enum OtherDamageType
{
	Fire,
	RotatingSaw,
	Explosion
}
