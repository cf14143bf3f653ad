// Stand-in for the Unity engine (UnityEngine textures, Sprite): pixels in memory; PNG decode (8-bit samples); no GPU.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public partial class Texture : Object
	{
		protected int m_Width, m_Height;
		public virtual int width { get => m_Width; set => m_Width = value; }
		public virtual int height { get => m_Height; set => m_Height = value; }
	}

	public partial class Texture2D : Texture
	{
		Color[] m_Pixels;

		public Texture2D(int width, int height) { m_Width = Math.Max(0, width); m_Height = Math.Max(0, height); m_Pixels = new Color[m_Width * m_Height]; name = ""; }

		internal void SetDecoded(int w, int h, Color32[] pixels)
		{
			m_Width = w; m_Height = h;
			m_Pixels = Array.ConvertAll(pixels, p => (Color)p);
		}
	}

	public partial class Sprite : Object
	{
		Sprite() { }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
		{
			if (pixelsPerUnit <= 0f) pixelsPerUnit = 100f;
			return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit, name = "" };
		}

		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; }
		public Bounds bounds
		{
			get
			{
				Vector2 size = rect.size / pixelsPerUnit, center = (rect.size * 0.5f - pivot) / pixelsPerUnit;
				return new Bounds(new Vector3(center.x, center.y, 0f), new Vector3(size.x, size.y, 0.2f));
			}
		}
	}

	public static partial class ImageConversion
	{
		public static bool LoadImage(this Texture2D tex, byte[] data) => LoadImage(tex, data, false);
		/// <summary>
		/// This stub ignores markNonReadable, so the decoded pixels stay in memory either way. In
		/// Unity, passing true frees the CPU copy and makes the texture unreadable by scripts.
		/// </summary>
		public static bool LoadImage(this Texture2D tex, byte[] data, bool markNonReadable)
		{
			if (tex == null || data == null) return false;
			// This stub decodes only PNG data with 8-bit samples and no interlacing (see the check
			// in Decode). Anything else, including JPG data that Unity's LoadImage accepts,
			// returns false and leaves the texture unchanged.
			if (!Png.TryDecode(data, out int w, out int h, out Color32[] pixels)) return false;
			tex.SetDecoded(w, h, pixels);
			return true;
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
			for (int p = 8; p + 8 <= data.Length;)
			{
				int len = (int)ReadBE(data, p), d = p + 8;
				string type = System.Text.Encoding.ASCII.GetString(data, p + 4, 4);
				if (type == "IHDR") { w = (int)ReadBE(data, d); h = (int)ReadBE(data, d + 4); bitDepth = data[d + 8]; colorType = data[d + 9]; interlace = data[d + 12]; }
				else if (type == "PLTE") palette = data[d..(d + len)];
				else if (type == "tRNS") trns = data[d..(d + len)];
				else if (type == "IDAT") idat.Write(data, d, len);
				else if (type == "IEND") break;
				p = d + len + 4;
			}
			int channels = colorType == 0 || colorType == 3 ? 1 : colorType == 2 ? 3 : colorType == 4 ? 2 : colorType == 6 ? 4 : 0;
			if (w <= 0 || h <= 0 || interlace != 0 || bitDepth != 8 || channels == 0 || (colorType == 3 && palette == null)) return false;
			int stride = w * channels;
			idat.Position = 0;
			var inflated = new MemoryStream();
			using (var zs = new ZLibStream(idat, CompressionMode.Decompress)) zs.CopyTo(inflated);
			byte[] raw = inflated.ToArray();
			if (raw.Length < h * (stride + 1)) return false;
			byte[] prev = new byte[stride], cur = new byte[stride];
			pixels = new Color32[w * h];
			for (int y = 0; y < h; y++)
			{
				int filter = raw[y * (stride + 1)];
				Array.Copy(raw, y * (stride + 1) + 1, cur, 0, stride);
				for (int i = 0; i < stride; i++)
				{
					int a = i >= channels ? cur[i - channels] : 0, b = prev[i], c = i >= channels ? prev[i - channels] : 0;
					int pa = Math.Abs(b - c), pb = Math.Abs(a - c), pc = Math.Abs(a + b - 2 * c);
					cur[i] += (byte)(filter == 1 ? a : filter == 2 ? b : filter == 3 ? (a + b) / 2 : filter == 4 ? (pa <= pb && pa <= pc ? a : pb <= pc ? b : c) : 0);
				}
				for (int x = 0; x < w; x++)
				{
					int o = x * channels;
					Color32 px;
					switch (colorType)
					{
						case 0: px = new Color32(cur[o], cur[o], cur[o], 255); break;
						case 2: px = new Color32(cur[o], cur[o + 1], cur[o + 2], 255); break;
						case 3:
							int idx = cur[o];
							byte alpha = trns != null && idx < trns.Length ? trns[idx] : (byte)255;
							px = idx * 3 + 2 < palette.Length ? new Color32(palette[idx * 3], palette[idx * 3 + 1], palette[idx * 3 + 2], alpha) : new Color32(0, 0, 0, alpha);
							break;
						case 4: px = new Color32(cur[o], cur[o], cur[o], cur[o + 1]); break;
						default: px = new Color32(cur[o], cur[o + 1], cur[o + 2], cur[o + 3]); break;
					}
					pixels[(h - 1 - y) * w + x] = px;
				}
				(prev, cur) = (cur, prev);
			}
			return true;
		}
	}
}
