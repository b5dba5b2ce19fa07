// Stand-in for Unity's texture pixel store (engine not available): TextureFormat, the CPU-side
// pixels of Texture2D (8-bit channels, no alpha in RGB formats), Cubemap and Camera.RenderToCubemap.
namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, RGBA4444 = 13, BGRA32 = 14, RGBAHalf = 17, RGBAFloat = 20 }

	public partial class Texture2D
	{
		TextureFormat m_Format = TextureFormat.RGBA32;
		Color[] m_Pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { m_Format = format; }
		public TextureFormat format { get { return m_Format; } }

		Color[] Pixels { get { return m_Pixels == null || m_Pixels.Length != width * height ? m_Pixels = new Color[width * height] : m_Pixels; } }

		/// <summary>Rows bottom to top, each left to right.</summary>
		public Color[] GetPixels() { return (Color[])Pixels.Clone(); }
		public void SetPixels(Color[] colors)
		{
			if (colors.Length != width * height) throw new System.ArgumentException("Array size must be at least width*height");
			for (int i = 0; i < colors.Length; i++) Pixels[i] = Store(colors[i]);
		}
		/// <summary>Coordinates outside the texture repeat (the default wrap mode).</summary>
		public Color GetPixel(int x, int y) { return Pixels[Wrap(y, height) * width + Wrap(x, width)]; }
		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < width && y < height) Pixels[y * width + x] = Store(color);
		}
		/// <summary>Filters the four nearest pixels; pixel centres lie at (i + 0.5) / size.</summary>
		public Color GetPixelBilinear(float u, float v)
		{
			float fx = u * width - 0.5f, fy = v * height - 0.5f;
			int x = Mathf.FloorToInt(fx), y = Mathf.FloorToInt(fy);
			float tx = fx - x, ty = fy - y;
			Color bottom = Color.Lerp(GetPixel(x, y), GetPixel(x + 1, y), tx), top = Color.Lerp(GetPixel(x, y + 1), GetPixel(x + 1, y + 1), tx);
			return Color.Lerp(bottom, top, ty);
		}
		/// <summary>Uploads the pixels to the GPU in Unity; the CPU copy is already current here.</summary>
		public void Apply() { }

		static int Wrap(int i, int size) { return size == 0 ? 0 : ((i % size) + size) % size; }

		Color Store(Color c)
		{
			if (m_Format == TextureFormat.RGBAHalf || m_Format == TextureFormat.RGBAFloat) return c;
			if (m_Format == TextureFormat.Alpha8) return new Color(1, 1, 1, Byte(c.a));
			bool alpha = m_Format != TextureFormat.RGB24 && m_Format != TextureFormat.RGB565;
			return new Color(Byte(c.r), Byte(c.g), Byte(c.b), alpha ? Byte(c.a) : 1f);
		}
		static float Byte(float v) { return Mathf.Round(Mathf.Clamp01(v) * 255f) / 255f; }
	}

	public sealed partial class Cubemap : Texture
	{
		public Cubemap(int width, TextureFormat format, bool mipmap) { this.width = width; height = width; this.format = format; }
		public TextureFormat format { get; private set; }
	}

	public partial class Camera
	{
		/// <summary>Renders the faces of faceMask (a bit per face, 63 all six) in Unity; nothing is
		/// drawn here. False without a cubemap.</summary>
		public bool RenderToCubemap(Cubemap cubemap, int faceMask) { return cubemap != null; }
	}
}
