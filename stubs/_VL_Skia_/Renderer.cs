// Stand-in for VL.Skia's Renderer node (generated namespace _VL_Skia_), the Console nodes and the
// library's assembly initializer. The Renderer node owns a SkiaRenderer window: made at Create (at
// the given bounds), drawn at each Update, closed at Dispose. Closing the window ends the node's
// drawing (and lets the host end once no window is left).
using System;
using System.Windows.Forms;
using VL.Core;
using VL.Core.CompilerServices;
using VL.Lib.IO;
using VL.Lib.IO.Notifications;
using VL.Skia;
using Xenko.Core.Mathematics;

namespace _VL_Skia_.Graphics.Skia
{
    public sealed class Renderer_QlNiVe8Z1csQJ3UtbvM2IC : VLObject, IDisposable
    {
        readonly SkiaRenderer form;

        Renderer_QlNiVe8Z1csQJ3UtbvM2IC(NodeContext context, SkiaRenderer form) : base(context, NewIdentity())
        {
            this.form = form;
        }

        /// <summary>Opens the window at <paramref name="Bounds_In"/> (shown at once when Visible, on top when AlwaysOnTop, without frame when Borderless).</summary>
        public static Renderer_QlNiVe8Z1csQJ3UtbvM2IC Create(System.Drawing.Rectangle Bounds_In, bool Visible_In, bool AlwaysOnTop_In, NodeContext Node_Context, bool Borderless_In)
        {
            var form = new SkiaRenderer
            {
                Text = "Renderer",
                StartPosition = FormStartPosition.Manual,
                Bounds = Bounds_In,
                TopMost = AlwaysOnTop_In,
                FormBorderStyle = Borderless_In ? FormBorderStyle.None : FormBorderStyle.Sizable,
            };
            if (Visible_In)
                form.Show();
            return new Renderer_QlNiVe8Z1csQJ3UtbvM2IC(Node_Context, form);
        }

        /// <summary>A renderer without window: draws nothing.</summary>
        public static Renderer_QlNiVe8Z1csQJ3UtbvM2IC CreateDefault() => new Renderer_QlNiVe8Z1csQJ3UtbvM2IC(NodeContext.Default, null);

        /// <summary>The window.</summary>
        public Renderer_QlNiVe8Z1csQJ3UtbvM2IC GetForm(out SkiaRenderer Form_Out)
        {
            Form_Out = form;
            return this;
        }

        /// <summary>The window's client area in pixels (origin top left).</summary>
        public Renderer_QlNiVe8Z1csQJ3UtbvM2IC ClientBounds(ref RectangleF ClientBounds_Out)
        {
            var size = form == null || form.IsDisposed ? System.Drawing.Size.Empty : form.GLControl.ClientSize;
            ClientBounds_Out = new RectangleF(0, 0, size.Width, size.Height);
            return this;
        }

        /// <summary>
        /// Draws Input in Space over Color (when Clear) and reports the frames per second. Disabled, it
        /// keeps the last picture. Visible shows (or hides) the window.
        /// </summary>
        public Renderer_QlNiVe8Z1csQJ3UtbvM2IC Update(ILayer Input_In, Color4 Color_In, bool Clear_In, CommonSpace Space_In, bool Visible_In, bool VSync_In, bool Enabled_In, out float Fps_Out)
        {
            Fps_Out = 0f;
            if (form == null || form.IsDisposed)
                return this;
            form.Layer = Input_In;
            form.ClearColor = VaryingSKPaint.ToSKColor(Color_In);
            form.Clear = Clear_In;
            form.Space = Space_In;
            form.GLControl.VSync = VSync_In;
            form.Visible = Visible_In;
            if (Enabled_In)
                form.Render();
            Fps_Out = form.Fps;
            return this;
        }

        public void Dispose()
        {
            if (form != null && !form.IsDisposed)
                form.Close();
        }
    }
}

namespace _VL_Skia_.Graphics.Skia.Console
{
    public static class _Operations_
    {
        public static global::VL.Skia.Console Create(NodeContext Node_Context) => new global::VL.Skia.Console();

        /// <summary>The console layer (put it in the layer tree to receive input), its mouse, keyboard and notifications.</summary>
        public static global::VL.Skia.Console Update(global::VL.Skia.Console Input_In, out ILayer Layer_Out, out IMouse Mouse_Out, out IKeyboard Keyboard_Out, out IObservable<INotification> Notifications_Out)
        {
            Layer_Out = Input_In;
            Mouse_Out = Input_In?.Mouse ?? (IMouse)Mouse.Empty;
            Keyboard_Out = Input_In?.Keyboard ?? (IKeyboard)Keyboard.Empty;
            Notifications_Out = Input_In?.Notifications ?? System.Reactive.Linq.Observable.Empty<INotification>();
            return Input_In;
        }
    }
}

namespace _VL_Skia_
{
    /// <summary>Registers the Skia library's nodes with the factory.</summary>
    public sealed class TTuiw20kKkCQVOiomg84XZInitializer : AssemblyInitializer<TTuiw20kKkCQVOiomg84XZInitializer>
    {
        protected override void RegisterServices(IVLFactory factory)
        {
            factory.RegisterType(typeof(Graphics.Skia.Renderer_QlNiVe8Z1csQJ3UtbvM2IC), "Renderer", "Graphics.Skia", null);
            factory.RegisterType(typeof(Graphics.Skia.Group_Spectral_R3dTESX62CMMHp8R1KPp2g), "Group (Spectral)", "Graphics.Skia", null);
            factory.RegisterType(typeof(Graphics.Skia.Group_TKtMtIW1WMIOfh4AlYkjTy), "Group", "Graphics.Skia", null);
            factory.RegisterType(typeof(Graphics.Skia.Panel_TzULq0vXArnMl5w42l5DlL), "Panel", "Graphics.Skia", null);
            factory.RegisterType(typeof(Graphics.Skia.Transform.TransformSRT_Oc7C6Oc4qP6M6mhsHRSy9b), "TransformSRT", "Graphics.Skia.Transform", null);
            factory.RegisterType(typeof(Graphics.Skia.Layers.Rectangle_Bounds_E6ivDQnMS0bN4nb4b4P4xb), "Rectangle (Bounds)", "Graphics.Skia.Layers", null);
            factory.RegisterType(typeof(Graphics.Skia.Layers.Rectangle_NZLp4ZR1FSRMM0lOmkBdfL), "Rectangle", "Graphics.Skia.Layers", null);
            factory.RegisterType(typeof(Graphics.Skia.Layers.Circle_IdhPJ2BB0SSMgNG96peSzB), "Circle", "Graphics.Skia.Layers", null);
            factory.RegisterType(typeof(Graphics.Skia.Layers.Line_Emz8jIgkgZZOHJmWLRi61c), "Line", "Graphics.Skia.Layers", null);
            factory.RegisterType(typeof(Graphics.Skia.Layers.Segment_GZna11iNZrnOZuKfkW1Equ), "Segment", "Graphics.Skia.Layers", null);
            factory.RegisterType(typeof(Graphics.Skia.Layers.DrawPath_B5wYA2D334kMvk12hQ0Bw9), "DrawPath", "Graphics.Skia.Layers", null);
            factory.RegisterType(typeof(Graphics.Skia.Layers.Text.Text_IDhaSC7EQyYLRW7vKwiIIb), "Text", "Graphics.Skia.Layers", null);
        }
    }
}
