// Stand-in for VL.Skia's paint, path and text-style nodes (generated namespace _VL_Skia_, plus the
// unqualified FontList and SetTypeface_B04LmgYE4U2NNGGOxZoFnU): each paint node gives a changed copy
// of its input paint (the same copy again while its inputs stay the same); path nodes add to a
// SkiaSharp path; BreakAtRect splits text where it no longer fits a rectangle's width.
using System;
using System.Collections.Generic;
using System.Linq;
using SkiaSharp;
using VL.Core;
using VL.Lib.Collections;
using VL.Skia;
using Xenko.Core.Mathematics;

namespace _VL_Skia_
{
    /// <summary>Base of the paint nodes: keeps the last output paint and the inputs it was made from.</summary>
    public abstract class PaintNode : VLObject, IDisposable
    {
        object[] lastKey;
        VaryingSKPaint last;

        protected PaintNode(NodeContext context) : base(context, NewIdentity()) { }

        protected VaryingSKPaint Output(VaryingSKPaint input, object[] key, Func<VaryingSKPaint, VaryingSKPaint> change)
        {
            input = input ?? VaryingSKPaint.CreateDefault();
            var fullKey = new object[key.Length + 1];
            fullKey[0] = input;
            Array.Copy(key, 0, fullKey, 1, key.Length);
            if (last == null || lastKey == null || !Same(lastKey, fullKey))
            {
                last = change(input);
                lastKey = fullKey;
            }
            return last;
        }

        static bool Same(object[] a, object[] b)
        {
            for (int i = 0; i < a.Length; i++)
                if (!(a[i] is ValueType || a[i] is string ? Equals(a[i], b[i]) : ReferenceEquals(a[i], b[i])))
                    return false;
            return true;
        }

        public void Dispose() { }
    }
}

namespace _VL_Skia_.Graphics.Skia.SkiaPaint.Advanced
{
    public static class _Operations_
    {
        /// <summary>A new default paint: white anti-aliased fill.</summary>
        public static VaryingSKPaint CreateDefault() => VaryingSKPaint.CreateDefault();
    }
}

namespace _VL_Skia_.Graphics.Skia.SKPath.Advanced
{
    public static class _Operations_
    {
        /// <summary>A new empty path.</summary>
        public static SkiaSharp.SKPath CreateDefault() => new SkiaSharp.SKPath();
    }
}

namespace _VL_Skia_.Graphics.Skia
{
    /// <summary>Path building: each node adds to the given path and returns it.</summary>
    public static class Paths
    {
        public static class Advanced
        {
            public static class _Operations_
            {
                public static SkiaSharp.SKPath MoveTo(SkiaSharp.SKPath path, Vector2 point)
                {
                    path.MoveTo(point.X, point.Y);
                    return path;
                }

                public static SkiaSharp.SKPath LineTo(SkiaSharp.SKPath path, Vector2 point)
                {
                    path.LineTo(point.X, point.Y);
                    return path;
                }

                public static SkiaSharp.SKPath CubicTo(SkiaSharp.SKPath path, Vector2 control1, Vector2 control2, Vector2 end)
                {
                    path.CubicTo(control1.X, control1.Y, control2.X, control2.Y, end.X, end.Y);
                    return path;
                }
            }
        }
    }
}

namespace _VL_Skia_.Graphics.Skia.Paint
{
    /// <summary>Fill: the paint fills shapes with a color (or with the shader, when one is given).</summary>
    public sealed class Fill_UsNlhFP5Z8VOaaHSrZXiyC : PaintNode
    {
        Fill_UsNlhFP5Z8VOaaHSrZXiyC(NodeContext context) : base(context) { }
        public static Fill_UsNlhFP5Z8VOaaHSrZXiyC Create(NodeContext context) => new Fill_UsNlhFP5Z8VOaaHSrZXiyC(context);
        public static Fill_UsNlhFP5Z8VOaaHSrZXiyC CreateDefault() => new Fill_UsNlhFP5Z8VOaaHSrZXiyC(NodeContext.Default);

