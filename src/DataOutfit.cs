/// <summary>
/// One row of the outfit list: the outfits with ids from startOutfit up to (not including)
/// endOutfit.
/// </summary>
[System.Serializable]
public class DataOutfit
{
	public int startOutfit;

	public int endOutfit;
}
