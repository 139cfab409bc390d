// Stand-in for _CoreLibBasics_ (VL's generated CoreLib basics): the "adaptive" witness interfaces that
// generated __WITNESS__ structs implement, and the generic math operations that call through them.
using System;
using System.Collections.Generic;
using Xenko.Core.Mathematics;

namespace _CoreLibBasics_.Primitive.Advanced.Adaptive
{
    public interface IAdaptiveCreateDefault<T> { void CreateDefault(out T Output); }
}

namespace _CoreLibBasics_.Math.Adaptive
{
    public interface IAdaptiveFloor_Float<T> { T Floor_Float(T Input); }
    public interface IAdaptiveLerp<T> { T Lerp(T Input, T Input_2, float Scalar); }
    public interface IAdaptiveMax<T> { T Max(T Input, T Input_2); }
    public interface IAdaptiveMin<T> { T Min(T Input, T Input_2); }
    public interface IAdaptiveNE<T> { bool NE(T Input, T Input_2); }
    public interface IAdaptiveIsNaN<T> { bool IsNaN(T Input); }
    public interface IAdaptiveOne<T> { void One(out T Output); }
    public interface IAdaptiveZero<T> { void Zero(out T Output); }
    public interface IAdaptiveOperatorDivide<T> { T OperatorDivide(T Input, T Input_2); }
    public interface IAdaptiveOperatorEquals<T> { bool OperatorEquals(T Input, T Input_2); }
    public interface IAdaptiveOperatorGreater<T> { bool OperatorGreater(T Input, T Input_2); }
    public interface IAdaptiveOperatorGreaterThan<T> { bool OperatorGreaterThan(T Input, T Input_2); }
    public interface IAdaptiveOperatorLess<T> { bool OperatorLess(T Input, T Input_2); }
    public interface IAdaptiveOperatorLessThan<T> { bool OperatorLessThan(T Input, T Input_2); }
    public interface IAdaptiveOperatorMinus<T> { T OperatorMinus(T Input, T Input_2); }
    public interface IAdaptiveOperatorMulitply<T> { T OperatorMulitply(T Input, T Input_2); }
    public interface IAdaptiveOperatorPlus<T> { T OperatorPlus(T Input, T Input_2); }
    public interface IAdaptiveZMOD<T> { T ZMOD(T Input, T Input_2); }
}

namespace _CoreLibBasics_.Math.Ranges.Adaptive
{
    public interface IAdaptiveClamp_UnitRange<T> { T Clamp_UnitRange(T Input); }
}

namespace _CoreLibBasics_
{
    using _CoreLibBasics_.Math.Adaptive;
    using _CoreLibBasics_.Math.Ranges.Adaptive;
    using _CoreLibBasics_.Primitive.Advanced.Adaptive;

    /// <summary>
    /// The operations a witness W provides for T. Each goes through W's interface when W implements it,
    /// otherwise through plain arithmetic on the usual number and vector types.
    /// </summary>
    internal static class Witness<W, T> where W : struct
    {
        static object W_ => default(W);

        public static T CreateDefault()
        {
            if (W_ is IAdaptiveCreateDefault<T> w) { w.CreateDefault(out var r); return r; }
            return default(T);
        }

        public static T Zero()
        {
            if (W_ is IAdaptiveZero<T> w) { w.Zero(out var r); return r; }
            return default(T);
        }

        public static T One()
        {
            if (W_ is IAdaptiveOne<T> w) { w.One(out var r); return r; }
            return Num<T>.One;
        }

        public static T Plus(T a, T b) => W_ is IAdaptiveOperatorPlus<T> w ? w.OperatorPlus(a, b) : Num<T>.Plus(a, b);
        public static T Minus(T a, T b) => W_ is IAdaptiveOperatorMinus<T> w ? w.OperatorMinus(a, b) : Num<T>.Minus(a, b);
        public static T Multiply(T a, T b) => W_ is IAdaptiveOperatorMulitply<T> w ? w.OperatorMulitply(a, b) : Num<T>.Multiply(a, b);
        public static T Divide(T a, T b) => W_ is IAdaptiveOperatorDivide<T> w ? w.OperatorDivide(a, b) : Num<T>.Divide(a, b);
        public static T ZMOD(T a, T b) => W_ is IAdaptiveZMOD<T> w ? w.ZMOD(a, b) : Num<T>.ZMOD(a, b);
        public static bool Less(T a, T b) => W_ is IAdaptiveOperatorLess<T> w ? w.OperatorLess(a, b) : Num<T>.Compare(a, b) < 0;
        public static bool Greater(T a, T b) => W_ is IAdaptiveOperatorGreater<T> w ? w.OperatorGreater(a, b) : Num<T>.Compare(a, b) > 0;

