// Stand-in for VL.Skia's Group, Panel and TransformSRT nodes (generated namespace _VL_Skia_): layers
// made of other layers. A group draws its layers in order and notifies them from the top one down
// until one handles the notification; a panel draws a layer in a space laid into a rectangle; a
// transform draws a layer scaled, rotated and moved.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SkiaSharp;
using VL.Core;
using VL.Lib.Collections;
using VL.Lib.IO.Notifications;
using VL.Skia;
using Xenko.Core.Mathematics;

namespace _VL_Skia_
{
    public sealed class GroupLayer : ILayer
    {
        readonly ILayer[] layers;

        public GroupLayer(IEnumerable<ILayer> layers)
        {
            this.layers = (layers ?? Enumerable.Empty<ILayer>()).Where(l => l != null).ToArray();
        }

        public void Render(CallerInfo caller)
        {
            foreach (var layer in layers)
                caller.Render(layer);
        }

        public bool Notify(INotification notification, CallerInfo caller)
        {
            for (int i = layers.Length - 1; i >= 0; i--)
                if (layers[i].Notify(notification, caller))
                    return true;
            return false;
        }
    }

    /// <summary>Draws and notifies a layer with its own matrix (layer units to the caller's units).</summary>
    public sealed class TransformLayer : ILayer
    {
        readonly ILayer input;
        readonly SKMatrix matrix;

        public TransformLayer(ILayer input, SKMatrix matrix)
        {
            this.input = input;
            this.matrix = matrix;
        }

        public void Render(CallerInfo caller) => caller.Transformed(matrix).Render(input);

        public bool Notify(INotification notification, CallerInfo caller) =>
            input != null && input.Notify(notification, caller.Transformed(matrix));
    }

    /// <summary>Group node shared code: a new group layer whenever the input collection (or its items) changes.</summary>
    public abstract class GroupNode : LayerNode
    {
        protected GroupNode(NodeContext context) : base(context) { }

        protected ILayer Group(IEnumerable<ILayer> input, bool enabled)
        {
            var items = (input ?? Enumerable.Empty<ILayer>()).ToArray();
            var key = new object[items.Length];
            Array.Copy(items, key, items.Length);
            return Output(enabled, key, () => new GroupLayer(items));
        }
    }
}

namespace _VL_Skia_.Graphics.Skia
{
    /// <summary>Group (spectral): any number of layers drawn in order.</summary>
    public sealed class Group_Spectral_R3dTESX62CMMHp8R1KPp2g : GroupNode
    {
        Group_Spectral_R3dTESX62CMMHp8R1KPp2g(NodeContext context) : base(context) { }
        public static Group_Spectral_R3dTESX62CMMHp8R1KPp2g Create(NodeContext context) => new Group_Spectral_R3dTESX62CMMHp8R1KPp2g(context);
        public static Group_Spectral_R3dTESX62CMMHp8R1KPp2g CreateDefault() => new Group_Spectral_R3dTESX62CMMHp8R1KPp2g(NodeContext.Default);

        public Group_Spectral_R3dTESX62CMMHp8R1KPp2g Update(IEnumerable<ILayer> Input_In, bool Enabled_In, out ILayer Output_Out)
        {
            Output_Out = Group(Input_In, Enabled_In);
            return this;
        }

        public Group_Spectral_R3dTESX62CMMHp8R1KPp2g Update(Spread<ILayer> Input_In, bool Enabled_In, out ILayer Output_Out)
        {
            Output_Out = Group(Input_In, Enabled_In);
            return this;
        }
    }

    /// <summary>Group: a spread of layers drawn in order.</summary>
    public sealed class Group_TKtMtIW1WMIOfh4AlYkjTy : GroupNode
    {
        Group_TKtMtIW1WMIOfh4AlYkjTy(NodeContext context) : base(context) { }
        public static Group_TKtMtIW1WMIOfh4AlYkjTy Create(NodeContext context) => new Group_TKtMtIW1WMIOfh4AlYkjTy(context);
        public static Group_TKtMtIW1WMIOfh4AlYkjTy CreateDefault() => new Group_TKtMtIW1WMIOfh4AlYkjTy(NodeContext.Default);

        public Group_TKtMtIW1WMIOfh4AlYkjTy Update(Spread<ILayer> Input_In, bool Enabled_In, out ILayer Output_Out)
        {
            Output_Out = Group(Input_In, Enabled_In);
            return this;
        }
    }

    /// <summary>
    /// Panel: draws Input laid into Bounds (in the caller's units), the origin at the rectangle's top
    /// left and the caller's units kept, in either space: the callers lay their input out that way
    /// (Panels: PixelTopLeft, pixel rectangles; MenuBar: Normalized, the timecode at 0..1 x 0..0.25 and
    /// the plugins from x 1 and 4, in editor units under a bar 0.25 high). With Fill set the rectangle
    /// is first filled with the background color; Background is drawn under Input in the same space;
    /// with Clip set nothing is drawn outside the rectangle. Notifications reach Input (positions in
    /// the panel's space); mouse notifications only inside the rectangle, or while buttons pressed
    /// inside it are held, so a drag that leaves the panel still moves and ends there.
    /// </summary>
    public sealed class Panel_TzULq0vXArnMl5w42l5DlL : LayerNode
    {
        MouseButtons held;

