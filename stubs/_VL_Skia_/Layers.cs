// Stand-in for VL.Skia's layer library (generated namespace _VL_Skia_): the layer nodes Rectangle,
// Circle, Line, Segment, DrawPath and Text, the empty layer, and the layer objects they output,
// which really draw with SkiaSharp on the caller's canvas. Each node keeps its last output and
// gives the same layer again while its inputs stay the same.
using System;
using System.Collections.Generic;
using SkiaSharp;
using VL.Core;
using VL.Lib.IO.Notifications;
using VL.Lib.Mathematics;
using VL.Skia;
using Xenko.Core.Mathematics;

namespace _VL_Skia_
{
    /// <summary>A layer that only draws (ignores input).</summary>
    public sealed class DrawingLayer : ILayer
    {
        readonly Action<SKCanvas> draw;

        public DrawingLayer(Action<SKCanvas> draw) { this.draw = draw; }

        public void Render(CallerInfo caller) => draw(caller.Canvas);
        public bool Notify(INotification notification, CallerInfo caller) => false;
    }

    /// <summary>A layer that draws and notifies nothing.</summary>
    public sealed class EmptyLayer : ILayer
    {
        public static readonly EmptyLayer Instance = new EmptyLayer();
        public void Render(CallerInfo caller) { }
        public bool Notify(INotification notification, CallerInfo caller) => false;
    }

    public static class LayerHelpers
    {
        /// <summary>The rectangle of <paramref name="size"/> whose anchor point (e.g. TopLeft, Center, BottomCenter) is <paramref name="position"/>.</summary>
        public static SKRect Anchored(Vector2 position, Vector2 size, object anchor)
        {
            var name = anchor?.ToString() ?? "Center";
            var x = name.Contains("Left") ? position.X : name.Contains("Right") ? position.X - size.X : position.X - size.X / 2f;
            var y = name.StartsWith("Top") ? position.Y : name.StartsWith("Bottom") ? position.Y - size.Y : position.Y - size.Y / 2f;
            return new SKRect(x, y, x + size.X, y + size.Y);
        }

        public static SKRect ToSKRect(RectangleF r) => new SKRect(r.X, r.Y, r.X + r.Width, r.Y + r.Height);

        /// <summary>Returns <paramref name="last"/> while <paramref name="key"/> equals <paramref name="lastKey"/>, else a new layer (stored).</summary>
        public static ILayer Cached(ref object[] lastKey, ref ILayer last, object[] key, Func<ILayer> create)
        {
            if (last == null || lastKey == null || !Same(lastKey, key))
            {
                last = create();
                lastKey = key;
            }
            return last;
        }

        static bool Same(object[] a, object[] b)
        {
            if (a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; i++)
                if (!(a[i] is ValueType || a[i] is string ? Equals(a[i], b[i]) : ReferenceEquals(a[i], b[i])))
                    return false;
            return true;
        }
    }

    /// <summary>Base of the layer nodes: keeps the last output layer and the inputs it was made from.</summary>
    public abstract class LayerNode : VLObject, IDisposable
    {
        object[] lastKey;
        ILayer last;

        protected LayerNode(NodeContext context) : base(context, NewIdentity()) { }

        protected ILayer Output(bool enabled, object[] key, Func<ILayer> create)
        {
            if (!enabled)
                return EmptyLayer.Instance;
            return LayerHelpers.Cached(ref lastKey, ref last, key, create);
        }

        public void Dispose() { }
    }
}

namespace _VL_Skia_.Graphics.Skia.Layer.Advanced
{
    public static class _Operations_
    {
        /// <summary>The layer that draws nothing.</summary>
        public static ILayer CreateDefault() => EmptyLayer.Instance;
    }
}

namespace _VL_Skia_.Graphics.Skia.Layers
{
    /// <summary>Rectangle layer from a rectangle.</summary>
    public sealed class Rectangle_Bounds_E6ivDQnMS0bN4nb4b4P4xb : LayerNode
    {
        Rectangle_Bounds_E6ivDQnMS0bN4nb4b4P4xb(NodeContext context) : base(context) { }
        public static Rectangle_Bounds_E6ivDQnMS0bN4nb4b4P4xb Create(NodeContext context) => new Rectangle_Bounds_E6ivDQnMS0bN4nb4b4P4xb(context);
        public static Rectangle_Bounds_E6ivDQnMS0bN4nb4b4P4xb CreateDefault() => new Rectangle_Bounds_E6ivDQnMS0bN4nb4b4P4xb(NodeContext.Default);

        public Rectangle_Bounds_E6ivDQnMS0bN4nb4b4P4xb Update(RectangleF Bounds_In, VaryingSKPaint Paint_In, bool Enabled_In, out ILayer Output_Out)
        {
            Output_Out = Output(Enabled_In, new object[] { Bounds_In, Paint_In }, () =>
            {
                var rect = LayerHelpers.ToSKRect(Bounds_In);
                var paint = Paint_In?.Paint;
                return new DrawingLayer(c => { if (paint != null) c.DrawRect(rect, paint); });
            });
            return this;
        }
    }

