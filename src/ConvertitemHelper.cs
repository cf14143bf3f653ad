/// <summary>
/// IsMonitorChangeBackground says whether the app's going to the background is watched; the ads manager turns it
/// off while the app-open ad shows.
/// </summary>
public static class ConvertitemHelper
{
	public static bool IsMonitorChangeBackground = true;
}
