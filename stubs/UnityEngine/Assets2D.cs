// Stand-in for Unity's 2D assets (no rendering here): textures keep their pixels (PNG encode and
// decode are real), sprites, fonts, materials and shaders keep whatever is set on them.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp, Mirror, MirrorOnce }
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, R16 = 9, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14 }

	public class Texture : Object
	{
		protected int w, h;
		protected Texture() { }
		public virtual int width { get { return w; } }
		public virtual int height { get { return h; } }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
		public TextureWrapMode wrapMode { get; set; }
	}

	public class Texture2D : Texture
	{
		Color[] pixels;
		public TextureFormat format { get; private set; }

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			w = width; h = height; format = textureFormat;
			pixels = new Color[width * height];
		}

		int Index(int x, int y)
		{
			if (wrapMode == TextureWrapMode.Repeat) { x = ((x % w) + w) % w; y = ((y % h) + h) % h; }
			else { x = Mathf.Clamp(x, 0, w - 1); y = Mathf.Clamp(y, 0, h - 1); }
			return y * w + x;
		}
		public Color GetPixel(int x, int y) { return pixels.Length == 0 ? Color.clear : pixels[Index(x, y)]; }
		public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < w && y < h) pixels[y * w + x] = color; }
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public void SetPixels(Color[] colors)
		{
			if (colors == null || colors.Length != pixels.Length) throw new ArgumentException("Array size must be at least width*height");
			colors.CopyTo(pixels, 0);
		}
		public Color32[] GetPixels32() { return Array.ConvertAll(pixels, c => (Color32)c); }
		public void SetPixels32(Color32[] colors) { SetPixels(Array.ConvertAll(colors, c => (Color)c)); }
		public void Apply() { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable = false) { }
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
		{
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					SetPixel(destX + x, destY + y, Color.black);
		}

		internal void SetImage(int width, int height, Color[] colors) { w = width; h = height; pixels = colors; }
	}

	public static class ImageConversion
	{
		static readonly byte[] Signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
		static uint[] crcTable;

		public static byte[] EncodeToPNG(this Texture2D tex)
		{
			int w = tex.width, h = tex.height;
			var raw = new MemoryStream();
			var px = tex.GetPixels32();
			for (int y = h - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < w; x++) { var c = px[y * w + x]; raw.WriteByte(c.r); raw.WriteByte(c.g); raw.WriteByte(c.b); raw.WriteByte(c.a); }
			}
			var z = new MemoryStream();
			using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
			var png = new MemoryStream();
			png.Write(Signature, 0, 8);
			var hdr = new byte[13];
			Put(hdr, 0, (uint)w); Put(hdr, 4, (uint)h);
			hdr[8] = 8; hdr[9] = 6;
			Chunk(png, "IHDR", hdr);
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		public static bool LoadImage(this Texture2D tex, byte[] data) { return LoadImage(tex, data, false); }
		public static bool LoadImage(this Texture2D tex, byte[] data, bool markNonReadable)
		{
			if (data == null || data.Length < 8) return false;
			for (int i = 0; i < 8; i++) if (data[i] != Signature[i]) return false;
			int w = 0, h = 0, depth = 0, type = 0, interlace = 0;
			byte[] palette = null, trns = null;
			var idat = new MemoryStream();
			for (int p = 8; p + 8 <= data.Length;)
			{
				int len = (int)Get(data, p);
				string name = System.Text.Encoding.ASCII.GetString(data, p + 4, 4);
				int d = p + 8;
				if (name == "IHDR") { w = (int)Get(data, d); h = (int)Get(data, d + 4); depth = data[d + 8]; type = data[d + 9]; interlace = data[d + 12]; }
				else if (name == "PLTE") palette = Slice(data, d, len);
				else if (name == "tRNS") trns = Slice(data, d, len);
				else if (name == "IDAT") idat.Write(data, d, len);
				else if (name == "IEND") break;
				p = d + len + 4;
			}
			int channels = type == 0 ? 1 : type == 2 ? 3 : type == 3 ? 1 : type == 4 ? 2 : type == 6 ? 4 : 0;
			if (w <= 0 || h <= 0 || depth != 8 || channels == 0 || interlace != 0) return false;
			var raw = new MemoryStream();
			idat.Position = 0;
			try { using (var zs = new ZLibStream(idat, CompressionMode.Decompress)) zs.CopyTo(raw); }
			catch (InvalidDataException) { return false; }
			byte[] buf = raw.ToArray();
			int stride = w * channels;
			if (buf.Length < (stride + 1) * h) return false;
			var rows = new byte[h * stride];
			for (int y = 0; y < h; y++)
			{
				int f = buf[y * (stride + 1)], src = y * (stride + 1) + 1, dst = y * stride;
				for (int i = 0; i < stride; i++)
				{
					int a = i >= channels ? rows[dst + i - channels] : 0, b = y > 0 ? rows[dst - stride + i] : 0, c = i >= channels && y > 0 ? rows[dst - stride + i - channels] : 0;
					int pred = f == 1 ? a : f == 2 ? b : f == 3 ? (a + b) / 2 : f == 4 ? Paeth(a, b, c) : 0;
					rows[dst + i] = (byte)(buf[src + i] + pred);
				}
			}
			var colors = new Color[w * h];
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
				{
					int s = y * stride + x * channels;
					Color32 c;
					switch (type)
					{
						case 0: c = new Color32(rows[s], rows[s], rows[s], 255); break;
						case 2: c = new Color32(rows[s], rows[s + 1], rows[s + 2], 255); break;
						case 3:
							int k = rows[s];
							if (palette == null || k * 3 + 2 >= palette.Length) return false;
							c = new Color32(palette[k * 3], palette[k * 3 + 1], palette[k * 3 + 2], trns != null && k < trns.Length ? trns[k] : (byte)255); break;
						case 4: c = new Color32(rows[s], rows[s], rows[s], rows[s + 1]); break;
						default: c = new Color32(rows[s], rows[s + 1], rows[s + 2], rows[s + 3]); break;
					}
					colors[(h - 1 - y) * w + x] = c;
				}
			tex.SetImage(w, h, colors);
			return true;
		}

		static int Paeth(int a, int b, int c)
		{
			int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
			return pa <= pb && pa <= pc ? a : pb <= pc ? b : c;
		}
		static byte[] Slice(byte[] d, int at, int len) { var r = new byte[len]; Array.Copy(d, at, r, 0, len); return r; }
		static uint Get(byte[] d, int at) { return (uint)(d[at] << 24 | d[at + 1] << 16 | d[at + 2] << 8 | d[at + 3]); }
		static void Put(byte[] d, int at, uint v) { d[at] = (byte)(v >> 24); d[at + 1] = (byte)(v >> 16); d[at + 2] = (byte)(v >> 8); d[at + 3] = (byte)v; }

		static void Chunk(Stream s, string type, byte[] data)
		{
			var head = new byte[8];
			Put(head, 0, (uint)data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			uint crc = Crc(Crc(0xFFFFFFFF, head, 4, 4), data, 0, data.Length) ^ 0xFFFFFFFF;
			var tail = new byte[4];
			Put(tail, 0, crc);
			s.Write(tail, 0, 4);
		}

		static uint Crc(uint crc, byte[] d, int at, int len)
		{
			if (crcTable == null)
			{
				var t = new uint[256];
				for (uint n = 0; n < 256; n++)
				{
					uint c = n;
					for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
					t[n] = c;
				}
				crcTable = t;
			}
			for (int i = at; i < at + len; i++) crc = crcTable[(crc ^ d[i]) & 0xFF] ^ (crc >> 8);
			return crc;
		}
	}

	public sealed class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Rect textureRect { get { return rect; } }
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit };
		}
	}

	public sealed class Font : Object
	{
		public Font() { }
		public Font(string name) { this.name = name; }
	}

	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
		public static Shader Find(string name)
		{
			if (!shaders.TryGetValue(name, out var s)) shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();

		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			name = source.name; shader = source.shader;
			foreach (var kv in source.props) props[kv.Key] = kv.Value;
		}

		public Shader shader { get; set; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

		T Get<T>(string key, T fallback) { return props.TryGetValue(key, out var v) && v is T t ? t : fallback; }
		public bool HasProperty(string name) { return props.ContainsKey(name) || props.ContainsKey("st:" + name); }
		public void SetColor(string name, Color value) { props[name] = value; }
		public Color GetColor(string name) { return Get(name, Color.white); }
		public void SetFloat(string name, float value) { props[name] = value; }
		public float GetFloat(string name) { return Get(name, 0f); }
		public void SetTexture(string name, Texture value) { props[name] = value; }
		public Texture GetTexture(string name) { return Get<Texture>(name, null); }
		public void SetTextureOffset(string name, Vector2 value) { var st = GetST(name); props["st:" + name] = new Vector4(st.x, st.y, value.x, value.y); }
		public Vector2 GetTextureOffset(string name) { var st = GetST(name); return new Vector2(st.z, st.w); }
		public void SetTextureScale(string name, Vector2 value) { var st = GetST(name); props["st:" + name] = new Vector4(value.x, value.y, st.z, st.w); }
		public Vector2 GetTextureScale(string name) { var st = GetST(name); return new Vector2(st.x, st.y); }
		Vector4 GetST(string name) { return Get("st:" + name, new Vector4(1, 1, 0, 0)); }
	}
}