    /// <summary>Rectangle layer from a position, a size and the anchor that the position marks.</summary>
    public sealed class Rectangle_NZLp4ZR1FSRMM0lOmkBdfL : LayerNode
    {
        Rectangle_NZLp4ZR1FSRMM0lOmkBdfL(NodeContext context) : base(context) { }
        public static Rectangle_NZLp4ZR1FSRMM0lOmkBdfL Create(NodeContext context) => new Rectangle_NZLp4ZR1FSRMM0lOmkBdfL(context);
        public static Rectangle_NZLp4ZR1FSRMM0lOmkBdfL CreateDefault() => new Rectangle_NZLp4ZR1FSRMM0lOmkBdfL(NodeContext.Default);

        public Rectangle_NZLp4ZR1FSRMM0lOmkBdfL Update(Vector2 Position_In, Vector2 Size_In, RectangleAnchor Anchor_In, VaryingSKPaint Paint_In, bool Enabled_In, out ILayer Output_Out)
        {
            Output_Out = Output(Enabled_In, new object[] { Position_In, Size_In, Anchor_In, Paint_In }, () =>
            {
                var rect = LayerHelpers.Anchored(Position_In, Size_In, Anchor_In);
                var paint = Paint_In?.Paint;
                return new DrawingLayer(c => { if (paint != null) c.DrawRect(rect, paint); });
            });
            return this;
        }
    }

    /// <summary>Circle layer: a position, a radius and the anchor (of the circle's bounding square) that the position marks.</summary>
    public sealed class Circle_IdhPJ2BB0SSMgNG96peSzB : LayerNode
    {
        Circle_IdhPJ2BB0SSMgNG96peSzB(NodeContext context) : base(context) { }
        public static Circle_IdhPJ2BB0SSMgNG96peSzB Create(NodeContext context) => new Circle_IdhPJ2BB0SSMgNG96peSzB(context);
        public static Circle_IdhPJ2BB0SSMgNG96peSzB CreateDefault() => new Circle_IdhPJ2BB0SSMgNG96peSzB(NodeContext.Default);

        public Circle_IdhPJ2BB0SSMgNG96peSzB Update(Vector2 Position_In, float Radius_In, RectangleAnchor Anchor_In, VaryingSKPaint Paint_In, bool Enabled_In, out ILayer Output_Out)
        {
            Output_Out = Output(Enabled_In, new object[] { Position_In, Radius_In, Anchor_In, Paint_In }, () =>
            {
                var rect = LayerHelpers.Anchored(Position_In, new Vector2(Radius_In * 2f, Radius_In * 2f), Anchor_In);
                var paint = Paint_In?.Paint;
                return new DrawingLayer(c => { if (paint != null) c.DrawOval(rect, paint); });
            });
            return this;
        }
    }

    /// <summary>Line layer from one point to another.</summary>
    public sealed class Line_Emz8jIgkgZZOHJmWLRi61c : LayerNode
    {
        Line_Emz8jIgkgZZOHJmWLRi61c(NodeContext context) : base(context) { }
        public static Line_Emz8jIgkgZZOHJmWLRi61c Create(NodeContext context) => new Line_Emz8jIgkgZZOHJmWLRi61c(context);
        public static Line_Emz8jIgkgZZOHJmWLRi61c CreateDefault() => new Line_Emz8jIgkgZZOHJmWLRi61c(NodeContext.Default);

        public Line_Emz8jIgkgZZOHJmWLRi61c Update(Vector2 From_In, Vector2 To_In, VaryingSKPaint Paint_In, bool Enabled_In, out ILayer Output_Out)
        {
            Output_Out = Output(Enabled_In, new object[] { From_In, To_In, Paint_In }, () =>
            {
                var paint = Paint_In?.Paint;
                return new DrawingLayer(c => { if (paint != null) c.DrawLine(From_In.X, From_In.Y, To_In.X, To_In.Y, paint); });
            });
            return this;
        }
    }

    /// <summary>
    /// Segment layer: points on the ellipse inside the anchored rectangle, from angle 0 through
    /// Cycles full turns, Resolution points in all (first and last included; 5 points over one turn
    /// make a diamond), closed when Closed is set.
    /// </summary>
    public sealed class Segment_GZna11iNZrnOZuKfkW1Equ : LayerNode
    {
        Segment_GZna11iNZrnOZuKfkW1Equ(NodeContext context) : base(context) { }
        public static Segment_GZna11iNZrnOZuKfkW1Equ Create(NodeContext context) => new Segment_GZna11iNZrnOZuKfkW1Equ(context);
        public static Segment_GZna11iNZrnOZuKfkW1Equ CreateDefault() => new Segment_GZna11iNZrnOZuKfkW1Equ(NodeContext.Default);