        public Fill_UsNlhFP5Z8VOaaHSrZXiyC Update(VaryingSKPaint Input_In, Color4 Color_In, SKShader Shader_In, out VaryingSKPaint Output_Out)
        {
            Output_Out = Output(Input_In, new object[] { Color_In, Shader_In }, p => p.With(s =>
            {
                s.Style = SKPaintStyle.Fill;
                s.Color = VaryingSKPaint.ToSKColor(Color_In);
                s.Shader = Shader_In;
            }));
            return this;
        }
    }

    /// <summary>Stroke: the paint outlines shapes with a color, width, join, cap and miter limit.</summary>
    public sealed class Stroke_ApdGyamrLDXOTiJpdyhyN9 : PaintNode
    {
        Stroke_ApdGyamrLDXOTiJpdyhyN9(NodeContext context) : base(context) { }
        public static Stroke_ApdGyamrLDXOTiJpdyhyN9 Create(NodeContext context) => new Stroke_ApdGyamrLDXOTiJpdyhyN9(context);
        public static Stroke_ApdGyamrLDXOTiJpdyhyN9 CreateDefault() => new Stroke_ApdGyamrLDXOTiJpdyhyN9(NodeContext.Default);

        public Stroke_ApdGyamrLDXOTiJpdyhyN9 Update(VaryingSKPaint Input_In, Color4 Color_In, float StrokeWidth_In, SKStrokeJoin Join_In, SKStrokeCap Cap_In, float MiterLimit_In, out VaryingSKPaint Output_Out)
        {
            Output_Out = Output(Input_In, new object[] { Color_In, StrokeWidth_In, Join_In, Cap_In, MiterLimit_In }, p => p.With(s =>
            {
                s.Style = SKPaintStyle.Stroke;
                s.Color = VaryingSKPaint.ToSKColor(Color_In);
                s.StrokeWidth = StrokeWidth_In;
                s.StrokeJoin = Join_In;
                s.StrokeCap = Cap_In;
                s.StrokeMiter = MiterLimit_In;
            }));
            return this;
        }
    }

    public sealed class SetColor_ErmwE010oOSLqOYWImAOgN : PaintNode
    {
        SetColor_ErmwE010oOSLqOYWImAOgN(NodeContext context) : base(context) { }
        public static SetColor_ErmwE010oOSLqOYWImAOgN Create(NodeContext context) => new SetColor_ErmwE010oOSLqOYWImAOgN(context);
        public static SetColor_ErmwE010oOSLqOYWImAOgN CreateDefault() => new SetColor_ErmwE010oOSLqOYWImAOgN(NodeContext.Default);

        public SetColor_ErmwE010oOSLqOYWImAOgN Update(VaryingSKPaint Input_In, Color4 Color_In, out VaryingSKPaint Output_Out)
        {
            Output_Out = Output(Input_In, new object[] { Color_In }, p => p.With(s => s.Color = VaryingSKPaint.ToSKColor(Color_In)));
            return this;
        }
    }

    /// <summary>SetAlpha: the paint's color with another alpha (0..1).</summary>
    public sealed class SetAlpha_GGYejxVIB0CO3kgS6iMxJ7 : PaintNode
    {
        SetAlpha_GGYejxVIB0CO3kgS6iMxJ7(NodeContext context) : base(context) { }
        public static SetAlpha_GGYejxVIB0CO3kgS6iMxJ7 Create(NodeContext context) => new SetAlpha_GGYejxVIB0CO3kgS6iMxJ7(context);
        public static SetAlpha_GGYejxVIB0CO3kgS6iMxJ7 CreateDefault() => new SetAlpha_GGYejxVIB0CO3kgS6iMxJ7(NodeContext.Default);

        public SetAlpha_GGYejxVIB0CO3kgS6iMxJ7 Update(VaryingSKPaint Input_In, float Alpha_In, out VaryingSKPaint Output_Out)
        {
            Output_Out = Output(Input_In, new object[] { Alpha_In }, p => p.With(s =>
                s.Color = s.Color.WithAlpha((byte)Math.Round(Math.Max(0f, Math.Min(1f, Alpha_In)) * 255f))));
            return this;
        }
    }

    public sealed class SetBlendMode_LJKa0rW707FLA7SbthLEaQ : PaintNode
    {
        SetBlendMode_LJKa0rW707FLA7SbthLEaQ(NodeContext context) : base(context) { }
        public static SetBlendMode_LJKa0rW707FLA7SbthLEaQ Create(NodeContext context) => new SetBlendMode_LJKa0rW707FLA7SbthLEaQ(context);
        public static SetBlendMode_LJKa0rW707FLA7SbthLEaQ CreateDefault() => new SetBlendMode_LJKa0rW707FLA7SbthLEaQ(NodeContext.Default);