        public static bool NE(T a, T b)
        {
            if (W_ is IAdaptiveNE<T> w) return w.NE(a, b);
            if (W_ is IAdaptiveOperatorEquals<T> e) return !e.OperatorEquals(a, b);
            return !EqualityComparer<T>.Default.Equals(a, b);
        }

        public static bool IsNaN(T a)
        {
            if (W_ is IAdaptiveIsNaN<T> w) return w.IsNaN(a);
            switch (a)
            {
                case float f: return float.IsNaN(f);
                case double d: return double.IsNaN(d);
                case Vector2 v: return float.IsNaN(v.X) || float.IsNaN(v.Y);
                default: return false;
            }
        }

        // Max, Min and the unit-range clamp are built from the comparison operators (and Zero/One):
        // witnesses implement IAdaptiveMax/Min/Clamp_UnitRange by calling the generic operations,
        // so those must not call back into the same witness members.
        // A NaN operand gives NaN, as System.Math.Max/Min do.
        public static T Max(T a, T b) => Greater(a, b) || IsNaN(a) ? a : b;
        public static T Min(T a, T b) => Less(a, b) || IsNaN(a) ? a : b;
        public static T Clamp_UnitRange(T a) => Min(Max(a, Zero()), One());

        /// <summary>The witness's own unit-range clamp when it has one (used by MapClamp).</summary>
        public static T ClampUnit(T a) => W_ is IAdaptiveClamp_UnitRange<T> w ? w.Clamp_UnitRange(a) : Clamp_UnitRange(a);
    }

    /// <summary>Plain arithmetic for the types generated code uses with the math nodes.</summary>
    internal static class Num<T>
    {
        public static readonly T One = (T)OneOf(typeof(T));

        static object OneOf(Type t)
        {
            if (t == typeof(float)) return 1f;
            if (t == typeof(double)) return 1d;
            if (t == typeof(int)) return 1;
            if (t == typeof(long)) return 1L;
            if (t == typeof(Vector2)) return Vector2.One;
            if (t == typeof(Vector3)) return Vector3.One;
            if (t == typeof(Vector4)) return Vector4.One;
            return default(T);
        }

        static T Op(T a, T b, Func<float, float, float> f, Func<double, double, double> d, Func<int, int, int> i, Func<long, long, long> l)
        {
            object x = a, y = b;
            switch (x)
            {
                case float fa: return (T)(object)f(fa, (float)y);
                case double da: return (T)(object)d(da, (double)y);
                case int ia: return (T)(object)i(ia, (int)y);
                case long la: return (T)(object)l(la, (long)y);
                case Vector2 va: { var vb = (Vector2)y; return (T)(object)new Vector2(f(va.X, vb.X), f(va.Y, vb.Y)); }
                case Vector3 va: { var vb = (Vector3)y; return (T)(object)new Vector3(f(va.X, vb.X), f(va.Y, vb.Y), f(va.Z, vb.Z)); }
                case Vector4 va: { var vb = (Vector4)y; return (T)(object)new Vector4(f(va.X, vb.X), f(va.Y, vb.Y), f(va.Z, vb.Z), f(va.W, vb.W)); }
                default: throw new NotSupportedException($"No arithmetic for {typeof(T)}");
            }
        }

        public static T Plus(T a, T b) => Op(a, b, (x, y) => x + y, (x, y) => x + y, (x, y) => x + y, (x, y) => x + y);
        public static T Minus(T a, T b) => Op(a, b, (x, y) => x - y, (x, y) => x - y, (x, y) => x - y, (x, y) => x - y);
        public static T Multiply(T a, T b) => Op(a, b, (x, y) => x * y, (x, y) => x * y, (x, y) => x * y, (x, y) => x * y);
        public static T Divide(T a, T b) => Op(a, b, (x, y) => x / y, (x, y) => x / y, (x, y) => y == 0 ? 0 : x / y, (x, y) => y == 0 ? 0 : x / y);

        /// <summary>Modulo that is never negative for a positive divisor.</summary>
        public static T ZMOD(T a, T b) => Op(a, b,
            (x, y) => y == 0 ? 0 : x - y * (float)global::System.Math.Floor(x / y),
            (x, y) => y == 0 ? 0 : x - y * global::System.Math.Floor(x / y),
            (x, y) => y == 0 ? 0 : ((x % y) + y) % y,
            (x, y) => y == 0 ? 0 : ((x % y) + y) % y);

        public static int Compare(T a, T b) => Comparer<T>.Default.Compare(a, b);
    }
}

