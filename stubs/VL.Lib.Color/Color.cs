// Stand-in for VL.Lib.Color (ColorNodes) and VL.Lib.ColorMath (ColorConversions): joining, splitting and
// blending Color4 values and converting from/to HSL and HSV (all channels 0..1, hue 0..1).
using System;
using Xenko.Core.Mathematics;

namespace VL.Lib.Color
{
    public static class ColorNodes
    {
        public static Color4 Join(float red, float green, float blue, float alpha) => new Color4(red, green, blue, alpha);

        public static void Split(ref Color4 input, ref float red, ref float green, ref float blue, ref float alpha)
        {
            red = input.R;
            green = input.G;
            blue = input.B;
            alpha = input.A;
        }

        public static Color4 Lerp(ref Color4 input, ref Color4 input2, float scalar) => Color4.Lerp(input, input2, scalar);

        public static Color4 SetAlpha(ref Color4 input, float alpha) => new Color4(input.R, input.G, input.B, alpha);
    }
}

namespace VL.Lib.ColorMath
{
    public static class ColorConversions
    {
        public static Color4 FromHSL(float hue, float saturation, float lightness, float alpha)
        {
            float h = Wrap(hue), s = Clamp(saturation), l = Clamp(lightness);
            float c = (1 - Math.Abs(2 * l - 1)) * s;
            return FromChroma(h, c, l - c / 2, alpha);
        }

        public static Color4 FromHSV(float hue, float saturation, float value, float alpha)
        {
            float h = Wrap(hue), s = Clamp(saturation), v = Clamp(value);
            float c = v * s;
            return FromChroma(h, c, v - c, alpha);
        }

        public static void ToHSV(Color4 input, out float hue, out float saturation, out float value, out float alpha)
        {
            float r = input.R, g = input.G, b = input.B;
            float max = Math.Max(r, Math.Max(g, b));
            float min = Math.Min(r, Math.Min(g, b));
            float d = max - min;
            float h = 0;
            if (d > 0)
            {
                if (max == r) h = ((g - b) / d) % 6;
                else if (max == g) h = (b - r) / d + 2;
                else h = (r - g) / d + 4;
                h /= 6;
                if (h < 0) h += 1;
            }
            hue = h;
            saturation = max > 0 ? d / max : 0;
            value = max;
            alpha = input.A;
        }

        static Color4 FromChroma(float h, float c, float m, float alpha)
        {
            float hp = h * 6;
            float x = c * (1 - Math.Abs(hp % 2 - 1));
            float r = 0, g = 0, b = 0;
            switch ((int)Math.Floor(hp) % 6)
            {
                case 0: r = c; g = x; break;
                case 1: r = x; g = c; break;
                case 2: g = c; b = x; break;
                case 3: g = x; b = c; break;
                case 4: r = x; b = c; break;
                default: r = c; b = x; break;
            }
            return new Color4(r + m, g + m, b + m, alpha);
        }

        static float Wrap(float h) => h - (float)Math.Floor(h);
        static float Clamp(float v) => v < 0 ? 0 : v > 1 ? 1 : v;
    }
}
