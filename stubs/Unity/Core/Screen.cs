// Stand-in for the Unity engine (Screen, ScreenOrientation, Resolution): a fixed 1080x1920 portrait phone.
namespace UnityEngine
{
	public enum ScreenOrientation { Portrait = 1 }

	public partial struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
		public int refreshRate { get; set; }
	}

	public sealed partial class Screen
	{
		public static int width => 1080;
		public static int height => 1920;
		public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = 60 };
	}
}
