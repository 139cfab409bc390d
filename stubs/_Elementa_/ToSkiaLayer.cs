// Stand-in for VL's Elementa ToSkiaLayer node (_Elementa_Core_.Elementa): turns an element tree into a
// VL.Skia layer. Each Update lays the tree out (with the given transformation and style sheet); the
// layer draws the tree with SkiaSharp and passes mouse notifications (mapped into the tree's units) on
// to the elements, which is how widgets get their clicks.
using System;
using System.Collections.Immutable;
using System.Windows.Forms;
using SkiaSharp;
using VL.Core;
using VL.Lib.IO.Notifications;
using VL.Skia;
using Xenko.Core.Mathematics;
using _Elementa_Core_.Elementa.Core.Advanced;
using _Elementa_Core_.Elementa.Core.Component.Advanced;
using _Elementa_Core_.Elementa.Core.Device.Advanced;
using _Elementa_Core_.Elementa.Core.Style;

namespace _Elementa_Core_.Elementa
{
    public class ToSkiaLayer_NWqgyuhQQTlP7ceJFFotDZ : VLObject, IDisposable
    {
        readonly ElementaLayer layer = new ElementaLayer();

        public ToSkiaLayer_NWqgyuhQQTlP7ceJFFotDZ(NodeContext context, uint identity) : base(context, identity) { }

        public static ToSkiaLayer_NWqgyuhQQTlP7ceJFFotDZ Create(NodeContext context) => new ToSkiaLayer_NWqgyuhQQTlP7ceJFFotDZ(context, NewIdentity());
        public static ToSkiaLayer_NWqgyuhQQTlP7ceJFFotDZ CreateDefault() => Create(NodeContext.Default);

        /// <summary>The layer stops drawing and taking input.</summary>
        public void Dispose() => layer.Set(null, Matrix.Identity, StyleSheet_R.Empty, false);

        /// <summary>
        /// Outputs: the layer; whether this tree is a root (not embedded in another Elementa tree); the mouse
        /// as the tree saw it; whether input arrived since the last update (so the tree needs redrawing);
        /// whether the mouse is over the tree; the keys held; the context components run with.
        /// </summary>
        public ToSkiaLayer_NWqgyuhQQTlP7ceJFFotDZ Update(IElementum_I Element_In, Matrix Transformation_In, bool Embedded_In, StyleSheet_R Style_Sheet_In, bool Visible_In,
            ref ILayer Layer_Out, ref bool Is_Root_Out, ref MouseState_C Mouse_State_Out, ref bool Need_To_Redraw_Out, ref bool Mouse_Hover_Out,
            ref KeyboardState_C Keyboard_State_Out, ref ComponentProcessorContext_C Context_Out)
        {
            var sheet = Style_Sheet_In ?? StyleSheet_R.Empty;
            layer.Set(Element_In, Transformation_In, sheet, Visible_In);
            Layer_Out = layer;
            Is_Root_Out = !Embedded_In;
            Mouse_State_Out = new MouseState_C(layer.MousePosition, layer.PressedButtons);
            Need_To_Redraw_Out = layer.TakeInputArrived();
            Mouse_Hover_Out = Element_In != null && Element_In.Bounds.Contains(layer.MousePosition);
            Keyboard_State_Out = new KeyboardState_C(layer.PressedKeys);
            Context_Out = new ComponentProcessorContext_C(Element_In, sheet);
            return this;
        }

        /// <summary>The layer of one ToSkiaLayer node: draws its tree and hands it the mouse.</summary>
        sealed class ElementaLayer : ILayer
        {
            IElementum_I root;
            StyleSheet_R sheet = StyleSheet_R.Empty;
            SKMatrix matrix = SKMatrix.Identity;
            bool visible;
            bool inputArrived;

            public Vector2 MousePosition { get; private set; }
            public MouseButtons PressedButtons { get; private set; }
            public ImmutableHashSet<Keys> PressedKeys { get; private set; } = ImmutableHashSet<Keys>.Empty;