        public SetBlendMode_LJKa0rW707FLA7SbthLEaQ Update(VaryingSKPaint Input_In, SKBlendMode BlendMode_In, ref VaryingSKPaint Output_Out)
        {
            Output_Out = Output(Input_In, new object[] { BlendMode_In }, p => p.With(s => s.BlendMode = BlendMode_In));
            return this;
        }
    }
}

namespace _VL_Skia_.Graphics.Skia.Paint.Advanced
{
    public sealed class SetPathEffect_HWBvwGcGA1bOuOoib2v9Rv : PaintNode
    {
        SetPathEffect_HWBvwGcGA1bOuOoib2v9Rv(NodeContext context) : base(context) { }
        public static SetPathEffect_HWBvwGcGA1bOuOoib2v9Rv Create(NodeContext context) => new SetPathEffect_HWBvwGcGA1bOuOoib2v9Rv(context);
        public static SetPathEffect_HWBvwGcGA1bOuOoib2v9Rv CreateDefault() => new SetPathEffect_HWBvwGcGA1bOuOoib2v9Rv(NodeContext.Default);

        public SetPathEffect_HWBvwGcGA1bOuOoib2v9Rv Update(VaryingSKPaint Input_In, SKPathEffect PathEffect_In, out VaryingSKPaint Output_Out)
        {
            Output_Out = Output(Input_In, new object[] { PathEffect_In }, p => p.With(s => s.PathEffect = PathEffect_In));
            return this;
        }
    }
}

namespace _VL_Skia_.Graphics.Skia.Paint.PathEffects.Advanced
{
    /// <summary>Dash: a dash path effect from on/off lengths and a phase (a new effect only when they change).</summary>
    public sealed class Dash_Tbb74q3oVnWNQnA8Ia99B2 : VLObject, IDisposable
    {
        float[] lastIntervals;
        float lastPhase;
        SKPathEffect last;

        Dash_Tbb74q3oVnWNQnA8Ia99B2(NodeContext context) : base(context, NewIdentity()) { }
        public static Dash_Tbb74q3oVnWNQnA8Ia99B2 Create(NodeContext context) => new Dash_Tbb74q3oVnWNQnA8Ia99B2(context);
        public static Dash_Tbb74q3oVnWNQnA8Ia99B2 CreateDefault() => new Dash_Tbb74q3oVnWNQnA8Ia99B2(NodeContext.Default);

        public Dash_Tbb74q3oVnWNQnA8Ia99B2 Update(IEnumerable<float> Intervals_In, float Phase_In, out SKPathEffect Output_Out)
        {
            var intervals = (Intervals_In ?? Enumerable.Empty<float>()).ToArray();
            // Skia needs an even number (at least two) of intervals.
            if (intervals.Length % 2 == 1)
                intervals = intervals.Concat(intervals).ToArray();
            if (lastIntervals == null || !lastIntervals.SequenceEqual(intervals) || lastPhase != Phase_In)
            {
                last = intervals.Length >= 2 ? SKPathEffect.CreateDash(intervals, Phase_In) : null;
                lastIntervals = intervals;
                lastPhase = Phase_In;
            }
            Output_Out = last;
            return this;
        }

        public Dash_Tbb74q3oVnWNQnA8Ia99B2 Update(Spread<float> Intervals_In, float Phase_In, out SKPathEffect Output_Out) =>
            Update((IEnumerable<float>)Intervals_In, Phase_In, out Output_Out);

        public void Dispose() { }
    }
}

namespace _VL_Skia_.Graphics.Skia.Text
{
    /// <summary>A font family chosen by name (e.g. "Arial").</summary>
    public sealed class FontList
    {
        public FontList(string familyName) { FamilyName = familyName; }
        public string FamilyName { get; }
        public override string ToString() => FamilyName;
        public override bool Equals(object obj) => obj is FontList f && f.FamilyName == FamilyName;
        public override int GetHashCode() => FamilyName?.GetHashCode() ?? 0;
    }

