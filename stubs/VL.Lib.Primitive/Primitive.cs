// Stand-in for VL.Lib.Primitive: float/int/string helper nodes, object helpers, the dispose-cache
// helper and the If region's state manager (VL.Lib.Primitive.IfRegion.ImmutableManager<T>).
using System;
using System.Globalization;
using VL.Core;

namespace VL.Lib.Primitive
{
    public static class Float32Extensions
    {
        public const float Zero = 0f;
        public const float One = 1f;

        public static int Ceil(float input) => (int)Math.Ceiling(input);
        public static float CeilFloat(float input) => (float)Math.Ceiling(input);
        public static int Floor(float input) => (int)Math.Floor(input);
        public static float FloorFloat(float input) => (float)Math.Floor(input);
        public static int Round(float input) => (int)Math.Round(input);
        public static float Scale(float input, float factor) => input * factor;
        public static float DivideScale(float input, float divisor) => input / divisor;
        public static float Lerp(float input, float input2, float scalar) => input + (input2 - input) * scalar;
        public static float Pow(float x, float y) => (float)Math.Pow(x, y);
        public static float Log(float input, float newBase) => (float)Math.Log(input, newBase);

        /// <summary>Splits into the whole part (floored) and the fraction in [0, 1).</summary>
        public static void Frac(float input, out int wholePart, out float fractionalPart)
        {
            var floor = Math.Floor(input);
            wholePart = (int)floor;
            fractionalPart = (float)(input - floor);
        }
    }

    public static class Integer32Extensions
    {
        public const int Zero = 0;
        public const int One = 1;

        /// <summary>Modulo that is never negative for a positive divisor.</summary>
        public static int ZMOD(int input, int input2)
        {
            if (input2 == 0)
                return 0;
            var r = input % input2;
            return r != 0 && (r < 0) != (input2 < 0) ? r + input2 : r;
        }
    }

    public static class IntegerConversions
    {
        public static float ToFloat32(float input) => input;
        public static float ToFloat32(int input) => input;
        public static float ToFloat32(bool input) => input ? 1f : 0f;
        public static int ToInt32(float input) => (int)input;
        public static int ToInt32(int input) => input;
        public static int ToInt32(bool input) => input ? 1 : 0;
    }

    public static class StringExtensions
    {
        public static string Plus(string input, string input2) => (input ?? "") + (input2 ?? "");
        public static string Plus(object input, string input2) => (input?.ToString() ?? "") + (input2 ?? "");

        public static bool TryParse(string input, out int result) =>
            int.TryParse(input, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

        public static bool TryParse(string input, out float result) =>
            float.TryParse(input, NumberStyles.Float, CultureInfo.InvariantCulture, out result);

        public static bool TryParse(object input, out float result) =>
            TryParse(input?.ToString(), out result);
    }

    public static class IDisposableUtils
    {
        /// <summary>
        /// Passes the cached value through; when it is to be recomputed or disposed, the cached
        /// value is disposed first (the caller then builds a new one).
        /// </summary>
        public static T TryDisposeCacheRegion<T>(T cached, bool recompute, bool dispose)
        {
            if (recompute || dispose)
                CompilationHelper.SafeDispose(cached);
            return cached;
        }
    }
}

namespace VL.Lib.Primitive.IfRegion
{
    /// <summary>Keeps an If region's state between frames; immutable (Update returns a new manager).</summary>
    public sealed class ImmutableManager<T> : IDisposable
    {
        public static readonly ImmutableManager<T> Default = new ImmutableManager<T>(default(T), false);

        readonly T state;
        readonly bool hasState;

        ImmutableManager(T state, bool hasState)
        {
            this.state = state;
            this.hasState = hasState;
        }

        public bool GetState(out T state)
        {
            state = this.state;
            return hasState;
        }

        public ImmutableManager<T> Update(T state) => new ImmutableManager<T>(state, true);

        public void Dispose()
        {
            if (hasState)
                CompilationHelper.SafeDispose(state);
        }
    }
}

namespace VL.Lib.Primitive.Object
{
    public static class ObjectHelpers
    {
        public static void IsAssigned(object input, out bool assigned, out bool notAssigned)
        {
            assigned = input != null;
            notAssigned = !assigned;
        }

        public static void CastAs<T>(object input, T @default, out T result, out bool success)
        {
            if (input is T t)
            {
                result = t;
                success = true;
            }
            else
            {
                result = @default;
                success = false;
            }
        }

        public static bool Eq(object input, object input2) => Equals(input, input2);

        public static T HardCast<T>(object input) => (T)input;

        public static T NULL<T>() => default(T);

        public static string ToString(object input) =>
            input is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : input?.ToString() ?? "";
    }
}
