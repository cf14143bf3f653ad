// Stand-in for the Unity engine (Screen, ScreenOrientation, SleepTimeout, Resolution): a 1080x1920 portrait phone, all settable.
using System;

namespace UnityEngine
{
	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, Landscape = 3, LandscapeRight = 4, AutoRotation = 5 }
	public enum FullScreenMode { ExclusiveFullScreen = 0, FullScreenWindow = 1, MaximizedWindow = 2, Windowed = 3 }

	public sealed partial class SleepTimeout
	{
		public const int SystemSetting = -2;
	}

	public partial struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
		public int refreshRate { get; set; }
		public override string ToString() => width + " x " + height + " @ " + refreshRate + "Hz";
	}

	public sealed partial class Screen
	{
		static Rect? s_SafeArea;
		public static int width { get; set; }
		public static int height { get; set; }
		public static float dpi { get; set; }
		public static ScreenOrientation orientation { get; set; }
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; }
		public static bool autorotateToLandscapeRight { get; set; }
		public static int sleepTimeout { get; set; }
		public static bool fullScreen { get; set; }
		public static FullScreenMode fullScreenMode { get; set; }
		public static float brightness { get; set; }
		public static Rect[] cutouts { get; set; } = new Rect[0];
		public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = 60 };

		static Screen() => Reset();
		internal static void Reset()
		{
			width = 1080; height = 1920; dpi = 440f; orientation = ScreenOrientation.Portrait;
			autorotateToPortrait = true; autorotateToPortraitUpsideDown = false; autorotateToLandscapeLeft = false; autorotateToLandscapeRight = false;
			sleepTimeout = SleepTimeout.SystemSetting; fullScreen = true; fullScreenMode = FullScreenMode.FullScreenWindow; brightness = 1f;
			s_SafeArea = null; cutouts = new Rect[0];
		}
	}
}
