// Stand-in for the Unity engine (UnityEngine textures, Sprite): pixels in memory; PNG encode/decode; no GPU.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
	public enum TextureWrapMode { Repeat = 0, Clamp = 1, Mirror = 2, MirrorOnce = 3 }
	public enum TextureFormat
	{
		Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, R16 = 9, DXT1 = 10, DXT5 = 12,
		RGBA4444 = 13, BGRA32 = 14, RHalf = 15, RGHalf = 16, RGBAHalf = 17, RFloat = 18, RGFloat = 19, RGBAFloat = 20,
		YUY2 = 21, RGB9e5Float = 22, BC6H = 24, BC7 = 25, BC4 = 26, BC5 = 27, DXT1Crunched = 28, DXT5Crunched = 29,
		PVRTC_RGB2 = 30, PVRTC_RGBA2 = 31, PVRTC_RGB4 = 32, PVRTC_RGBA4 = 33, ETC_RGB4 = 34, EAC_R = 41, EAC_R_SIGNED = 42,
		EAC_RG = 43, EAC_RG_SIGNED = 44, ETC2_RGB = 45, ETC2_RGBA1 = 46, ETC2_RGBA8 = 47, ASTC_4x4 = 48, ASTC_5x5 = 49,
		ASTC_6x6 = 50, ASTC_8x8 = 51, ASTC_10x10 = 52, ASTC_12x12 = 53, RG16 = 62, R8 = 63, ETC_RGB4Crunched = 64, ETC2_RGBA8Crunched = 65
	}
	public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Shadowmap = 3, RGB565 = 4, ARGB4444 = 5, ARGB1555 = 6, Default = 7, ARGB2101010 = 8, DefaultHDR = 9, ARGBFloat = 11, RGFloat = 12, RGHalf = 13, RFloat = 14, RHalf = 15, R8 = 16 }
	public enum SpriteMeshType { FullRect = 0, Tight = 1 }
	public enum SpritePackingMode { Tight = 0, Rectangle = 1 }

	public partial class Texture : Object
	{
		protected int m_Width, m_Height;
		public virtual int width { get => m_Width; set => m_Width = value; }
		public virtual int height { get => m_Height; set => m_Height = value; }
		public TextureWrapMode wrapMode { get => wrapModeU; set { wrapModeU = value; wrapModeV = value; wrapModeW = value; } }
		public TextureWrapMode wrapModeU { get; set; }
		public TextureWrapMode wrapModeV { get; set; }
		public TextureWrapMode wrapModeW { get; set; }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
		public int anisoLevel { get; set; } = 1;
		public float mipMapBias { get; set; }
		public virtual int mipmapCount => 1;
		public virtual bool isReadable => true;
		public Vector2 texelSize => new Vector2(m_Width > 0 ? 1f / m_Width : 0f, m_Height > 0 ? 1f / m_Height : 0f);
		public IntPtr GetNativeTexturePtr() => IntPtr.Zero;
		public uint updateCount { get; protected set; }
		public void IncrementUpdateCount() { updateCount++; }
	}

	public partial class Texture2D : Texture
	{
		Color[] m_Pixels;
		bool m_MipChain;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true, false) { }
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height, textureFormat, mipChain, false) { }
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
		{
			m_Width = Math.Max(0, width); m_Height = Math.Max(0, height);
			format = textureFormat; m_MipChain = mipChain;
			m_Pixels = new Color[m_Width * m_Height];
			name = "";
		}

		// The size of a Texture2D changes only through Reinitialize, as in Unity.
		public override int width { get => m_Width; set => throw new UnityException("Texture2D.width can not be set; use Reinitialize."); }
		public override int height { get => m_Height; set => throw new UnityException("Texture2D.height can not be set; use Reinitialize."); }
		public TextureFormat format { get; private set; }
		public override int mipmapCount => m_MipChain ? (int)Math.Floor(Math.Log(Math.Max(1, Math.Max(m_Width, m_Height)), 2)) + 1 : 1;
		public bool alphaIsTransparency { get; set; }
		public int applyCount { get; private set; }

		static Texture2D Solid(Color c) { var t = new Texture2D(4, 4, TextureFormat.RGBA32, false); for (int i = 0; i < 16; i++) t.m_Pixels[i] = c; return t; }
		public static Texture2D whiteTexture => Solid(Color.white);
		public static Texture2D blackTexture => Solid(Color.black);
		public static Texture2D redTexture => Solid(Color.red);
		public static Texture2D grayTexture => Solid(new Color(0.5f, 0.5f, 0.5f, 0.5f));
		public static Texture2D linearGrayTexture => Solid(new Color(0.5f, 0.5f, 0.5f, 0.5f));
		public static Texture2D normalTexture => Solid(new Color(0.5f, 0.5f, 1f, 0.5f));

		bool EightBit => format == TextureFormat.RGBA32 || format == TextureFormat.ARGB32 || format == TextureFormat.RGB24 || format == TextureFormat.BGRA32
			|| format == TextureFormat.R8 || format == TextureFormat.RG16 || format == TextureFormat.Alpha8;
		// What the format can hold: 8-bit formats round to 1/255, RGB24 has no alpha.
		Color Store(Color c)
		{
			if (EightBit) c = (Color)(Color32)c;
			if (format == TextureFormat.RGB24 || format == TextureFormat.RGB565) c.a = 1f;
			return c;
		}

		static int Wrap(int v, int size, TextureWrapMode mode)
		{
			if (size <= 0) return 0;
			switch (mode)
			{
				case TextureWrapMode.Clamp: return Math.Min(size - 1, Math.Max(0, v));
				case TextureWrapMode.Mirror:
					{
						int p = ((v % (2 * size)) + 2 * size) % (2 * size);
						return p < size ? p : 2 * size - 1 - p;
					}
				case TextureWrapMode.MirrorOnce: { int a = v < 0 ? -v - 1 : v; return Math.Min(size - 1, a); }
				default: return ((v % size) + size) % size;
			}
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
			m_Pixels[y * m_Width + x] = Store(color);
		}
		public void SetPixel(int x, int y, Color color, int mipLevel) => SetPixel(x, y, color);
		public Color GetPixel(int x, int y) => m_Pixels.Length == 0 ? Color.clear : m_Pixels[Wrap(y, m_Height, wrapModeV) * m_Width + Wrap(x, m_Width, wrapModeU)];
		public Color GetPixel(int x, int y, int mipLevel) => GetPixel(x, y);
		public Color GetPixelBilinear(float u, float v)
		{
			float fx = u * m_Width - 0.5f, fy = v * m_Height - 0.5f;
			int x0 = (int)Math.Floor(fx), y0 = (int)Math.Floor(fy);
			float tx = fx - x0, ty = fy - y0;
			Color a = Color.LerpUnclamped(GetPixel(x0, y0), GetPixel(x0 + 1, y0), tx);
			Color b = Color.LerpUnclamped(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), tx);
			return Color.LerpUnclamped(a, b, ty);
		}
		public Color GetPixelBilinear(float u, float v, int mipLevel) => GetPixelBilinear(u, v);

		public void SetPixels(Color[] colors) => SetPixels(0, 0, m_Width, m_Height, colors);
		public void SetPixels(Color[] colors, int miplevel) => SetPixels(colors);
		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors, int miplevel = 0)
		{
			if (colors == null || colors.Length < blockWidth * blockHeight) throw new ArgumentException("Texture2D.SetPixels: size of data to be filled was larger than the size of data available in the source array.");
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++)
					SetPixel(x + i, y + j, colors[j * blockWidth + i]);
		}
		public Color[] GetPixels() => (Color[])m_Pixels.Clone();
		public Color[] GetPixels(int miplevel) => GetPixels();
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight, int miplevel = 0)
		{
			Color[] r = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++)
					r[j * blockWidth + i] = GetPixel(x + i, y + j);
			return r;
		}
		public void SetPixels32(Color32[] colors, int miplevel = 0) => SetPixels32(0, 0, m_Width, m_Height, colors, miplevel);
		public void SetPixels32(int x, int y, int blockWidth, int blockHeight, Color32[] colors, int miplevel = 0)
		{
			Color[] c = new Color[colors.Length];
			for (int i = 0; i < c.Length; i++) c[i] = colors[i];
			SetPixels(x, y, blockWidth, blockHeight, c);
		}
		public Color32[] GetPixels32(int miplevel = 0)
		{
			Color32[] r = new Color32[m_Pixels.Length];
			for (int i = 0; i < r.Length; i++) r[i] = m_Pixels[i];
			return r;
		}

		public void Apply() => Apply(true, false);
		public void Apply(bool updateMipmaps) => Apply(updateMipmaps, false);
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { applyCount++; updateCount++; }

		public bool Reinitialize(int width, int height) => Reinitialize(width, height, format, m_MipChain);
		public bool Reinitialize(int width, int height, TextureFormat format, bool hasMipMap)
		{
			m_Width = Math.Max(0, width); m_Height = Math.Max(0, height);
			this.format = format; m_MipChain = hasMipMap;
			m_Pixels = new Color[m_Width * m_Height];
			return true;
		}
		[Obsolete] public bool Resize(int width, int height) => Reinitialize(width, height);
		[Obsolete] public bool Resize(int width, int height, TextureFormat format, bool hasMipMap) => Reinitialize(width, height, format, hasMipMap);

		// Raw data is RGBA32 (4 bytes a pixel, rows from the bottom).
		public byte[] GetRawTextureData()
		{
			byte[] b = new byte[m_Pixels.Length * 4];
			for (int i = 0; i < m_Pixels.Length; i++) { Color32 c = m_Pixels[i]; b[i * 4] = c.r; b[i * 4 + 1] = c.g; b[i * 4 + 2] = c.b; b[i * 4 + 3] = c.a; }
			return b;
		}
		public void LoadRawTextureData(byte[] data)
		{
			if (data == null || data.Length < m_Pixels.Length * 4) throw new UnityException("LoadRawTextureData: not enough data provided (will result in overread).");
			for (int i = 0; i < m_Pixels.Length; i++) m_Pixels[i] = Store(new Color32(data[i * 4], data[i * 4 + 1], data[i * 4 + 2], data[i * 4 + 3]));
		}
		// Reads nothing: there is no screen; the block becomes transparent black.
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
		{
			for (int j = 0; j < (int)source.height; j++)
				for (int i = 0; i < (int)source.width; i++)
					SetPixel(destX + i, destY + j, Color.clear);
		}
		public void Compress(bool highQuality) { }

		internal void SetDecoded(int w, int h, Color32[] pixels)
		{
			m_Width = w; m_Height = h;
			format = TextureFormat.RGBA32;
			m_Pixels = new Color[w * h];
			for (int i = 0; i < pixels.Length; i++) m_Pixels[i] = pixels[i];
		}
	}

	public partial class RenderTexture : Texture
	{
		bool m_Created;
		public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			m_Width = width; m_Height = height; this.depth = depth; this.format = format;
		}
		public RenderTexture(RenderTexture textureToCopy) : this(textureToCopy.width, textureToCopy.height, textureToCopy.depth, textureToCopy.format) { }
		public int depth { get; set; }
		public RenderTextureFormat format { get; set; }
		public int antiAliasing { get; set; } = 1;
		public bool useMipMap { get; set; }
		public bool autoGenerateMips { get; set; } = true;
		public bool enableRandomWrite { get; set; }
		public bool isPowerOfTwo { get => Mathf.IsPowerOfTwo(m_Width) && Mathf.IsPowerOfTwo(m_Height); set { } }
		public static RenderTexture active { get; set; }
		public bool Create() { m_Created = true; return true; }
		public void Release() { m_Created = false; }
		public bool IsCreated() => m_Created;
		public void DiscardContents() { }
		public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0, RenderTextureFormat format = RenderTextureFormat.Default) => new RenderTexture(width, height, depthBuffer, format);
		public static void ReleaseTemporary(RenderTexture temp) { if (temp != null) temp.Release(); }
	}

	public partial class Sprite : Object
	{
		Sprite() { }

		// pivot is normalized (0..1 of the rect); Sprite.pivot reads it back in pixels, as in Unity.
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f, uint extrude = 0, SpriteMeshType meshType = SpriteMeshType.Tight, Vector4 border = default, bool generateFallbackPhysicsShape = false)
		{
			if (pixelsPerUnit <= 0f) pixelsPerUnit = 100f;
			return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit, border = border, name = "" };
		}

		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Rect textureRect => rect;
		public Vector2 textureRectOffset => Vector2.zero;
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; }
		public Vector4 border { get; private set; }
		public bool packed => false;
		public SpritePackingMode packingMode => SpritePackingMode.Rectangle;
		public Texture2D associatedAlphaSplitTexture => null;
		// Size is rect.size / pixelsPerUnit (0.2 deep, as Unity reports); the pivot sits at the origin.
		public Bounds bounds
		{
			get
			{
				Vector2 size = rect.size / pixelsPerUnit;
				Vector2 center = (rect.size * 0.5f - pivot) / pixelsPerUnit;
				return new Bounds(new Vector3(center.x, center.y, 0f), new Vector3(size.x, size.y, 0.2f));
			}
		}
		public Vector2[] vertices
		{
			get
			{
				Bounds b = bounds;
				return new[] { new Vector2(b.min.x, b.max.y), new Vector2(b.max.x, b.max.y), new Vector2(b.min.x, b.min.y), new Vector2(b.max.x, b.min.y) };
			}
		}
		public ushort[] triangles => new ushort[] { 0, 1, 2, 2, 1, 3 };
		public Vector2[] uv
		{
			get
			{
				float w = texture != null && texture.width > 0 ? texture.width : 1f, h = texture != null && texture.height > 0 ? texture.height : 1f;
				Rect r = rect;
				return new[] { new Vector2(r.xMin / w, r.yMax / h), new Vector2(r.xMax / w, r.yMax / h), new Vector2(r.xMin / w, r.yMin / h), new Vector2(r.xMax / w, r.yMin / h) };
			}
		}
		public int GetPhysicsShapeCount() => 0;
		public void OverrideGeometry(Vector2[] vertices, ushort[] triangles) { }
	}

	public static partial class ImageConversion
	{
		public static bool LoadImage(this Texture2D tex, byte[] data) => LoadImage(tex, data, false);
		// PNG only (8/16-bit and palette, not interlaced); other data answers false and leaves the texture as it was.
		public static bool LoadImage(this Texture2D tex, byte[] data, bool markNonReadable)
		{
			if (tex == null || data == null) return false;
			if (!Png.TryDecode(data, out int w, out int h, out Color32[] pixels)) return false;
			tex.SetDecoded(w, h, pixels);
			return true;
		}
		public static byte[] EncodeToPNG(this Texture2D tex) => Png.Encode(tex.width, tex.height, tex.GetPixels32());
	}

	static class Crc32
	{
		static readonly uint[] table = Build();
		static uint[] Build()
		{
			uint[] t = new uint[256];
			for (uint n = 0; n < 256; n++)
			{
				uint c = n;
				for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
				t[n] = c;
			}
			return t;
		}
		public static uint Compute(byte[] data, int offset, int count, uint crc = 0)
		{
			crc ^= 0xFFFFFFFFu;
			for (int i = offset; i < offset + count; i++) crc = table[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
			return crc ^ 0xFFFFFFFFu;
		}
	}

	static class Png
	{
		static readonly byte[] Signature = { 137, 80, 78, 71, 13, 10, 26, 10 };

		static void WriteChunk(Stream s, string type, byte[] data)
		{
			byte[] body = new byte[4 + data.Length];
			for (int i = 0; i < 4; i++) body[i] = (byte)type[i];
			Array.Copy(data, 0, body, 4, data.Length);
			WriteBE(s, (uint)data.Length);
			s.Write(body, 0, body.Length);
			WriteBE(s, Crc32.Compute(body, 0, body.Length));
		}
		static void WriteBE(Stream s, uint v) { s.WriteByte((byte)(v >> 24)); s.WriteByte((byte)(v >> 16)); s.WriteByte((byte)(v >> 8)); s.WriteByte((byte)v); }
		static uint ReadBE(byte[] b, int o) => (uint)(b[o] << 24 | b[o + 1] << 16 | b[o + 2] << 8 | b[o + 3]);

		// RGBA 8-bit; texture row 0 is the bottom, PNG row 0 the top.
		public static byte[] Encode(int w, int h, Color32[] pixels)
		{
			var raw = new MemoryStream();
			for (int y = h - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < w; x++) { Color32 c = pixels[y * w + x]; raw.WriteByte(c.r); raw.WriteByte(c.g); raw.WriteByte(c.b); raw.WriteByte(c.a); }
			}
			var z = new MemoryStream();
			using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
			var ms = new MemoryStream();
			ms.Write(Signature, 0, 8);
			byte[] ihdr = new byte[13];
			ihdr[0] = (byte)(w >> 24); ihdr[1] = (byte)(w >> 16); ihdr[2] = (byte)(w >> 8); ihdr[3] = (byte)w;
			ihdr[4] = (byte)(h >> 24); ihdr[5] = (byte)(h >> 16); ihdr[6] = (byte)(h >> 8); ihdr[7] = (byte)h;
			ihdr[8] = 8; ihdr[9] = 6;
			WriteChunk(ms, "IHDR", ihdr);
			WriteChunk(ms, "IDAT", z.ToArray());
			WriteChunk(ms, "IEND", new byte[0]);
			return ms.ToArray();
		}

		public static bool TryDecode(byte[] data, out int w, out int h, out Color32[] pixels)
		{
			w = h = 0; pixels = null;
			try { return Decode(data, ref w, ref h, ref pixels); }
			catch (Exception) { return false; }
		}

		static bool Decode(byte[] data, ref int w, ref int h, ref Color32[] pixels)
		{
			if (data.Length < 8) return false;
			for (int i = 0; i < 8; i++) if (data[i] != Signature[i]) return false;
			int bitDepth = 0, colorType = 0, interlace = 0;
			byte[] palette = null, trns = null;
			var idat = new MemoryStream();
			int p = 8;
			while (p + 8 <= data.Length)
			{
				int len = (int)ReadBE(data, p);
				string type = System.Text.Encoding.ASCII.GetString(data, p + 4, 4);
				int d = p + 8;
				if (type == "IHDR")
				{
					w = (int)ReadBE(data, d); h = (int)ReadBE(data, d + 4);
					bitDepth = data[d + 8]; colorType = data[d + 9]; interlace = data[d + 12];
				}
				else if (type == "PLTE") { palette = new byte[len]; Array.Copy(data, d, palette, 0, len); }
				else if (type == "tRNS") { trns = new byte[len]; Array.Copy(data, d, trns, 0, len); }
				else if (type == "IDAT") idat.Write(data, d, len);
				else if (type == "IEND") break;
				p = d + len + 4;
			}
			if (w <= 0 || h <= 0 || interlace != 0) return false;
			int channels = colorType == 0 ? 1 : colorType == 2 ? 3 : colorType == 3 ? 1 : colorType == 4 ? 2 : colorType == 6 ? 4 : 0;
			if (channels == 0 || (colorType == 3 && palette == null)) return false;
			int bitsPerPixel = channels * bitDepth;
			int stride = (w * bitsPerPixel + 7) / 8, bpp = Math.Max(1, bitsPerPixel / 8);
			idat.Position = 0;
			var inflated = new MemoryStream();
			using (var zs = new ZLibStream(idat, CompressionMode.Decompress)) zs.CopyTo(inflated);
			byte[] raw = inflated.ToArray();
			if (raw.Length < h * (stride + 1)) return false;
			byte[] prev = new byte[stride], cur = new byte[stride];
			pixels = new Color32[w * h];
			int maxSample = (1 << Math.Min(bitDepth, 8)) - 1;
			for (int y = 0; y < h; y++)
			{
				int filter = raw[y * (stride + 1)];
				Array.Copy(raw, y * (stride + 1) + 1, cur, 0, stride);
				for (int i = 0; i < stride; i++)
				{
					int a = i >= bpp ? cur[i - bpp] : 0, b = prev[i], c = i >= bpp ? prev[i - bpp] : 0;
					int add;
					switch (filter)
					{
						case 1: add = a; break;
						case 2: add = b; break;
						case 3: add = (a + b) / 2; break;
						case 4: { int pa = Math.Abs(b - c), pb = Math.Abs(a - c), pc = Math.Abs(a + b - 2 * c); add = pa <= pb && pa <= pc ? a : pb <= pc ? b : c; break; }
						default: add = 0; break;
					}
					cur[i] = (byte)(cur[i] + add);
				}
				for (int x = 0; x < w; x++)
				{
					int Sample(int ch)
					{
						int index = x * channels + ch;
						if (bitDepth == 16) return cur[index * 2];
						if (bitDepth == 8) return cur[index];
						int bit = index * bitDepth;
						return (cur[bit / 8] >> (8 - bitDepth - bit % 8)) & maxSample;
					}
					byte Scale(int v) => bitDepth >= 8 ? (byte)v : (byte)(v * 255 / maxSample);
					Color32 px;
					switch (colorType)
					{
						case 0: { byte g = Scale(Sample(0)); px = new Color32(g, g, g, 255); break; }
						case 2: px = new Color32((byte)Sample(0), (byte)Sample(1), (byte)Sample(2), 255); break;
						case 3:
							{
								int idx = Sample(0);
								byte alpha = trns != null && idx < trns.Length ? trns[idx] : (byte)255;
								px = idx * 3 + 2 < palette.Length ? new Color32(palette[idx * 3], palette[idx * 3 + 1], palette[idx * 3 + 2], alpha) : new Color32(0, 0, 0, alpha);
								break;
							}
						case 4: { byte g = (byte)Sample(0); px = new Color32(g, g, g, (byte)Sample(1)); break; }
						default: px = new Color32((byte)Sample(0), (byte)Sample(1), (byte)Sample(2), (byte)Sample(3)); break;
					}
					pixels[(h - 1 - y) * w + x] = px;
				}
				(prev, cur) = (cur, prev);
			}
			return true;
		}
	}
}