namespace _CoreLibBasics_.Math.Generic.Advanced
{
    public static class _Operations_
    {
        public static T Abs<W, T>(T Input) where W : struct
        {
            var zero = Witness<W, T>.CreateDefault();
            return Witness<W, T>.Less(Input, zero) ? Witness<W, T>.Minus(zero, Input) : Input;
        }

        /// <summary>Returns the fallback when the input is not a number.</summary>
        public static T AvoidNaN<W, T>(T Input, T Default) where W : struct =>
            Witness<W, T>.IsNaN(Input) ? Default : Input;

        public static bool NE<W, T>(T Input, T Input_2) where W : struct => Witness<W, T>.NE(Input, Input_2);

        /// <summary>Snaps the input down to a whole multiple of Step.</summary>
        public static T Quantize<W, T>(T Input, T Step) where W : struct
        {
            object x = Input, s = Step;
            switch (x)
            {
                case float f: { var st = (float)s; return st == 0 ? Input : (T)(object)((float)global::System.Math.Floor(f / st) * st); }
                case double d: { var st = (double)s; return st == 0 ? Input : (T)(object)(global::System.Math.Floor(d / st) * st); }
                case int i: { var st = (int)s; return st == 0 ? Input : (T)(object)((int)global::System.Math.Floor((double)i / st) * st); }
                case Vector2 v:
                    {
                        var st = (Vector2)s;
                        float q(float a, float b) => b == 0 ? a : (float)global::System.Math.Floor(a / b) * b;
                        return (T)(object)new Vector2(q(v.X, st.X), q(v.Y, st.Y));
                    }
                default: throw new NotSupportedException($"Quantize of {typeof(T)}");
            }
        }
    }
}

namespace _CoreLibBasics_.Math.Ranges.Generic.Advanced
{
    public static class _Operations_
    {
        public static T Max<W, T>(T Input, T Input_2) where W : struct => Witness<W, T>.Max(Input, Input_2);
        public static T Min<W, T>(T Input, T Input_2) where W : struct => Witness<W, T>.Min(Input, Input_2);

        public static T Clamp<W, T>(T Input, T Minimum, T Maximum) where W : struct =>
            Witness<W, T>.Min(Witness<W, T>.Max(Input, Minimum), Maximum);

        public static T Clamp_UnitRange<W, T>(T Input) where W : struct => Witness<W, T>.Clamp_UnitRange(Input);

        /// <summary>Maps Input from [InputMinimum, InputMaximum] linearly onto [OutputMinimum, OutputMaximum].</summary>
        public static T Map<W, T>(T Input, T InputMinimum, T InputMaximum, T OutputMinimum, T OutputMaximum) where W : struct
        {
            var ratio = Witness<W, T>.Divide(Witness<W, T>.Minus(Input, InputMinimum), Witness<W, T>.Minus(InputMaximum, InputMinimum));
            return Witness<W, T>.Plus(OutputMinimum, Witness<W, T>.Multiply(ratio, Witness<W, T>.Minus(OutputMaximum, OutputMinimum)));
        }

        /// <summary>Like Map, but the result stays within the output range.</summary>
        public static T MapClamp<W, T>(T Input, T InputMinimum, T InputMaximum, T OutputMinimum, T OutputMaximum) where W : struct
        {
            var ratio = Witness<W, T>.Divide(Witness<W, T>.Minus(Input, InputMinimum), Witness<W, T>.Minus(InputMaximum, InputMinimum));
            // An input range of zero width (0 / 0) gives the output minimum.
            ratio = Witness<W, T>.IsNaN(ratio) ? Witness<W, T>.Zero() : Witness<W, T>.ClampUnit(ratio);
            return Witness<W, T>.Plus(OutputMinimum, Witness<W, T>.Multiply(ratio, Witness<W, T>.Minus(OutputMaximum, OutputMinimum)));
        }

        /// <summary>Wraps Input into [Minimum, Maximum).</summary>
        public static T Wrap<W, T>(T Input, T Minimum, T Maximum) where W : struct
        {
            var range = Witness<W, T>.Minus(Maximum, Minimum);
            return Witness<W, T>.Plus(Minimum, Witness<W, T>.ZMOD(Witness<W, T>.Minus(Input, Minimum), range));
        }
    }
}

namespace _CoreLibBasics_.Math.Ranges.Range
{
    public static class _Operations_
    {
        public static global::VL.Lib.Mathematics.Range<T> CreateDefault<W, T>() where W : struct
        {
            var value = Witness<W, T>.CreateDefault();
            return new global::VL.Lib.Mathematics.Range<T>(value, value);
        }
    }
}
