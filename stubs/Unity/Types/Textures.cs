// Stand-in for the Unity engine (UnityEngine textures, Sprite): pixels in memory; PNG encode/decode; no GPU.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum TextureFormat
	{
		Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, R16 = 9, DXT1 = 10, DXT5 = 12,
		RGBA4444 = 13, BGRA32 = 14, RHalf = 15, RGHalf = 16, RGBAHalf = 17, RFloat = 18, RGFloat = 19, RGBAFloat = 20,
		YUY2 = 21, RGB9e5Float = 22, BC6H = 24, BC7 = 25, BC4 = 26, BC5 = 27, DXT1Crunched = 28, DXT5Crunched = 29,
		PVRTC_RGB2 = 30, PVRTC_RGBA2 = 31, PVRTC_RGB4 = 32, PVRTC_RGBA4 = 33, ETC_RGB4 = 34, EAC_R = 41, EAC_R_SIGNED = 42,
		EAC_RG = 43, EAC_RG_SIGNED = 44, ETC2_RGB = 45, ETC2_RGBA1 = 46, ETC2_RGBA8 = 47, ASTC_4x4 = 48, ASTC_5x5 = 49,
		ASTC_6x6 = 50, ASTC_8x8 = 51, ASTC_10x10 = 52, ASTC_12x12 = 53, RG16 = 62, R8 = 63, ETC_RGB4Crunched = 64, ETC2_RGBA8Crunched = 65
	}
	public enum SpriteMeshType { FullRect = 0, Tight = 1 }

	public partial class Texture : Object
	{
		protected int m_Width, m_Height;
		public virtual int width { get => m_Width; set => m_Width = value; }
		public virtual int height { get => m_Height; set => m_Height = value; }
	}

	public partial class Texture2D : Texture
	{
		Color[] m_Pixels;
		bool m_MipChain;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true, false) { }
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
		{
			m_Width = Math.Max(0, width); m_Height = Math.Max(0, height);
			format = textureFormat; m_MipChain = mipChain;
			m_Pixels = new Color[m_Width * m_Height];
			name = "";
		}

		public override int width { get => m_Width; set => throw new UnityException("Texture2D.width can not be set; use Reinitialize."); }
		public override int height { get => m_Height; set => throw new UnityException("Texture2D.height can not be set; use Reinitialize."); }
		public TextureFormat format { get; private set; }

		internal void SetDecoded(int w, int h, Color32[] pixels)
		{
			m_Width = w; m_Height = h;
			format = TextureFormat.RGBA32;
			m_Pixels = new Color[w * h];
			for (int i = 0; i < pixels.Length; i++) m_Pixels[i] = pixels[i];
		}
	}

	public partial class Sprite : Object
	{
		Sprite() { }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f, uint extrude = 0, SpriteMeshType meshType = SpriteMeshType.Tight, Vector4 border = default, bool generateFallbackPhysicsShape = false)
		{
			if (pixelsPerUnit <= 0f) pixelsPerUnit = 100f;
			return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit, border = border, name = "" };
		}

		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; }
		public Vector4 border { get; private set; }
		public Bounds bounds
		{
			get
			{
				Vector2 size = rect.size / pixelsPerUnit;
				Vector2 center = (rect.size * 0.5f - pivot) / pixelsPerUnit;
				return new Bounds(new Vector3(center.x, center.y, 0f), new Vector3(size.x, size.y, 0.2f));
			}
		}
	}

	public static partial class ImageConversion
	{
		public static bool LoadImage(this Texture2D tex, byte[] data) => LoadImage(tex, data, false);
		public static bool LoadImage(this Texture2D tex, byte[] data, bool markNonReadable)
		{
			if (tex == null || data == null) return false;
			if (!Png.TryDecode(data, out int w, out int h, out Color32[] pixels)) return false;
			tex.SetDecoded(w, h, pixels);
			return true;
		}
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
		static uint ReadBE(byte[] b, int o) => (uint)(b[o] << 24 | b[o + 1] << 16 | b[o + 2] << 8 | b[o + 3]);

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
