// Stand-in for Xenko.Core.Mathematics (Xenko's math value types used by VL): Vector2/3/4, RectangleF,
// Color4 and the 4x4 Matrix (row-vector convention: v' = v * M, translation in M41..M43).
using System;
using System.Collections.Generic;

namespace Xenko.Core.Mathematics
{
    [Serializable]
    public struct Vector2 : IEquatable<Vector2>
    {
        public float X;
        public float Y;

        public static readonly Vector2 Zero = new Vector2();
        public static readonly Vector2 One = new Vector2(1, 1);

        public Vector2(float value) { X = value; Y = value; }
        public Vector2(float x, float y) { X = x; Y = y; }

        public float Length() => (float)Math.Sqrt(X * X + Y * Y);

        public static void Add(ref Vector2 left, ref Vector2 right, out Vector2 result) => result = new Vector2(left.X + right.X, left.Y + right.Y);
        public static void Subtract(ref Vector2 left, ref Vector2 right, out Vector2 result) => result = new Vector2(left.X - right.X, left.Y - right.Y);
        public static Vector2 Lerp(Vector2 a, Vector2 b, float amount) => new Vector2(a.X + (b.X - a.X) * amount, a.Y + (b.Y - a.Y) * amount);
        public static float Distance(Vector2 a, Vector2 b) => (a - b).Length();
        public static Vector2 Min(Vector2 a, Vector2 b) => new Vector2(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y));
        public static Vector2 Max(Vector2 a, Vector2 b) => new Vector2(Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));

        /// <summary>Transforms the point (x, y, 0, 1) by the matrix and divides by w.</summary>
        public static void TransformCoordinate(ref Vector2 coordinate, ref Matrix transform, out Vector2 result)
        {
            float x = coordinate.X * transform.M11 + coordinate.Y * transform.M21 + transform.M41;
            float y = coordinate.X * transform.M12 + coordinate.Y * transform.M22 + transform.M42;
            float w = coordinate.X * transform.M14 + coordinate.Y * transform.M24 + transform.M44;
            // A w of 0 is taken as 1 in this stub, so the point is returned without perspective
            // division; Xenko divides by w regardless, so there a zero w gives infinite or NaN
            // coordinates.
            if (w == 0) w = 1;
            result = new Vector2(x / w, y / w);
        }

        public static Vector2 TransformCoordinate(Vector2 coordinate, Matrix transform)
        {
            TransformCoordinate(ref coordinate, ref transform, out var result);
            return result;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.X + b.X, a.Y + b.Y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.X - b.X, a.Y - b.Y);
        public static Vector2 operator -(Vector2 a) => new Vector2(-a.X, -a.Y);
        public static Vector2 operator *(Vector2 a, Vector2 b) => new Vector2(a.X * b.X, a.Y * b.Y);
        public static Vector2 operator *(Vector2 a, float s) => new Vector2(a.X * s, a.Y * s);
        public static Vector2 operator *(float s, Vector2 a) => new Vector2(a.X * s, a.Y * s);
        public static Vector2 operator /(Vector2 a, Vector2 b) => new Vector2(a.X / b.X, a.Y / b.Y);
        public static Vector2 operator /(Vector2 a, float s) => new Vector2(a.X / s, a.Y / s);
        public static bool operator ==(Vector2 a, Vector2 b) => a.Equals(b);
        public static bool operator !=(Vector2 a, Vector2 b) => !a.Equals(b);

        public bool Equals(Vector2 other) => X == other.X && Y == other.Y;
        public override bool Equals(object obj) => obj is Vector2 v && Equals(v);
        public override int GetHashCode() => X.GetHashCode() * 397 ^ Y.GetHashCode();
        public override string ToString() => $"X:{X} Y:{Y}";
    }

    [Serializable]
    public struct Vector3 : IEquatable<Vector3>
    {
        public float X;
        public float Y;
        public float Z;

        public static readonly Vector3 Zero = new Vector3();
        public static readonly Vector3 One = new Vector3(1, 1, 1);

        public Vector3(float value) { X = value; Y = value; Z = value; }
        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }
        public Vector3(Vector2 xy, float z) { X = xy.X; Y = xy.Y; Z = z; }

        public float Length() => (float)Math.Sqrt(X * X + Y * Y + Z * Z);

        public static void Add(ref Vector3 left, ref Vector3 right, out Vector3 result) => result = new Vector3(left.X + right.X, left.Y + right.Y, left.Z + right.Z);
        public static void Subtract(ref Vector3 left, ref Vector3 right, out Vector3 result) => result = new Vector3(left.X - right.X, left.Y - right.Y, left.Z - right.Z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3 operator *(Vector3 a, Vector3 b) => new Vector3(a.X * b.X, a.Y * b.Y, a.Z * b.Z);
        public static Vector3 operator *(Vector3 a, float s) => new Vector3(a.X * s, a.Y * s, a.Z * s);
        public static bool operator ==(Vector3 a, Vector3 b) => a.Equals(b);
        public static bool operator !=(Vector3 a, Vector3 b) => !a.Equals(b);

        public bool Equals(Vector3 other) => X == other.X && Y == other.Y && Z == other.Z;
        public override bool Equals(object obj) => obj is Vector3 v && Equals(v);
        public override int GetHashCode() => (X.GetHashCode() * 397 ^ Y.GetHashCode()) * 397 ^ Z.GetHashCode();
        public override string ToString() => $"X:{X} Y:{Y} Z:{Z}";
    }

    [Serializable]
    public struct Vector4 : IEquatable<Vector4>
    {
        public float X;
        public float Y;
        public float Z;
        public float W;

        public static readonly Vector4 Zero = new Vector4();
        public static readonly Vector4 One = new Vector4(1, 1, 1, 1);

        public Vector4(float value) { X = value; Y = value; Z = value; W = value; }
        public Vector4(float x, float y, float z, float w) { X = x; Y = y; Z = z; W = w; }

        public static Vector4 operator +(Vector4 a, Vector4 b) => new Vector4(a.X + b.X, a.Y + b.Y, a.Z + b.Z, a.W + b.W);
        public static Vector4 operator -(Vector4 a, Vector4 b) => new Vector4(a.X - b.X, a.Y - b.Y, a.Z - b.Z, a.W - b.W);
        public static Vector4 operator *(Vector4 a, float s) => new Vector4(a.X * s, a.Y * s, a.Z * s, a.W * s);
        public static bool operator ==(Vector4 a, Vector4 b) => a.Equals(b);
        public static bool operator !=(Vector4 a, Vector4 b) => !a.Equals(b);

        public bool Equals(Vector4 other) => X == other.X && Y == other.Y && Z == other.Z && W == other.W;
        public override bool Equals(object obj) => obj is Vector4 v && Equals(v);
        public override int GetHashCode() => ((X.GetHashCode() * 397 ^ Y.GetHashCode()) * 397 ^ Z.GetHashCode()) * 397 ^ W.GetHashCode();
        public override string ToString() => $"X:{X} Y:{Y} Z:{Z} W:{W}";
    }

    /// <summary>An axis-aligned rectangle: X/Y is the top-left corner (y grows downwards).</summary>
    [Serializable]
    public struct RectangleF : IEquatable<RectangleF>
    {
        public float X;
        public float Y;
        public float Width;
        public float Height;

        public static readonly RectangleF Empty = new RectangleF();

        public RectangleF(float x, float y, float width, float height) { X = x; Y = y; Width = width; Height = height; }

        public float Left => X;
        public float Top => Y;
        public float Right => X + Width;
        public float Bottom => Y + Height;
        public Vector2 Location { get => new Vector2(X, Y); set { X = value.X; Y = value.Y; } }
        public Vector2 TopLeft => new Vector2(X, Y);
        public Vector2 TopRight => new Vector2(Right, Y);
        public Vector2 BottomLeft => new Vector2(X, Bottom);
        public Vector2 BottomRight => new Vector2(Right, Bottom);
        public Vector2 Center => new Vector2(X + Width / 2, Y + Height / 2);
        public bool IsEmpty => Width == 0 && Height == 0 && X == 0 && Y == 0;

        public bool Contains(float x, float y) => x >= X && x <= Right && y >= Y && y <= Bottom;
        public bool Contains(Vector2 point) => Contains(point.X, point.Y);
        public void Contains(ref Vector2 point, out bool result) => result = Contains(point.X, point.Y);
        public bool Contains(RectangleF r) => r.X >= X && r.Right <= Right && r.Y >= Y && r.Bottom <= Bottom;

        public static bool operator ==(RectangleF a, RectangleF b) => a.Equals(b);
        public static bool operator !=(RectangleF a, RectangleF b) => !a.Equals(b);

        public bool Equals(RectangleF other) => X == other.X && Y == other.Y && Width == other.Width && Height == other.Height;
        public override bool Equals(object obj) => obj is RectangleF r && Equals(r);
        public override int GetHashCode() => ((X.GetHashCode() * 397 ^ Y.GetHashCode()) * 397 ^ Width.GetHashCode()) * 397 ^ Height.GetHashCode();
        public override string ToString() => $"X:{X} Y:{Y} Width:{Width} Height:{Height}";
    }

    /// <summary>A color with float channels 0..1.</summary>
    [Serializable]
    public struct Color4 : IEquatable<Color4>
    {
        public float R;
        public float G;
        public float B;
        public float A;

        public static readonly Color4 White = new Color4(1, 1, 1, 1);

        public Color4(float value) { R = value; G = value; B = value; A = value; }
        public Color4(float r, float g, float b, float a) { R = r; G = g; B = b; A = a; }
        public Color4(float r, float g, float b) { R = r; G = g; B = b; A = 1; }

        public static Color4 Lerp(Color4 a, Color4 b, float amount) => new Color4(
            a.R + (b.R - a.R) * amount, a.G + (b.G - a.G) * amount, a.B + (b.B - a.B) * amount, a.A + (b.A - a.A) * amount);

        public static Color4 operator *(Color4 a, float s) => new Color4(a.R * s, a.G * s, a.B * s, a.A * s);
        public static Color4 operator *(Color4 a, Color4 b) => new Color4(a.R * b.R, a.G * b.G, a.B * b.B, a.A * b.A);
        public static Color4 operator +(Color4 a, Color4 b) => new Color4(a.R + b.R, a.G + b.G, a.B + b.B, a.A + b.A);
        public static bool operator ==(Color4 a, Color4 b) => a.Equals(b);
        public static bool operator !=(Color4 a, Color4 b) => !a.Equals(b);

        public float[] ToArray() => new[] { R, G, B, A };

        public bool Equals(Color4 other) => R == other.R && G == other.G && B == other.B && A == other.A;
        public override bool Equals(object obj) => obj is Color4 c && Equals(c);
        public override int GetHashCode() => ((R.GetHashCode() * 397 ^ G.GetHashCode()) * 397 ^ B.GetHashCode()) * 397 ^ A.GetHashCode();
        public override string ToString() => $"R:{R} G:{G} B:{B} A:{A}";
    }

    /// <summary>A 4x4 matrix, row-major, row vectors (translation in M41, M42, M43).</summary>
    [Serializable]
    public struct Matrix : IEquatable<Matrix>
    {
        public float M11, M12, M13, M14;
        public float M21, M22, M23, M24;
        public float M31, M32, M33, M34;
        public float M41, M42, M43, M44;

        public static readonly Matrix Zero = new Matrix();
        public static readonly Matrix Identity = new Matrix { M11 = 1, M22 = 1, M33 = 1, M44 = 1 };

        public float[] ToArray() => new[] { M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44 };

        static Matrix FromArray(float[] a) => new Matrix
        {
            M11 = a[0], M12 = a[1], M13 = a[2], M14 = a[3],
            M21 = a[4], M22 = a[5], M23 = a[6], M24 = a[7],
            M31 = a[8], M32 = a[9], M33 = a[10], M34 = a[11],
            M41 = a[12], M42 = a[13], M43 = a[14], M44 = a[15],
        };

        public static Matrix Translation(float x, float y, float z) { var m = Identity; m.M41 = x; m.M42 = y; m.M43 = z; return m; }
        public static Matrix Scaling(float x, float y, float z) { var m = Identity; m.M11 = x; m.M22 = y; m.M33 = z; return m; }

        public static void Multiply(ref Matrix left, ref Matrix right, out Matrix result)
        {
            var a = left.ToArray();
            var b = right.ToArray();
            var r = new float[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    float s = 0;
                    for (int k = 0; k < 4; k++)
                        s += a[i * 4 + k] * b[k * 4 + j];
                    r[i * 4 + j] = s;
                }
            result = FromArray(r);
        }

        public static Matrix operator *(Matrix left, Matrix right)
        {
            Multiply(ref left, ref right, out var result);
            return result;
        }

        /// <summary>Inverts by Gauss-Jordan elimination; a singular matrix gives the zero matrix.</summary>
        public static void Invert(ref Matrix value, out Matrix result)
        {
            var a = value.ToArray();
            var inv = Identity.ToArray();
            for (int col = 0; col < 4; col++)
            {
                int pivot = col;
                for (int row = col + 1; row < 4; row++)
                    if (Math.Abs(a[row * 4 + col]) > Math.Abs(a[pivot * 4 + col]))
                        pivot = row;
                if (Math.Abs(a[pivot * 4 + col]) < 1e-12f)
                {
                    result = Zero;
                    return;
                }
                if (pivot != col)
                    for (int k = 0; k < 4; k++)
                    {
                        (a[col * 4 + k], a[pivot * 4 + k]) = (a[pivot * 4 + k], a[col * 4 + k]);
                        (inv[col * 4 + k], inv[pivot * 4 + k]) = (inv[pivot * 4 + k], inv[col * 4 + k]);
                    }
                float d = a[col * 4 + col];
                for (int k = 0; k < 4; k++)
                {
                    a[col * 4 + k] /= d;
                    inv[col * 4 + k] /= d;
                }
                for (int row = 0; row < 4; row++)
                {
                    if (row == col) continue;
                    float f = a[row * 4 + col];
                    if (f == 0) continue;
                    for (int k = 0; k < 4; k++)
                    {
                        a[row * 4 + k] -= f * a[col * 4 + k];
                        inv[row * 4 + k] -= f * inv[col * 4 + k];
                    }
                }
            }
            result = FromArray(inv);
        }

        public static Matrix Invert(Matrix value)
        {
            Invert(ref value, out var result);
            return result;
        }

        public static bool operator ==(Matrix a, Matrix b) => a.Equals(b);
        public static bool operator !=(Matrix a, Matrix b) => !a.Equals(b);

        public bool Equals(Matrix other)
        {
            var a = ToArray();
            var b = other.ToArray();
            for (int i = 0; i < 16; i++)
                if (a[i] != b[i]) return false;
            return true;
        }

        public override bool Equals(object obj) => obj is Matrix m && Equals(m);

        public override int GetHashCode()
        {
            int h = 0;
            foreach (var f in ToArray())
                h = h * 397 ^ f.GetHashCode();
            return h;
        }
    }
}
