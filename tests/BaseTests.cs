/*
 * Checks two Skia nodes: the VSync node, which acts on the GLControl inside a SkiaRenderer, and
 * the multistyle rectangle node, whose layer Draw renders and samples at three pixels. Each test
 * threads the node returned by Update into the next call.
 */
using OpenTK;
using SkiaSharp;
using VL.Core;
using VL.Skia;
using Xenko.Core.Mathematics;
using Xunit;
using _Lorrafen_sellavex_.sellavex.Skia;
using _VL_Skia_Utils_.Graphics.Skia.Utils;

public class BaseTests
{
    [Fact]
    public void VSyncIsSetOnTheGLControlOnlyWhenTheFlagChanges()
    {
        using (var renderer = new SkiaRenderer())
        {
            var glControl = (GLControl)renderer.Controls[0];
            var node = VSync_MPC2hDpGifCOc6YsAoB4VJ.Create(NodeContext.Default);
            node = node.Update(renderer, true, out var passedOn);
            Assert.Same(renderer, passedOn);
            Assert.True(glControl.VSync);
            // Resetting VSync by hand and updating with the same true flag shows the node leaves
            // the control alone while the flag is unchanged; false and then true is a change, so
            // VSync is set again.
            glControl.VSync = false;
            node = node.Update(renderer, true, out _);
            Assert.False(glControl.VSync);
            node = node.Update(renderer, false, out _);
            node.Update(renderer, true, out _);
            Assert.True(glControl.VSync);
        }
    }

    static SKColor[] Draw(ILayer layer)
    {
        using (var surface = SKSurface.Create(new SKImageInfo(20, 20)))
        {
            surface.Canvas.Clear(SKColors.Transparent);
            // The identity matrix and the full 20x20 rectangle make layer coordinates equal
            // surface pixels.
            new CallerInfo(surface.Canvas, new SKRect(0, 0, 20, 20), SKMatrix.Identity).Render(layer);
            using (var image = surface.Snapshot())
            using (var bitmap = SKBitmap.FromImage(image))
                return new[] { bitmap.GetPixel(10, 10), bitmap.GetPixel(2, 10), bitmap.GetPixel(0, 0) };
        }
    }

    [Fact]
    public void RectangleMultistyleDrawsOneRectanglePerPaint()
    {
        var fill = new VaryingSKPaint(new SKPaint { Color = SKColors.Red, Style = SKPaintStyle.Fill }, VerticalTextAlignment.Baseline);
        var stroke = new VaryingSKPaint(new SKPaint { Color = SKColors.Blue, Style = SKPaintStyle.Stroke, StrokeWidth = 2 }, VerticalTextAlignment.Baseline);
        var node = Rectangle_Multistyle_HmbGMfwJpwyNRdOvpARimr.Create(NodeContext.Default);
        var bounds = new RectangleF(2, 2, 16, 16);

        node = node.Update(bounds, new[] { fill, stroke }, true, out var layer);
        // The bounds span 2..18. The centre lies in the red fill, (2,10) lies on the left edge
        // where the 2-pixel blue stroke covers the fill, and (0,0) stays clear.
        Assert.Equal(new[] { SKColors.Red, SKColors.Blue, SKColors.Empty }, Draw(layer));

        // With the enable flag false the layer paints nothing.
        node.Update(bounds, new[] { fill, stroke }, false, out var disabled);
        Assert.Equal(new[] { SKColors.Empty, SKColors.Empty, SKColors.Empty }, Draw(disabled));
    }
}
