/// <summary>
/// One row of a mode's level list: its levels run from startLevel to endLevel.
/// </summary>
[System.Serializable]
public class DataLevel
{
	public int startLevel;

	public int endLevel;
}
