// Stand-in for UnityEngine.Color32 (engine not available): RGBA colour with byte components and the conversion from Color.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Color32 : IFormattable
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		private static byte ToByte(float value) => (byte)Mathf.Round(Mathf.Clamp01(value) * 255f);

		public static implicit operator Color32(Color c) => new Color32(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a));

		public override string ToString() => ToString(null, null);

		public string ToString(string format, IFormatProvider formatProvider)
		{
			if (formatProvider == null)
				formatProvider = CultureInfo.InvariantCulture.NumberFormat;
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})",
				r.ToString(format, formatProvider), g.ToString(format, formatProvider),
				b.ToString(format, formatProvider), a.ToString(format, formatProvider));
		}
	}
}
