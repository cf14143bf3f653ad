// Stand-in for the Unity engine (Font, TextMesh, text enums, Light, Gizmos): plain state, no rendering.
using System;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
	public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }
	public enum HorizontalWrapMode { Wrap = 0, Overflow = 1 }
	public enum VerticalWrapMode { Truncate = 0, Overflow = 1 }
	public enum TextAlignment { Left = 0, Center = 1, Right = 2 }

	public partial struct CharacterInfo
	{
		public int index, size;
		public FontStyle style;
		public int advance { get; set; }
		public int glyphWidth { get; set; }
		public int glyphHeight { get; set; }
		public int bearing { get; set; }
		public int minX { get; set; }
		public int maxX { get; set; }
		public int minY { get; set; }
		public int maxY { get; set; }
	}

	public partial class Font : Object
	{
		public static event Action<Font> textureRebuilt;

		public Font() { name = ""; }
		public Font(string name) { this.name = name; }
		public static Font CreateDynamicFontFromOSFont(string fontname, int size) => new Font(fontname) { fontSize = size, fontNames = new[] { fontname } };
		public static Font CreateDynamicFontFromOSFont(string[] fontnames, int size) => new Font(fontnames != null && fontnames.Length > 0 ? fontnames[0] : "") { fontSize = size, fontNames = fontnames };
		public static string[] GetOSInstalledFontNames() => new string[0];
		public static string[] GetPathsToOSFonts() => new string[0];

		public Material material { get; set; }
		public string[] fontNames { get; set; } = new string[0];
		public bool dynamic => true;
		public int ascent => fontSize;
		public int fontSize { get; set; } = 16;
		public int lineHeight => (int)Math.Round(fontSize * 1.15f);
		public CharacterInfo[] characterInfo { get; set; } = new CharacterInfo[0];
		public bool HasCharacter(char c) => true;
		public void RequestCharactersInTexture(string characters, int size = 0, FontStyle style = FontStyle.Normal) { }
		// Glyph metrics estimated from the size: advance about half the size.
		public bool GetCharacterInfo(char ch, out CharacterInfo info, int size = 0, FontStyle style = FontStyle.Normal)
		{
			int s = size > 0 ? size : fontSize;
			int adv = ch == ' ' ? s / 4 : (int)Math.Round(s * 0.5f);
			info = new CharacterInfo { index = ch, size = s, style = style, advance = adv, glyphWidth = adv, glyphHeight = s, maxX = adv, maxY = s };
			return true;
		}
		public static int GetMaxVertsForString(string str) => (str?.Length ?? 0) * 4 + 4;
	}

	public partial class TextMesh : Component
	{
		public string text { get; set; } = "Hello World";
		public Font font { get; set; }
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		public float offsetZ { get; set; }
		public TextAlignment alignment { get; set; }
		public TextAnchor anchor { get; set; }
		public float characterSize { get; set; } = 1f;
		public float lineSpacing { get; set; } = 1f;
		public float tabSize { get; set; } = 4f;
		public bool richText { get; set; } = true;
		public Color color { get; set; } = Color.white;
	}

	public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3, Rectangle = 3, Disc = 4 }
	public enum LightShadows { None = 0, Hard = 1, Soft = 2 }
	public enum LightRenderMode { Auto = 0, ForcePixel = 1, ForceVertex = 2 }

	public partial class Light : Behaviour
	{
		public LightType type { get; set; } = LightType.Point;
		public Color color { get; set; } = Color.white;
		public float intensity { get; set; } = 1f;
		public float bounceIntensity { get; set; } = 1f;
		public float range { get; set; } = 10f;
		public float spotAngle { get; set; } = 30f;
		public float innerSpotAngle { get; set; } = 21.8f;
		public float colorTemperature { get; set; } = 6570f;
		public bool useColorTemperature { get; set; }
		public LightShadows shadows { get; set; }
		public float shadowStrength { get; set; } = 1f;
		public float shadowBias { get; set; } = 0.05f;
		public float shadowNormalBias { get; set; } = 0.4f;
		public int cullingMask { get; set; } = -1;
		public LightRenderMode renderMode { get; set; }
		public Texture cookie { get; set; }
		public float cookieSize { get; set; } = 10f;
		public Flare flare { get; set; }
	}

	public partial class Flare : Object { }

	// Gizmos draw nothing; color and matrix keep their values.
	public static partial class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
		public static bool enabled { get; set; } = true;
		public static Texture exposure { get; set; }
		public static float probeSize => 0.5f;
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawLineStrip(ReadOnlySpan<Vector3> points, bool looped) { }
		public static void DrawLineList(ReadOnlySpan<Vector3> points) { }
		public static void DrawRay(Ray r) { }
		public static void DrawRay(Vector3 from, Vector3 direction) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
		public static void DrawCube(Vector3 center, Vector3 size) { }
		public static void DrawMesh(Mesh mesh, Vector3 position = default, Quaternion rotation = default, Vector3 scale = default) { }
		public static void DrawMesh(Mesh mesh, int submeshIndex, Vector3 position = default, Quaternion rotation = default, Vector3 scale = default) { }
		public static void DrawWireMesh(Mesh mesh, Vector3 position = default, Quaternion rotation = default, Vector3 scale = default) { }
		public static void DrawWireMesh(Mesh mesh, int submeshIndex, Vector3 position = default, Quaternion rotation = default, Vector3 scale = default) { }
		public static void DrawIcon(Vector3 center, string name) { }
		public static void DrawIcon(Vector3 center, string name, bool allowScaling) { }
		public static void DrawIcon(Vector3 center, string name, bool allowScaling, Color tint) { }
		public static void DrawGUITexture(Rect screenRect, Texture texture) { }
		public static void DrawGUITexture(Rect screenRect, Texture texture, Material mat) { }
		public static void DrawFrustum(Vector3 center, float fov, float maxRange, float minRange, float aspect) { }
	}
}