    /// <summary>SetTypeface: the paint draws text with the font family and style.</summary>
    public sealed class SetTypeface_B04LmgYE4U2NNGGOxZoFnU : PaintNode
    {
        SetTypeface_B04LmgYE4U2NNGGOxZoFnU(NodeContext context) : base(context) { }
        public static SetTypeface_B04LmgYE4U2NNGGOxZoFnU Create(NodeContext context) => new SetTypeface_B04LmgYE4U2NNGGOxZoFnU(context);
        public static SetTypeface_B04LmgYE4U2NNGGOxZoFnU CreateDefault() => new SetTypeface_B04LmgYE4U2NNGGOxZoFnU(NodeContext.Default);

        public SetTypeface_B04LmgYE4U2NNGGOxZoFnU Update(VaryingSKPaint Input_In, FontList Family_In, SKTypefaceStyle Style_In, out VaryingSKPaint Output_Out)
        {
            Output_Out = Output(Input_In, new object[] { Family_In, Style_In }, p => p.With(s =>
                s.Typeface = SKTypeface.FromFamilyName(Family_In?.FamilyName, (SKFontStyleWeight)(Style_In.HasFlag(SKTypefaceStyle.Bold) ? 700 : 400), SKFontStyleWidth.Normal,
                    Style_In.HasFlag(SKTypefaceStyle.Italic) ? SKFontStyleSlant.Italic : SKFontStyleSlant.Upright)));
            return this;
        }
    }

    public sealed class SetTextSize_QI38Jjk5kaVN53dJij0KIZ : PaintNode
    {
        SetTextSize_QI38Jjk5kaVN53dJij0KIZ(NodeContext context) : base(context) { }
        public static SetTextSize_QI38Jjk5kaVN53dJij0KIZ Create(NodeContext context) => new SetTextSize_QI38Jjk5kaVN53dJij0KIZ(context);
        public static SetTextSize_QI38Jjk5kaVN53dJij0KIZ CreateDefault() => new SetTextSize_QI38Jjk5kaVN53dJij0KIZ(NodeContext.Default);

        public SetTextSize_QI38Jjk5kaVN53dJij0KIZ Update(VaryingSKPaint Input_In, float TextSize_In, out VaryingSKPaint Output_Out)
        {
            Output_Out = Output(Input_In, new object[] { TextSize_In }, p => p.With(s => s.TextSize = TextSize_In));
            return this;
        }
    }

    public sealed class SetHorizontalTextAlignment_KREIHls32FUPehHsHLVJ0J : PaintNode
    {
        SetHorizontalTextAlignment_KREIHls32FUPehHsHLVJ0J(NodeContext context) : base(context) { }
        public static SetHorizontalTextAlignment_KREIHls32FUPehHsHLVJ0J Create(NodeContext context) => new SetHorizontalTextAlignment_KREIHls32FUPehHsHLVJ0J(context);
        public static SetHorizontalTextAlignment_KREIHls32FUPehHsHLVJ0J CreateDefault() => new SetHorizontalTextAlignment_KREIHls32FUPehHsHLVJ0J(NodeContext.Default);

        public SetHorizontalTextAlignment_KREIHls32FUPehHsHLVJ0J Update(VaryingSKPaint Input_In, SKTextAlign Alignment_In, out VaryingSKPaint Output_Out)
        {
            Output_Out = Output(Input_In, new object[] { Alignment_In }, p => p.With(s => s.TextAlign = Alignment_In));
            return this;
        }
    }

    public sealed class SetVerticalTextAlignment_HDvccew0vpAODyXJdxOtMs : PaintNode
    {
        SetVerticalTextAlignment_HDvccew0vpAODyXJdxOtMs(NodeContext context) : base(context) { }
        public static SetVerticalTextAlignment_HDvccew0vpAODyXJdxOtMs Create(NodeContext context) => new SetVerticalTextAlignment_HDvccew0vpAODyXJdxOtMs(context);
        public static SetVerticalTextAlignment_HDvccew0vpAODyXJdxOtMs CreateDefault() => new SetVerticalTextAlignment_HDvccew0vpAODyXJdxOtMs(NodeContext.Default);

        public SetVerticalTextAlignment_HDvccew0vpAODyXJdxOtMs Update(VaryingSKPaint Input_In, VerticalTextAlignment Alignment_In, out VaryingSKPaint Output_Out)
        {
            Output_Out = Output(Input_In, new object[] { Alignment_In }, p => p.WithVerticalTextAlignment(Alignment_In));
            return this;
        }
    }