        public Segment_GZna11iNZrnOZuKfkW1Equ Update(Vector2 Position_In, Vector2 Size_In, RectangleAnchor Anchor_In, float Cycles_In, bool Closed_In, int Resolution_In, VaryingSKPaint Paint_In, bool Enabled_In, out ILayer Output_Out)
        {
            Output_Out = Output(Enabled_In, new object[] { Position_In, Size_In, Anchor_In, Cycles_In, Closed_In, Resolution_In, Paint_In }, () =>
            {
                var rect = LayerHelpers.Anchored(Position_In, Size_In, Anchor_In);
                var path = new SkiaSharp.SKPath();
                var count = Math.Max(2, Resolution_In);
                for (int i = 0; i < count; i++)
                {
                    var angle = 2.0 * Math.PI * Cycles_In * i / (count - 1);
                    var x = rect.MidX + (float)Math.Cos(angle) * rect.Width / 2f;
                    var y = rect.MidY + (float)Math.Sin(angle) * rect.Height / 2f;
                    if (i == 0) path.MoveTo(x, y); else path.LineTo(x, y);
                }
                if (Closed_In)
                    path.Close();
                var paint = Paint_In?.Paint;
                return new DrawingLayer(c => { if (paint != null) c.DrawPath(path, paint); });
            });
            return this;
        }
    }

    /// <summary>Draws a path with a paint; with Fill unset only its outline (stroke) is drawn.</summary>
    public sealed class DrawPath_B5wYA2D334kMvk12hQ0Bw9 : LayerNode
    {
        DrawPath_B5wYA2D334kMvk12hQ0Bw9(NodeContext context) : base(context) { }
        public static DrawPath_B5wYA2D334kMvk12hQ0Bw9 Create(NodeContext context) => new DrawPath_B5wYA2D334kMvk12hQ0Bw9(context);
        public static DrawPath_B5wYA2D334kMvk12hQ0Bw9 CreateDefault() => new DrawPath_B5wYA2D334kMvk12hQ0Bw9(NodeContext.Default);

        public DrawPath_B5wYA2D334kMvk12hQ0Bw9 Update(SkiaSharp.SKPath Path_In, VaryingSKPaint Paint_In, bool Enabled_In, out ILayer Output_Out)
        {
            Output_Out = Output(Enabled_In && Path_In != null, new object[] { Path_In, Paint_In }, () =>
            {
                var paint = Paint_In?.Paint;
                return new DrawingLayer(c => { if (paint != null) c.DrawPath(Path_In, paint); });
            });
            return this;
        }
    }
}

namespace _VL_Skia_.Graphics.Skia.Layers.Text
{
    /// <summary>
    /// Text layer: the text is placed in the anchored rectangle (Position, Size, Anchor): horizontally
    /// by the paint's TextAlign (left edge, middle, right edge), vertically by the paint's
    /// VerticalTextAlignment (top edge, middle, baseline on the middle, bottom edge).
    /// </summary>
    public sealed class Text_IDhaSC7EQyYLRW7vKwiIIb : LayerNode
    {
        Text_IDhaSC7EQyYLRW7vKwiIIb(NodeContext context) : base(context) { }
        public static Text_IDhaSC7EQyYLRW7vKwiIIb Create(NodeContext context) => new Text_IDhaSC7EQyYLRW7vKwiIIb(context);
        public static Text_IDhaSC7EQyYLRW7vKwiIIb CreateDefault() => new Text_IDhaSC7EQyYLRW7vKwiIIb(NodeContext.Default);

        public Text_IDhaSC7EQyYLRW7vKwiIIb Update(Vector2 Position_In, Vector2 Size_In, RectangleAnchor Anchor_In, string Text_In, VaryingSKPaint Paint_In, bool Enabled_In, out ILayer Output_Out)
        {
            Output_Out = Output(Enabled_In && !string.IsNullOrEmpty(Text_In) && Paint_In != null, new object[] { Position_In, Size_In, Anchor_In, Text_In, Paint_In }, () =>
            {
                var rect = LayerHelpers.Anchored(Position_In, Size_In, Anchor_In);
                var paint = Paint_In.Paint;
                var x = paint.TextAlign == SKTextAlign.Left ? rect.Left : paint.TextAlign == SKTextAlign.Right ? rect.Right : rect.MidX;
                var metrics = paint.FontMetrics;
                float y;
                switch (Paint_In.VerticalTextAlignment)
                {
                    case VerticalTextAlignment.Top: y = rect.Top - metrics.Ascent; break;
                    case VerticalTextAlignment.Bottom: y = rect.Bottom - metrics.Descent; break;
                    case VerticalTextAlignment.Center: y = rect.MidY - (metrics.Ascent + metrics.Descent) / 2f; break;
                    default: y = rect.MidY; break;
                }
                var text = Text_In;
                return new DrawingLayer(c => c.DrawText(text, x, y, paint));
            });
            return this;
        }
    }
}
