/*
 * Converts colours between RGB and HSV. ConvertRgbToHsv takes 0–255 channel values and returns hue
 * in degrees, with saturation and value in 0–1. ConvertHsvToRgb takes hue in degrees and builds a
 * Unity Color. HsvColor stores the three components and exposes them normalized to 0–1.
 */
using System;
using UnityEngine;

namespace UnityEngine.UI.Extensions.ColorPicker
{
    public static class HSVUtil
    {
        public static HsvColor ConvertRgbToHsv(Color color)
        {
            // Components are scaled to 0–255 and truncated, so 0.999 becomes 254.
            return ConvertRgbToHsv((int)(color.r * 255), (int)(color.g * 255), (int)(color.b * 255));
        }

        public static HsvColor ConvertRgbToHsv(double r, double b, double g)
        {
            double delta, min;
            double h = 0, s, v;

            min = Math.Min(Math.Min(r, g), b);
            v = Math.Max(Math.Max(r, g), b);
            delta = v - min;

            // Black gets no saturation, which avoids a division by zero.
            if (v == 0.0)
                s = 0;
            else
                s = delta / v;

            // With no saturation the hue carries no meaning and is set to 360.
            if (s == 0)
                h = 360;
            else
            {
                // The hue sector is picked by which channel holds the maximum; multiplying by 60
                // turns it into degrees, and non-positive values wrap up into (0, 360].
                if (r == v)
                    h = (g - b) / delta;
                else if (g == v)
                    h = 2 + (b - r) / delta;
                else if (b == v)
                    h = 4 + (r - g) / delta;

                h *= 60;
                if (h <= 0.0)
                    h += 360;
            }

            // Pure red 255,0,0 gives h 0, which wraps to 360, so H is 0, S is 1 and V is 1.
            return new HsvColor { H = 360 - h, S = s, V = v / 255 };
        }

        public static Color ConvertHsvToRgb(double h, double s, double v, float alpha)
        {
            double r = 0;
            double g = 0;
            double b = 0;

            if (s == 0)
            {
                r = v;
                g = v;
                b = v;
            }
            else
            {
                // 360 is treated as 0; other hues become a sector number from 0 up to below 6.
                if (h == 360)
                    h = 0;
                else
                    h = h / 60;

                // i is the sector and f the position inside it; p, q and t are the lowest, falling
                // and rising channel values. For h 90, s 1, v 1: i is 1, f 0.5, p 0, q 0.5 and t
                // 0.5, giving (0.5, 1, 0).
                var i = (int)h;
                var f = h - i;

                var p = v * (1.0 - s);
                var q = v * (1.0 - (s * f));
                var t = v * (1.0 - (s * (1.0 - f)));

                switch (i)
                {
                    case 0:
                        r = v;
                        g = t;
                        b = p;
                        break;

                    case 1:
                        r = q;
                        g = v;
                        b = p;
                        break;

                    case 2:
                        r = p;
                        g = v;
                        b = t;
                        break;

                    case 3:
                        r = p;
                        g = q;
                        b = v;
                        break;

                    case 4:
                        r = t;
                        g = p;
                        b = v;
                        break;

                    // Sector 5 and any other value use this case.
                    default:
                        r = v;
                        g = p;
                        b = q;
                        break;
                }
            }

            return new Color((float)r, (float)g, (float)b, alpha);
        }
    }

    public struct HsvColor
    {
        public double H;
        public double S;
        public double V;

        public HsvColor(double h, double s, double v)
        {
            H = h;
            S = s;
            V = v;
        }


        public float NormalizedH
        {
            // Dividing the hue by 360 maps degrees into 0–1.
            get { return (float)H / 360f; }
            set { H = value * 360; }
        }

        public float NormalizedS
        {
            get { return (float)S; }
            set { S = value; }
        }

        public float NormalizedV
        {
            get { return (float)V; }
            set { V = value; }
        }

        public override string ToString()
        {
            // Two decimals per component, e.g. {120.00,0.50,1.00}.
            return "{" + H.ToString("f2") + "," + S.ToString("f2") + "," + V.ToString("f2") + "}";
        }
    }
}
