/*
 * Applies one transform to every knot of a Bezier spline: it scales each point, negates its Y and
 * then shifts it. The knot's position and both control points get the same transform. It returns
 * the points grouped per knot and also as three parallel spreads, where index i in each spread
 * belongs to knot i. An empty spline gives four empty spreads.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System;
using _VL_Bezier_Cubic_.Math.Advanced;
using _VL_Bezier_Cubic_.Math.Experimental;
using VL.Core;
using VL.Lib.Collections;
using VL.Lib.Mathematics;
using Xenko.Core.Mathematics;

namespace _Tilda_EnvelopeClip_.VL.Tilda.Utils
{
[Serializable]
[Element(TracingId = 22613u)]
public static class _Operations_
{
/// <summary>
/// Multiplied into the scale so that every transformed point has its Y negated.
/// </summary>
private static Vector2 FlipY = new Vector2(1f, -1f);

public static Spread<Spread<Vector2>> TransformBezierSpline(BezierSpline_R<Vector2> BezierSpline_In, Vector2 Scale_In, Vector2 Shift_In, out Spread<Vector2> P_Out, out Spread<Vector2> C1_Out, out Spread<Vector2> C2_Out)
{
    BezierSpline_In.Split(out Spread<BezierKnot_R<Vector2>> knots);
    // Component-wise product, e.g. scale (2, 3) gives factor (2, -3), so point (1, 1) with shift
    // (10, 0) becomes (12, -3).
    var factor = FlipY * Scale_In;

    var groups = new List<Spread<Vector2>>();
    var positions = new List<Vector2>();
    var controls1 = new List<Vector2>();
    var controls2 = new List<Vector2>();

    foreach (var knot in knots)
    {
        // The integer output of Split is discarded; only the three points are transformed.
        knot.Split(out var position, out var control1, out var control2, out int _);
        var points = new[] { position, control1, control2 }
            .Select(p => p * factor + Shift_In)
            .ToSpread();

        groups.Add(points);
        // Indices 0, 1 and 2 follow the array order above: position, control1 and control2.
        positions.Add(points[0]);
        controls1.Add(points[1]);
        controls2.Add(points[2]);
    }

    P_Out = positions.ToSpread();
    C1_Out = controls1.ToSpread();
    C2_Out = controls2.ToSpread();
    return groups.ToSpread();
}
}
}
