// Stand-in for VL.Lib.Mathematics (VL's math node classes): rectangle and vector nodes, anchors,
// 2D collision tests, random noise and Range<T>.
using System;
using Xenko.Core.Mathematics;

namespace VL.Lib.Mathematics
{
    /// <summary>Which point of a rectangle its position names (Top is the smaller Y).</summary>
    public enum RectangleAnchor
    {
        TopLeft,
        Center,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight,
    }

    [Serializable]
    public struct Range<T> : IEquatable<Range<T>>
    {
        public readonly T From;
        public readonly T To;

        public Range(T from, T to) { From = from; To = to; }

        public void Split(out T From, out T To) { From = this.From; To = this.To; }

        public bool Equals(Range<T> other) =>
            System.Collections.Generic.EqualityComparer<T>.Default.Equals(From, other.From) &&
            System.Collections.Generic.EqualityComparer<T>.Default.Equals(To, other.To);
        public override bool Equals(object obj) => obj is Range<T> r && Equals(r);
        public override int GetHashCode() => (From?.GetHashCode() ?? 0) * 397 ^ (To?.GetHashCode() ?? 0);
        public override string ToString() => $"{From} .. {To}";
    }

    public static class RectangleNodes
    {
        /// <summary>The offset from the anchor point to the rectangle's top-left corner, as a fraction of the size.</summary>
        static Vector2 AnchorFactor(RectangleAnchor anchor)
        {
            switch (anchor)
            {
                case RectangleAnchor.TopLeft: return new Vector2(0, 0);
                case RectangleAnchor.TopCenter: return new Vector2(0.5f, 0);
                case RectangleAnchor.TopRight: return new Vector2(1, 0);
                case RectangleAnchor.MiddleLeft: return new Vector2(0, 0.5f);
                case RectangleAnchor.MiddleRight: return new Vector2(1, 0.5f);
                case RectangleAnchor.BottomLeft: return new Vector2(0, 1);
                case RectangleAnchor.BottomCenter: return new Vector2(0.5f, 1);
                case RectangleAnchor.BottomRight: return new Vector2(1, 1);
                default: return new Vector2(0.5f, 0.5f);
            }
        }

        public static void Join(ref Vector2 position, ref Vector2 size, RectangleAnchor anchor, ref RectangleF result)
        {
            var f = AnchorFactor(anchor);
            result = new RectangleF(position.X - f.X * size.X, position.Y - f.Y * size.Y, size.X, size.Y);
        }

        public static void JoinComponentwise(float x, float y, float width, float height, RectangleAnchor anchor, ref RectangleF result)
        {
            var position = new Vector2(x, y);
            var size = new Vector2(width, height);
            Join(ref position, ref size, anchor, ref result);
        }

        public static void Split(ref RectangleF input, RectangleAnchor anchor, ref Vector2 position, ref Vector2 size)
        {
            var f = AnchorFactor(anchor);
            size = new Vector2(input.Width, input.Height);
            position = new Vector2(input.X + f.X * input.Width, input.Y + f.Y * input.Height);
        }

        public static void SplitComponentwise(ref RectangleF input, RectangleAnchor anchor, ref float x, ref float y, ref float width, ref float height)
        {
            Vector2 position = default, size = default;
            Split(ref input, anchor, ref position, ref size);
            x = position.X;
            y = position.Y;
            width = size.X;
            height = size.Y;
        }

        public static void Size(ref RectangleF input, ref Vector2 size) => size = new Vector2(input.Width, input.Height);

        public static RectangleF Translate(ref RectangleF input, ref Vector2 offset) =>
            new RectangleF(input.X + offset.X, input.Y + offset.Y, input.Width, input.Height);
    }

    public static class Collision2D
    {
        public static void RectContainsPoint(ref RectangleF rectangle, ref Vector2 point, ref bool result) =>
            result = point.X >= rectangle.Left && point.X <= rectangle.Right && point.Y >= rectangle.Top && point.Y <= rectangle.Bottom;

        /// <summary>True when the second rectangle lies completely inside the first.</summary>
        public static void RectContainsRect(ref RectangleF rectangle, ref RectangleF other, ref bool result) =>
            result = other.Left >= rectangle.Left && other.Right <= rectangle.Right && other.Top >= rectangle.Top && other.Bottom <= rectangle.Bottom;
    }

    public static class Noise
    {
        static readonly Random random = new Random();

        /// <summary>A random value between From and To.</summary>
        public static float Random(float From, float To)
        {
            lock (random)
                return From + (float)random.NextDouble() * (To - From);
        }
    }

    public static class Vector2Nodes
    {
        public static void Vector(ref Vector2 input, ref float x, ref float y)
        {
            x = input.X;
            y = input.Y;
        }

        public static void Multiply(ref Vector2 left, ref Vector2 right, out Vector2 result) => result = new Vector2(left.X * right.X, left.Y * right.Y);

        public static Vector2 Lerp(ref Vector2 start, ref Vector2 end, float amount) => Vector2.Lerp(start, end, amount);
        public static void Lerp(ref Vector2 start, ref Vector2 end, float amount, out Vector2 result) => result = Vector2.Lerp(start, end, amount);

        public static Vector2 Scale(ref Vector2 input, float scale) => input * scale;
        public static void Scale(ref Vector2 input, ref Vector2 result, float scale) => result = input * scale;

        /// <summary>Sets component Index (0 = X, 1 = Y) to Value.</summary>
        public static void SetSlice(ref Vector2 input, float value, int index, ref Vector2 result)
        {
            result = input;
            if (index == 0) result.X = value;
            else if (index == 1) result.Y = value;
        }
    }

    public static class Vector3Nodes
    {
        public static void Vector(ref Vector3 input, ref float x, ref float y, ref float z)
        {
            x = input.X;
            y = input.Y;
            z = input.Z;
        }

        public static void Multiply(ref Vector3 left, ref Vector3 right, ref Vector3 result) => result = new Vector3(left.X * right.X, left.Y * right.Y, left.Z * right.Z);

        public static Vector3 Scale(ref Vector3 input, float scale) => input * scale;
    }

    public static class Vector4Nodes
    {
        public static Vector4 Scale(ref Vector4 input, float scale) => input * scale;
    }
}

namespace Xenko.Core.Mathematics
{
    /// <summary>The extension form of scaling a float (`x.Scale(f)`), called on floats by the project's code.</summary>
    public static class FloatScaleExtensions
    {
        public static float Scale(this float input, float scale) => input * scale;
    }
}