            public void Set(IElementum_I root, Matrix transformation, StyleSheet_R sheet, bool visible)
            {
                this.root = root;
                this.sheet = sheet;
                this.visible = visible;
                // A 2D transformation (scale, rotation, translation) of the row-vector convention.
                matrix = transformation == Matrix.Zero ? SKMatrix.Identity : new SKMatrix
                {
                    ScaleX = transformation.M11, SkewX = transformation.M21, TransX = transformation.M41,
                    SkewY = transformation.M12, ScaleY = transformation.M22, TransY = transformation.M42,
                    Persp0 = 0, Persp1 = 0, Persp2 = 1
                };
                Layout();
            }

            void Layout()
            {
                if (root == null)
                    return;
                root.Measure(sheet);
                root.Arrange(Vector2.Zero);
            }

            public bool TakeInputArrived()
            {
                var arrived = inputArrived;
                inputArrived = false;
                return arrived;
            }

            public void Render(CallerInfo caller)
            {
                if (!visible || root == null || caller.Canvas == null)
                    return;
                var canvas = caller.Canvas;
                canvas.Save();
                canvas.SetMatrix(SKMatrix.Concat(caller.Transformation, matrix));
                root.Draw(canvas, sheet);
                canvas.Restore();
            }

            public bool Notify(INotification notification, CallerInfo caller)
            {
                if (!visible || root == null)
                    return false;
                switch (notification)
                {
                    case MouseNotification mouse:
                        var local = caller.Transformed(matrix).ToLocal(mouse.Position);
                        MousePosition = local;
                        ElementaMouseKind kind;
                        switch (mouse.Kind)
                        {
                            case MouseNotificationKind.MouseDown: kind = ElementaMouseKind.Down; PressedButtons |= mouse.Buttons; break;
                            case MouseNotificationKind.MouseUp: kind = ElementaMouseKind.Up; PressedButtons &= ~mouse.Buttons; break;
                            case MouseNotificationKind.MouseMove: kind = ElementaMouseKind.Move; break;
                            default: return false;
                        }
                        inputArrived = true;
                        // Lay out again first: the tree may have changed since the last update.
                        Layout();
                        return root.Mouse(new ElementaMouse(kind, local, mouse.Buttons));
                    case KeyNotification key:
                        if (key.Kind == KeyNotificationKind.KeyDown)
                            PressedKeys = PressedKeys.Add(key.KeyCode);
                        else if (key.Kind == KeyNotificationKind.KeyUp)
                            PressedKeys = PressedKeys.Remove(key.KeyCode);
                        return false;
                }
                return false;
            }
        }
    }

    public static class ToSkiaLayerOutExtensions
    {
        /// <summary>The same node update for callers that take the outputs as out arguments.</summary>
        public static ToSkiaLayer_NWqgyuhQQTlP7ceJFFotDZ Update(this ToSkiaLayer_NWqgyuhQQTlP7ceJFFotDZ node, IElementum_I Element_In, Matrix Transformation_In, bool Embedded_In, StyleSheet_R Style_Sheet_In, bool Visible_In,
            out ILayer Layer_Out, out bool Is_Root_Out, out MouseState_C Mouse_State_Out, out bool Need_To_Redraw_Out, out bool Mouse_Hover_Out,
            out KeyboardState_C Keyboard_State_Out, out ComponentProcessorContext_C Context_Out)
        {
            Layer_Out = null; Is_Root_Out = false; Mouse_State_Out = null; Need_To_Redraw_Out = false; Mouse_Hover_Out = false; Keyboard_State_Out = null; Context_Out = null;
            return node.Update(Element_In, Transformation_In, Embedded_In, Style_Sheet_In, Visible_In, ref Layer_Out, ref Is_Root_Out, ref Mouse_State_Out,
                ref Need_To_Redraw_Out, ref Mouse_Hover_Out, ref Keyboard_State_Out, ref Context_Out);
        }
    }
}
