// Stand-in for _VL_Bezier_Cubic_ (VL's generated cubic Bezier library): knots (a position with an
// incoming and an outgoing control point), splines made of knots, segments, and sampling a spline
// into points. Evaluation is de Casteljau through the witness's Lerp (or plain arithmetic).
using System.Collections.Generic;
using VL.Core;
using VL.Lib.Collections;
using _CoreLibBasics_.Math.Adaptive;

namespace _VL_Bezier_Cubic_.Math.Advanced
{
    /// <summary>A knot: Position, ControlPoint1 (incoming handle), ControlPoint2 (outgoing handle) and a knot type.</summary>
    public class BezierKnot_R<T> : VLObject
    {
        public T Position;
        public T ControlPoint1;
        public T ControlPoint2;
        public int KnotType;

        public BezierKnot_R(NodeContext context, T position, T controlPoint1, T controlPoint2, int knotType) : this(context, NewIdentity(), position, controlPoint1, controlPoint2, knotType) { }

        /// <summary>The generated record's constructor, which the serialization builds a read knot with.</summary>
        public BezierKnot_R(NodeContext context, uint identity, T position, T controlPoint1, T controlPoint2, int knotType) : base(context, identity)
        {
            Position = position;
            ControlPoint1 = controlPoint1;
            ControlPoint2 = controlPoint2;
            KnotType = knotType;
        }

        public static BezierKnot_R<T> CreateDefault<W>() where W : struct
        {
            var p = _CoreLibBasics_.Witness<W, T>.CreateDefault();
            return new BezierKnot_R<T>(NodeContext.Default, p, p, p, 0);
        }

        /// <summary>A knot with these values (the instance itself is left as it is).</summary>
        public BezierKnot_R<T> Join<W>(T Position, T ControlPoint1, T ControlPoint2, int KnotType) where W : struct =>
            new BezierKnot_R<T>(Context, Position, ControlPoint1, ControlPoint2, KnotType);

        public BezierKnot_R<T> Split(out T Position, out T ControlPoint1, out T ControlPoint2, out int KnotType)
        {
            Position = this.Position;
            ControlPoint1 = this.ControlPoint1;
            ControlPoint2 = this.ControlPoint2;
            KnotType = this.KnotType;
            return this;
        }
    }

    internal static class Bezier
    {
        static T Lerp<W, T>(T a, T b, float t) where W : struct
        {
            if (default(W) is IAdaptiveLerp<T> w)
                return w.Lerp(a, b, t);
            switch ((object)a)
            {
                case float fa: return (T)(object)(fa + ((float)(object)b - fa) * t);
                case double da: return (T)(object)(da + ((double)(object)b - da) * t);
                case Xenko.Core.Mathematics.Vector2 va: return (T)(object)Xenko.Core.Mathematics.Vector2.Lerp(va, (Xenko.Core.Mathematics.Vector2)(object)b, t);
                case Xenko.Core.Mathematics.Vector3 va:
                    {
                        var vb = (Xenko.Core.Mathematics.Vector3)(object)b;
                        return (T)(object)new Xenko.Core.Mathematics.Vector3(va.X + (vb.X - va.X) * t, va.Y + (vb.Y - va.Y) * t, va.Z + (vb.Z - va.Z) * t);
                    }
                default: return t < 0.5f ? a : b;
            }
        }

        /// <summary>The point at t (0..1) of the cubic Bezier p0, p1, p2, p3.</summary>
        public static T Evaluate<W, T>(T p0, T p1, T p2, T p3, float t) where W : struct
        {
            var a = Lerp<W, T>(p0, p1, t);
            var b = Lerp<W, T>(p1, p2, t);
            var c = Lerp<W, T>(p2, p3, t);
            var d = Lerp<W, T>(a, b, t);
            var e = Lerp<W, T>(b, c, t);
            return Lerp<W, T>(d, e, t);
        }
    }
}

namespace _VL_Bezier_Cubic_.Math
{
    /// <summary>One cubic segment: start, its outgoing handle, the end's incoming handle, end.</summary>
    public class BezierSegment_R<T> : VLObject
    {
        public readonly T Start;
        public readonly T ControlPoint1;
        public readonly T ControlPoint2;
        public readonly T End;

        public BezierSegment_R(NodeContext context, T start, T controlPoint1, T controlPoint2, T end) : base(context, NewIdentity())
        {
            Start = start;
            ControlPoint1 = controlPoint1;
            ControlPoint2 = controlPoint2;
            End = end;
        }

        public static BezierSegment_R<T> CreateDefault<W>() where W : struct
        {
            var p = _CoreLibBasics_.Witness<W, T>.CreateDefault();
            return new BezierSegment_R<T>(NodeContext.Default, p, p, p, p);
        }
    }
}

namespace _VL_Bezier_Cubic_.Math.Experimental
{
    using _VL_Bezier_Cubic_.Math.Advanced;

    /// <summary>A spline: a list of knots, one cubic segment between each two neighbours.</summary>
    public class BezierSpline_R<T> : VLObject
    {
        public Spread<BezierKnot_R<T>> Knots;

        public BezierSpline_R(NodeContext context, Spread<BezierKnot_R<T>> knots) : this(context, NewIdentity(), knots) { }

        /// <summary>The generated record's constructor, which the serialization builds a read spline with.</summary>
        public BezierSpline_R(NodeContext context, uint identity, Spread<BezierKnot_R<T>> knots) : base(context, identity)
        {
            Knots = knots ?? Spread<BezierKnot_R<T>>.Empty;
        }

        public static BezierSpline_R<T> Create<W>(NodeContext Node_Context) where W : struct => new BezierSpline_R<T>(Node_Context, null);
        public static BezierSpline_R<T> CreateDefault<W>() where W : struct => new BezierSpline_R<T>(NodeContext.Default, null);

        public BezierSpline_R<T> Join(Spread<BezierKnot_R<T>> Knots) => new BezierSpline_R<T>(Context, Knots);

        public BezierSpline_R<T> Split(out Spread<BezierKnot_R<T>> Knots)
        {
            Knots = this.Knots;
            return this;
        }
    }
}

namespace _VL_Bezier_Cubic_.Math.BezierSpline.Experimental
{
    using _VL_Bezier_Cubic_.Math.Advanced;
    using _VL_Bezier_Cubic_.Math.Experimental;

    public static class _Operations_
    {
        /// <summary>
        /// Samples the spline: Resolution points per segment (evenly in the curve parameter, both ends
        /// included, shared ends once). A single knot gives its position. Segment_Count is the number of segments.
        /// </summary>
        public static Spread<T> BezierSplineSpread<W, T>(BezierSpline_R<T> Spline, int Resolution, ref int Segment_Count) where W : struct
        {
            var knots = Spline?.Knots ?? Spread<BezierKnot_R<T>>.Empty;
            var points = new List<T>();
            Segment_Count = global::System.Math.Max(0, knots.Count - 1);
            if (knots.Count == 1)
                points.Add(knots[0].Position);
            var n = global::System.Math.Max(2, Resolution);
            for (int s = 0; s < knots.Count - 1; s++)
            {
                var k0 = knots[s];
                var k1 = knots[s + 1];
                for (int i = s == 0 ? 0 : 1; i < n; i++)
                    points.Add(Bezier.Evaluate<W, T>(k0.Position, k0.ControlPoint2, k1.ControlPoint1, k1.Position, (float)i / (n - 1)));
            }
            return points.ToSpread();
        }
    }
}