        Panel_TzULq0vXArnMl5w42l5DlL(NodeContext context) : base(context) { }
        public static Panel_TzULq0vXArnMl5w42l5DlL Create(NodeContext context) => new Panel_TzULq0vXArnMl5w42l5DlL(context);
        public static Panel_TzULq0vXArnMl5w42l5DlL CreateDefault() => new Panel_TzULq0vXArnMl5w42l5DlL(NodeContext.Default);

        public Panel_TzULq0vXArnMl5w42l5DlL Update(RectangleF Bounds_In, ILayer Input_In, bool Fill_In, CommonSpace Space_In, bool Clip_In, Color4 BackgroundColor_In, ILayer Background_In, out ILayer Output_Out)
        {
            Output_Out = Output(true, new object[] { Bounds_In, Input_In, Fill_In, Space_In, Clip_In, BackgroundColor_In, Background_In },
                () => new PanelLayer(this, LayerHelpers.ToSKRect(Bounds_In), Input_In, Fill_In, Space_In, Clip_In, VaryingSKPaint.ToSKColor(BackgroundColor_In), Background_In));
            return this;
        }

        sealed class PanelLayer : ILayer
        {
            readonly SKRect bounds;
            readonly ILayer input, background;
            readonly bool fill, clip;
            readonly SKMatrix space;
            readonly SKPaint fillPaint;
            readonly Panel_TzULq0vXArnMl5w42l5DlL node;

            public PanelLayer(Panel_TzULq0vXArnMl5w42l5DlL node, SKRect bounds, ILayer input, bool fill, CommonSpace space, bool clip, SKColor color, ILayer background)
            {
                this.node = node;
                this.bounds = bounds;
                this.input = input;
                this.fill = fill;
                this.clip = clip;
                this.background = background;
                this.space = CommonSpaces.GetTransformation(CommonSpace.PixelTopLeft, bounds);
                fillPaint = new SKPaint { Color = color, Style = SKPaintStyle.Fill };
            }

            public void Render(CallerInfo caller)
            {
                var canvas = caller.Canvas;
                canvas.Save();
                if (clip)
                    canvas.ClipRect(bounds);
                if (fill)
                    canvas.DrawRect(bounds, fillPaint);
                var inner = caller.Transformed(space);
                inner.Render(background);
                inner.Render(input);
                canvas.Restore();
            }

            public bool Notify(INotification notification, CallerInfo caller)
            {
                if (notification is MouseNotification mouse)
                {
                    var local = caller.ToLocal(mouse.Position);
                    if (node.held == MouseButtons.None && !bounds.Contains(local.X, local.Y))
                        return false;
                    if (mouse.Kind == MouseNotificationKind.MouseDown)
                        node.held |= mouse.Buttons;
                    else if (mouse.Kind == MouseNotificationKind.MouseUp)
                        node.held &= ~mouse.Buttons;
                }
                var inner = caller.Transformed(space);
                return (input != null && input.Notify(notification, inner)) || (background != null && background.Notify(notification, inner));
            }
        }
    }
}

namespace _VL_Skia_.Graphics.Skia.Transform
{
    /// <summary>TransformSRT: the input scaled, then rotated (in full turns), then moved.</summary>
    public sealed class TransformSRT_Oc7C6Oc4qP6M6mhsHRSy9b : LayerNode
    {
        TransformSRT_Oc7C6Oc4qP6M6mhsHRSy9b(NodeContext context) : base(context) { }
        public static TransformSRT_Oc7C6Oc4qP6M6mhsHRSy9b Create(NodeContext context) => new TransformSRT_Oc7C6Oc4qP6M6mhsHRSy9b(context);
        public static TransformSRT_Oc7C6Oc4qP6M6mhsHRSy9b CreateDefault() => new TransformSRT_Oc7C6Oc4qP6M6mhsHRSy9b(NodeContext.Default);

        public TransformSRT_Oc7C6Oc4qP6M6mhsHRSy9b Update(ILayer Input_In, Vector2 Scaling_In, float Rotation_In, Vector2 Translation_In, out ILayer Output_Out)
        {
            Output_Out = Output(Input_In != null, new object[] { Input_In, Scaling_In, Rotation_In, Translation_In }, () =>
            {
                var matrix = SKMatrix.Concat(
                    SKMatrix.CreateTranslation(Translation_In.X, Translation_In.Y),
                    SKMatrix.Concat(SKMatrix.CreateRotation(Rotation_In * 2f * (float)Math.PI), SKMatrix.CreateScale(Scaling_In.X, Scaling_In.Y)));
                return new TransformLayer(Input_In, matrix);
            });
            return this;
        }
    }
}
