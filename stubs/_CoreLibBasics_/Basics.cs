// Stand-in for _CoreLibBasics_ (VL's generated CoreLib basics): the default values and small operations
// of the 2D/3D math types, colors, strings, objects, TimeSpan and Guid.
using System;
using System.Linq;
using VL.Core;
using VL.Lib.Collections;
using V2 = Xenko.Core.Mathematics.Vector2;
using Mat = Xenko.Core.Mathematics.Matrix;
using RectF = Xenko.Core.Mathematics.RectangleF;
using Col4 = Xenko.Core.Mathematics.Color4;
using Anchor = VL.Lib.Mathematics.RectangleAnchor;

namespace _CoreLibBasics_._2D.Rectangle
{
    public static class _Operations_
    {
        public static RectF CreateDefault() => RectF.Empty;

        /// <summary>Returns the top-left corner; the other three follow clockwise: top-right, bottom-right, bottom-left.</summary>
        public static V2 Corners(RectF Input, ref V2 TopRight, ref V2 BottomRight, ref V2 BottomLeft)
        {
            TopRight = new V2(Input.Right, Input.Top);
            BottomRight = new V2(Input.Right, Input.Bottom);
            BottomLeft = new V2(Input.Left, Input.Bottom);
            return new V2(Input.Left, Input.Top);
        }
    }
}

namespace _CoreLibBasics_._2D.RectangleAnchor
{
    public static class _Operations_
    {
        public static Anchor CreateDefault() => Anchor.TopLeft;
    }
}

namespace _CoreLibBasics_._2D.Transform
{
    public static class _Operations_
    {
        /// <summary>Appends a scaling (x, y) to the transform.</summary>
        public static Mat Scale(Mat Input, V2 Scaling) => Input * Mat.Scaling(Scaling.X, Scaling.Y, 1);

        /// <summary>Appends a translation (x, y) to the transform.</summary>
        public static Mat Translate(Mat Input, V2 Translation) => Input * Mat.Translation(Translation.X, Translation.Y, 0);
    }
}

namespace _CoreLibBasics_._2D.Vector2
{
    public static class _Operations_
    {
        public static V2 CreateDefault() => V2.Zero;
        public static V2 Abs(V2 Input) => new V2(global::System.Math.Abs(Input.X), global::System.Math.Abs(Input.Y));
        public static V2 Floor_Float(V2 Input) => new V2((float)global::System.Math.Floor(Input.X), (float)global::System.Math.Floor(Input.Y));
    }
}

namespace _CoreLibBasics_._3D.Matrix
{
    public static class _Operations_
    {
        public static Mat CreateDefault() => Mat.Identity;
    }
}

namespace _CoreLibBasics_.Color.RGBA
{
    public static class _Operations_
    {
        public static Col4 CreateDefault() => Col4.White;
    }
}

namespace _CoreLibBasics_.Primitive.Object.Advanced
{
    public static class _Operations_
    {
        public static object CreateDefault() => new object();

        /// <summary>The runtime type of the input (null for null).</summary>
        public static global::System.Type GetType(object Input) => Input?.GetType();
    }
}

namespace _CoreLibBasics_.Primitive.String
{
    public static class _Operations_
    {
        public static string CreateDefault() => "";

        public static string Replace(string Input, string Pattern, string Replacement) =>
            string.IsNullOrEmpty(Input) || string.IsNullOrEmpty(Pattern) ? Input ?? "" : Input.Replace(Pattern, Replacement ?? "");

        /// <summary>Cuts the string into pieces of Count characters (the last may be shorter).</summary>
        public static Spread<string> Split_Count(string Input, int Count)
        {
            var s = Input ?? "";
            var n = global::System.Math.Max(1, Count);
            var builder = new SpreadBuilder<string>();
            for (int i = 0; i < s.Length; i += n)
                builder.Add(s.Substring(i, global::System.Math.Min(n, s.Length - i)));
            return builder.ToSpread();
        }

        public static Spread<string> Split_String(string Input, string Separator, StringSplitOptions Options) =>
            (Input ?? "").Split(new[] { Separator ?? "" }, Options).ToSpread();

        public static Spread<string> Split_Strings(string Input, Spread<string> Separators, StringSplitOptions Options) =>
            (Input ?? "").Split((Separators ?? Spread<string>.Empty).ToArray(), Options).ToSpread();

        /// <summary>Splits at line breaks (\r\n, \n, \r); empty lines are dropped unless KeepEmptyLines.</summary>
        public static Spread<string> SplitToLines(string Input, bool KeepEmptyLines) =>
            (Input ?? "").Split(new[] { "\r\n", "\n", "\r" }, KeepEmptyLines ? StringSplitOptions.None : StringSplitOptions.RemoveEmptyEntries).ToSpread();

        /// <summary>Parsing a string into a string: the text itself; Success is false only for null.</summary>
        public static string TryParse(string Input, out bool Success)
        {
            Success = Input != null;
            return Input ?? "";
        }
    }
}

namespace _CoreLibBasics_.System.TimeSpan
{
    public static class _Operations_
    {
        public static global::System.TimeSpan CreateDefault() => global::System.TimeSpan.Zero;
    }
}

namespace _CoreLibBasics_.System.GUID.Advanced
{
    public static class _Operations_
    {
        /// <summary>A new, unique Guid.</summary>
        public static global::System.Guid Create(NodeContext Node_Context) => global::System.Guid.NewGuid();

        public static global::System.Guid CreateDefault() => global::System.Guid.Empty;
    }
}