    public sealed class SetTextAlignment_JHQh0zez7YfLsB4gcDqon9 : PaintNode
    {
        SetTextAlignment_JHQh0zez7YfLsB4gcDqon9(NodeContext context) : base(context) { }
        public static SetTextAlignment_JHQh0zez7YfLsB4gcDqon9 Create(NodeContext context) => new SetTextAlignment_JHQh0zez7YfLsB4gcDqon9(context);
        public static SetTextAlignment_JHQh0zez7YfLsB4gcDqon9 CreateDefault() => new SetTextAlignment_JHQh0zez7YfLsB4gcDqon9(NodeContext.Default);

        public SetTextAlignment_JHQh0zez7YfLsB4gcDqon9 Update(VaryingSKPaint Input_In, SKTextAlign Horizontal_In, VerticalTextAlignment Vertical_In, out VaryingSKPaint Output_Out)
        {
            Output_Out = Output(Input_In, new object[] { Horizontal_In, Vertical_In }, p => p.With(s => s.TextAlign = Horizontal_In).WithVerticalTextAlignment(Vertical_In));
            return this;
        }
    }

    /// <summary>
    /// BreakAtRect: the text up to the last word (or, with BreakWords, character) that still fits the
    /// rectangle's width with the paint, and the rest. Disabled it keeps everything on the first part.
    /// </summary>
    public sealed class BreakAtRect_ElCWs4dwpeUQQLkxdw01MI : VLObject, IDisposable
    {
        BreakAtRect_ElCWs4dwpeUQQLkxdw01MI(NodeContext context) : base(context, NewIdentity()) { }
        public static BreakAtRect_ElCWs4dwpeUQQLkxdw01MI Create(NodeContext context) => new BreakAtRect_ElCWs4dwpeUQQLkxdw01MI(context);
        public static BreakAtRect_ElCWs4dwpeUQQLkxdw01MI CreateDefault() => new BreakAtRect_ElCWs4dwpeUQQLkxdw01MI(NodeContext.Default);

        public BreakAtRect_ElCWs4dwpeUQQLkxdw01MI Update(string Text_In, RectangleF Bounds_In, bool BreakWords_In, bool Enabled_In, VaryingSKPaint Paint_In, ref string Fitting_Out, ref string Rest_Out)
        {
            var text = Text_In ?? "";
            var paint = (Paint_In ?? VaryingSKPaint.CreateDefault()).Paint;
            if (!Enabled_In || paint.MeasureText(text) <= Bounds_In.Width)
            {
                Fitting_Out = text;
                Rest_Out = "";
                return this;
            }
            var count = (int)paint.BreakText(text, Math.Max(0f, Bounds_In.Width));
            if (!BreakWords_In)
            {
                var space = text.LastIndexOf(' ', Math.Max(0, Math.Min(count, text.Length - 1)));
                if (space > 0)
                    count = space;
            }
            Fitting_Out = text.Substring(0, count).TrimEnd();
            Rest_Out = text.Substring(count).TrimStart();
            return this;
        }

        public void Dispose() { }
    }
}

namespace _VL_Skia_.Graphics.Skia.Text.Paint.Advanced
{
    public sealed class SetTextSize_HQIhACPRghoPRLMQ6s0ddX : PaintNode
    {
        SetTextSize_HQIhACPRghoPRLMQ6s0ddX(NodeContext context) : base(context) { }
        public static SetTextSize_HQIhACPRghoPRLMQ6s0ddX Create(NodeContext context) => new SetTextSize_HQIhACPRghoPRLMQ6s0ddX(context);
        public static SetTextSize_HQIhACPRghoPRLMQ6s0ddX CreateDefault() => new SetTextSize_HQIhACPRghoPRLMQ6s0ddX(NodeContext.Default);

        public SetTextSize_HQIhACPRghoPRLMQ6s0ddX Update(VaryingSKPaint Input_In, float TextSize_In, ref VaryingSKPaint Output_Out)
        {
            Output_Out = Output(Input_In, new object[] { TextSize_In }, p => p.With(s => s.TextSize = TextSize_In));
            return this;
        }
    }
}
