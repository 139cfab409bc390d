// Stand-in for VL.Skia's core types: ILayer (something that draws on a SkiaSharp canvas and takes
// input notifications), CallerInfo (the canvas and the transformation a layer is drawn with),
// CommonSpace (the coordinate spaces a renderer or panel offers), VerticalTextAlignment and
// VaryingSKPaint (an immutable SkiaSharp paint that the paint nodes derive new paints from).
using System;
using SkiaSharp;
using VL.Lib.IO.Notifications;
using Xenko.Core.Mathematics;

namespace VL.Skia
{
    /// <summary>Something drawn by a renderer: it draws on the caller's canvas and can react to input.</summary>
    public interface ILayer
    {
        /// <summary>Draws on caller.Canvas, whose matrix is caller.Transformation.</summary>
        void Render(CallerInfo caller);

        /// <summary>
        /// Takes a notification from the window (mouse positions in window pixels; caller.Transformation maps
        /// this layer's units to window pixels). Returns true when the layer handled it.
        /// </summary>
        bool Notify(INotification notification, CallerInfo caller);
    }

    /// <summary>What a layer is drawn with: the canvas, the window's pixel area and the layer-to-pixel matrix.</summary>
    public sealed class CallerInfo
    {
        public CallerInfo(SKCanvas canvas, SKRect viewportBounds, SKMatrix transformation)
        {
            Canvas = canvas;
            ViewportBounds = viewportBounds;
            Transformation = transformation;
        }

        /// <summary>Null while notifying.</summary>
        public SKCanvas Canvas { get; }
        /// <summary>The window's client area in pixels.</summary>
        public SKRect ViewportBounds { get; }
        /// <summary>Maps the layer's units to window pixels.</summary>
        public SKMatrix Transformation { get; }

        /// <summary>The caller for a layer whose units are mapped by <paramref name="local"/> into this caller's units.</summary>
        public CallerInfo Transformed(SKMatrix local) =>
            new CallerInfo(Canvas, ViewportBounds, SKMatrix.Concat(Transformation, local));

        /// <summary>A window pixel position in this caller's units.</summary>
        public Vector2 ToLocal(Vector2 pixel)
        {
            if (!Transformation.TryInvert(out var inverse))
                return pixel;
            var p = inverse.MapPoint(pixel.X, pixel.Y);
            return new Vector2(p.X, p.Y);
        }

        /// <summary>Draws <paramref name="layer"/> with this caller's matrix on the canvas, restoring the canvas after.</summary>
        public void Render(ILayer layer)
        {
            if (layer == null || Canvas == null)
                return;
            Canvas.Save();
            Canvas.SetMatrix(Transformation);
            layer.Render(this);
            Canvas.Restore();
        }
    }

    /// <summary>The coordinate spaces a renderer or panel can give its layers.</summary>
    public enum CommonSpace
    {
        /// <summary>Origin in the middle, the height goes from -1 (top) to 1 (bottom), width by aspect ratio.</summary>
        Normalized,
        /// <summary>Origin top left, one unit per pixel.</summary>
        PixelTopLeft
    }

    public static class CommonSpaces
    {
        /// <summary>The matrix that maps a space's units into the pixel rectangle <paramref name="area"/>.</summary>
        public static SKMatrix GetTransformation(CommonSpace space, SKRect area)
        {
            switch (space)
            {
                case CommonSpace.Normalized:
                    var scale = area.Height / 2f;
                    return SKMatrix.Concat(SKMatrix.CreateTranslation(area.MidX, area.MidY), SKMatrix.CreateScale(scale, scale));
                default:
                    return SKMatrix.CreateTranslation(area.Left, area.Top);
            }
        }
    }

    public enum VerticalTextAlignment { Top, Center, Baseline, Bottom }

    /// <summary>
    /// A paint that is never changed once made: the paint nodes make a changed copy. Paint gives the
    /// SkiaSharp paint to draw with (do not change it).
    /// </summary>
    public sealed class VaryingSKPaint
    {
        public VaryingSKPaint(SKPaint paint, VerticalTextAlignment verticalTextAlignment)
        {
            Paint = paint;
            VerticalTextAlignment = verticalTextAlignment;
        }

        /// <summary>White, anti-aliased fill; text size 0.12, in the editor's units of 100 pixels (the callers draw text with it there).</summary>
        public static VaryingSKPaint CreateDefault() =>
            new VaryingSKPaint(new SKPaint { IsAntialias = true, Color = SKColors.White, Style = SKPaintStyle.Fill, TextSize = 0.12f }, VerticalTextAlignment.Baseline);

        public SKPaint Paint { get; }
        public VerticalTextAlignment VerticalTextAlignment { get; }
        public float TextSize => Paint.TextSize;

        /// <summary>A copy of this paint with <paramref name="change"/> applied.</summary>
        public VaryingSKPaint With(Action<SKPaint> change)
        {
            var paint = Paint.Clone();
            change(paint);
            return new VaryingSKPaint(paint, VerticalTextAlignment);
        }

        public VaryingSKPaint WithVerticalTextAlignment(VerticalTextAlignment alignment) =>
            new VaryingSKPaint(Paint, alignment);

        public static SKColor ToSKColor(Color4 c) =>
            new SKColor(ToByte(c.R), ToByte(c.G), ToByte(c.B), ToByte(c.A));

        static byte ToByte(float v) => (byte)Math.Round(Math.Max(0f, Math.Min(1f, float.IsNaN(v) ? 0f : v)) * 255f);
    }
}
