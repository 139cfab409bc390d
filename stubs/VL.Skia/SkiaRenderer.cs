// Stand-in for VL.Skia's SkiaRenderer: the renderer window. A plain WinForms Form whose first child
// control is the OpenTK.GLControl stand-in (filling the window). Each Render() draws the layer
// through a SkiaSharp raster surface into a System.Drawing Bitmap that the GL control shows.
// WinForms mouse and keyboard events become notifications: the layer gets them (positions in window
// pixels) and the window's Mouse/Keyboard keep the device state (positions in the window's space).
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using OpenTK;
using SkiaSharp;
using VL.Lib.IO;
using VL.Lib.IO.Notifications;
using Xenko.Core.Mathematics;

namespace VL.Skia
{
    public class SkiaRenderer : Form
    {
        readonly GLControl control;
        readonly Stopwatch clock = Stopwatch.StartNew();
        Bitmap bitmap;
        double lastFrame;

        public SkiaRenderer()
        {
            KeyPreview = true;
            control = new GLControl { Dock = DockStyle.Fill };
            Controls.Add(control);
            control.Paint += (s, e) =>
            {
                if (bitmap != null)
                    e.Graphics.DrawImageUnscaled(bitmap, 0, 0);
            };
            control.Resize += (s, e) => Render();
            control.MouseDown += (s, e) => Send(MouseNotificationKind.MouseDown, e.Location, e.Button, 0);
            control.MouseUp += (s, e) => Send(MouseNotificationKind.MouseUp, e.Location, e.Button, 0);
            control.MouseMove += (s, e) => Send(MouseNotificationKind.MouseMove, e.Location, e.Button, 0);
            control.MouseWheel += (s, e) => Send(MouseNotificationKind.MouseWheel, e.Location, e.Button, e.Delta);
            control.PreviewKeyDown += (s, e) => e.IsInputKey = true;   // arrows and Tab reach KeyDown (not taken as dialog keys)
            KeyDown += (s, e) => Send(new KeyNotification(KeyNotificationKind.KeyDown, e.KeyCode, '\0', this));
            KeyUp += (s, e) => Send(new KeyNotification(KeyNotificationKind.KeyUp, e.KeyCode, '\0', this));
            KeyPress += (s, e) => Send(new KeyNotification(KeyNotificationKind.KeyPress, Keys.None, e.KeyChar, this));
            Deactivate += (s, e) => Keyboard.ReleaseAll();
        }

        /// <summary>What is drawn.</summary>
        public ILayer Layer { get; set; }
        /// <summary>The space the layer is drawn in (and the Mouse reports positions in).</summary>
        public CommonSpace Space { get; set; } = CommonSpace.PixelTopLeft;
        public SKColor ClearColor { get; set; } = SKColors.Black;
        public bool Clear { get; set; } = true;
        /// <summary>Frames drawn per second, measured between the last two Render calls.</summary>
        public float Fps { get; private set; }

        /// <summary>The mouse over this window, positions in the window's Space (Normalized: +Y up).</summary>
        public Mouse Mouse { get; } = new Mouse();
        public Keyboard Keyboard { get; } = new Keyboard();

        /// <summary>The GL control that shows the picture (Controls[0]).</summary>
        public GLControl GLControl => control;

        SKRect Viewport => new SKRect(0, 0, control.ClientSize.Width, control.ClientSize.Height);
        SKMatrix SpaceTransformation => CommonSpaces.GetTransformation(Space, Viewport);

        /// <summary>Draws the layer into the window's picture.</summary>
        public void Render()
        {
            if (IsDisposed)
                return;
            var width = Math.Max(1, control.ClientSize.Width);
            var height = Math.Max(1, control.ClientSize.Height);
            if (bitmap == null || bitmap.Width != width || bitmap.Height != height)
            {
                bitmap?.Dispose();
                bitmap = new Bitmap(width, height, PixelFormat.Format32bppPArgb);
            }
            var data = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format32bppPArgb);
            try
            {
                var info = new SKImageInfo(width, height, SKColorType.Bgra8888, SKAlphaType.Premul);
                using (var surface = SKSurface.Create(info, data.Scan0, data.Stride))
                {
                    var canvas = surface.Canvas;
                    if (Clear)
                        canvas.Clear(ClearColor);
                    new CallerInfo(canvas, Viewport, SpaceTransformation).Render(Layer);
                    canvas.Flush();
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            var now = clock.Elapsed.TotalSeconds;
            if (now > lastFrame)
                Fps = (float)(1.0 / (now - lastFrame));
            lastFrame = now;
            control.Invalidate();
        }

        void Send(MouseNotificationKind kind, Point location, MouseButtons buttons, int wheelDelta)
        {
            var size = control.ClientSize;
            var pixel = new MouseNotification(kind, new Vector2(location.X, location.Y), new Vector2(size.Width, size.Height), buttons, wheelDelta, this);
            var space = new CallerInfo(null, Viewport, SpaceTransformation);
            var position = space.ToLocal(pixel.Position);
            // The device's Normalized positions have +Y up (its callers flip them by (1, -1) to draw).
            if (Space == CommonSpace.Normalized)
                position.Y = -position.Y;
            Mouse.Push(pixel.WithPosition(position, pixel.ClientArea));
            Layer?.Notify(pixel, space);
        }

        void Send(KeyNotification key)
        {
            Keyboard.Push(key);
            Layer?.Notify(key, new CallerInfo(null, Viewport, SpaceTransformation));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                bitmap?.Dispose();
            base.Dispose(disposing);
        }
    }
}
