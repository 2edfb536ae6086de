// Stand-in for Unity's Color, Color32: only the members the project calls.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white => new Color(1f, 1f, 1f, 1f);
        public static Color black => new Color(0f, 0f, 0f, 1f);

        public static bool operator ==(Color lhs, Color rhs)
        {
            float dr = lhs.r - rhs.r, dg = lhs.g - rhs.g, db = lhs.b - rhs.b, da = lhs.a - rhs.a;
            return dr * dr + dg * dg + db * db + da * da < 1e-5f * 1e-5f;
        }
        public static bool operator !=(Color lhs, Color rhs) => !(lhs == rhs);
        public static implicit operator Color32(Color c) => new Color32 { r = (byte)Math.Round(Math.Clamp(c.r, 0f, 1f) * 255), g = (byte)Math.Round(Math.Clamp(c.g, 0f, 1f) * 255), b = (byte)Math.Round(Math.Clamp(c.b, 0f, 1f) * 255), a = (byte)Math.Round(Math.Clamp(c.a, 0f, 1f) * 255) };
    }

    [Serializable]
    public struct Color32
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;
    }
}
