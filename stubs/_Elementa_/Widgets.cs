// Stand-in for VL's Elementa widgets (_Elementa_Widgets_Bang_, _Elementa_Widgets_Toggle_,
// _Elementa_Widgets_Value_, _Elementa_Widgets_Label_, _Elementa_Widgets_StylableObject_): each widget node
// is itself the element it puts into the tree. Clicks arrive from the layer (see ToSkiaLayer.cs) between
// frames and show up in the next Update: a Bang fires (its flag is true for that update and its
// observable gets the click count), a Toggle flips, a Value takes the value under the mouse while
// dragging. Label shows text in a box of its size above an element; StyleableText shows text in a box.
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Windows.Forms;
using SkiaSharp;
using VL.Core;
using VL.Lib.Collections;
using Xenko.Core.Mathematics;
using _Elementa_Core_.Elementa.Core.Advanced;
using _Elementa_Core_.Elementa.Core.Component.Advanced;
using _Elementa_Core_.Elementa.Core.Style;

namespace _Elementa_Widgets_Bang_.Elementa.Widgets
{
    /// <summary>A button: fires once per click.</summary>
    public class Bang_C : Elementum, IDisposable
    {
        readonly Subject<int> onClick = new Subject<int>();
        readonly IObservable<int> onClickOut;
        int pendingClicks, clickCount;
        bool pressed, firedThisFrame;

        public Bang_C(NodeContext context) { onClickOut = onClick.AsObservable(); }

        protected override string StyleName => "Bang";

        public static Bang_C Create(NodeContext context) => new Bang_C(context);
        public static Bang_C CreateDefault() => Create(NodeContext.Default);

        public void Dispose() => onClick.OnCompleted();

        /// <summary>
        /// Outputs the clicks (the running click count) and whether it was clicked since the last update.
        /// Option_1/Option_2 are not used by this stand-in (every caller passes false). Enabled off ignores
        /// the mouse.
        /// </summary>
        public Bang_C Update(Vector2 Position_In, Vector2 Size_In, Vector2 Flexibility_In, Vector2 Min_Size_In, Vector2 Max_Size_In,
            bool Option_1_In, bool Option_2_In, Spread<IComponent_I> Components_In, bool Enabled_In, ref IObservable<int> On_Click_Out, ref bool Value_Out)
        {
            SetLayout(Position_In, Size_In, Min_Size_In, Max_Size_In);
            Enabled = Enabled_In;
            firedThisFrame = pendingClicks > 0;
            for (; pendingClicks > 0; pendingClicks--)
                onClick.OnNext(++clickCount);
            On_Click_Out = onClickOut;
            Value_Out = firedThisFrame;
            return this;
        }

        public override bool Mouse(ElementaMouse e)
        {
            base.Mouse(e);
            if (e.Kind == ElementaMouseKind.Up)
                pressed = false;
            if (!Enabled || e.Kind != ElementaMouseKind.Down || !Hovered || (e.Buttons & MouseButtons.Left) == 0)
                return false;
            pressed = true;
            pendingClicks++;
            return true;
        }

        public override void Draw(SKCanvas canvas, StyleSheet_R sheet)
        {
            var style = StyleOf(sheet);
            DrawBackground(canvas, style);
            if (pressed || firedThisFrame)
            {
                var r = Bounds;
                var inset = Math.Min(r.Width, r.Height) * 0.2f;
                canvas.DrawRect(new SKRect(r.Left + inset, r.Top + inset, r.Right - inset, r.Bottom - inset), style.ForegroundHighlight.Paint);
            }
        }
    }

    public static class BangOutExtensions
    {
        /// <summary>The same update for callers that take the outputs as out arguments.</summary>
        public static Bang_C Update(this Bang_C bang, Vector2 Position_In, Vector2 Size_In, Vector2 Flexibility_In, Vector2 Min_Size_In, Vector2 Max_Size_In,
            bool Option_1_In, bool Option_2_In, Spread<IComponent_I> Components_In, bool Enabled_In, out IObservable<int> On_Click_Out, out bool Value_Out)
        {
            On_Click_Out = null;
            Value_Out = false;
            return bang.Update(Position_In, Size_In, Flexibility_In, Min_Size_In, Max_Size_In, Option_1_In, Option_2_In, Components_In, Enabled_In, ref On_Click_Out, ref Value_Out);
        }
    }
}

namespace _Elementa_Widgets_Toggle_.Elementa.Widgets
{
    /// <summary>A switch: a click flips it; a changed Value input sets it.</summary>
    public class Toggle_C : Elementum, IDisposable
    {
        readonly Subject<bool> valueChanged = new Subject<bool>();
        readonly IObservable<bool> valueChangedOut;
        bool value, hasInput, lastInput;
        int pendingFlips;

        public Toggle_C(NodeContext context) { valueChangedOut = valueChanged.AsObservable(); }

        protected override string StyleName => "Toggle";

        public static Toggle_C Create(NodeContext context) => new Toggle_C(context);
        public static Toggle_C CreateDefault() => Create(NodeContext.Default);

        public void Dispose() => valueChanged.OnCompleted();

        /// <summary>
        /// Value_In sets the toggle whenever it changes (and on the first update). Outputs the values the user
        /// clicked to, and the toggle's value. Option_1/Option_2 are not used by this stand-in (every caller
        /// passes false). Enabled off ignores the mouse.
        /// </summary>
        public Toggle_C Update(Vector2 Position_In, Vector2 Size_In, Vector2 Flexibility_In, Vector2 Min_Size_In, Vector2 Max_Size_In,
            bool Value_In, bool Option_1_In, bool Option_2_In, Spread<IComponent_I> Components_In, bool Enabled_In, ref IObservable<bool> Value_Changed_Out, ref bool Value_Out)
        {
            SetLayout(Position_In, Size_In, Min_Size_In, Max_Size_In);
            Enabled = Enabled_In;
            if (!hasInput || Value_In != lastInput)
                value = Value_In;
            hasInput = true;
            lastInput = Value_In;
            for (; pendingFlips > 0; pendingFlips--)
            {
                value = !value;
                valueChanged.OnNext(value);
            }
            Value_Changed_Out = valueChangedOut;
            Value_Out = value;
            return this;
        }

        public override bool Mouse(ElementaMouse e)
        {
            base.Mouse(e);
            if (!Enabled || e.Kind != ElementaMouseKind.Down || !Hovered || (e.Buttons & MouseButtons.Left) == 0)
                return false;
            pendingFlips++;
            return true;
        }

        public override void Draw(SKCanvas canvas, StyleSheet_R sheet)
        {
            var style = StyleOf(sheet);
            DrawBackground(canvas, style);
            // The value shows what the next update will output, so a click is visible at once.
            if ((value ^ (pendingFlips % 2 == 1)) && style.ForegroundFillEnabled)
            {
                var r = Bounds;
                var inset = Math.Min(r.Width, r.Height) * 0.2f;
                canvas.DrawRect(new SKRect(r.Left + inset, r.Top + inset, r.Right - inset, r.Bottom - inset), (Hovered ? style.ForegroundHighlight : style.ForegroundFill).Paint);
            }
        }
    }

    public static class ToggleOutExtensions
    {
        /// <summary>The same update for callers that take the outputs as out arguments.</summary>
        public static Toggle_C Update(this Toggle_C toggle, Vector2 Position_In, Vector2 Size_In, Vector2 Flexibility_In, Vector2 Min_Size_In, Vector2 Max_Size_In,
            bool Value_In, bool Option_1_In, bool Option_2_In, Spread<IComponent_I> Components_In, bool Enabled_In, out IObservable<bool> Value_Changed_Out, out bool Value_Out)
        {
            Value_Changed_Out = null;
            Value_Out = false;
            return toggle.Update(Position_In, Size_In, Flexibility_In, Min_Size_In, Max_Size_In, Value_In, Option_1_In, Option_2_In, Components_In, Enabled_In, ref Value_Changed_Out, ref Value_Out);
        }
    }
}

namespace _Elementa_Widgets_Value_.Elementa.Widgets
{
    /// <summary>A slider: pressing and dragging sets the value from the mouse's x across the widget.</summary>
    public class Value_C : Elementum, IDisposable
    {
        readonly Subject<float> valueChanged = new Subject<float>();
        readonly IObservable<float> valueChangedOut;
        float value, min, max = 1, step;
        bool hasInput, dragging;
        float lastInput;
        float? pending;

        public Value_C(NodeContext context) { valueChangedOut = valueChanged.AsObservable(); }

        protected override string StyleName => "Value";

        public static Value_C Create(NodeContext context) => new Value_C(context);
        public static Value_C CreateDefault() => Create(NodeContext.Default);

        public void Dispose() => valueChanged.OnCompleted();

        /// <summary>
        /// Value_In sets the value whenever it changes (and on the first update). Edits stay within
        /// Minimum..Maximum and snap to Step when Step is above 0. Outputs the values the user dragged to,
        /// and the value. The Option pins are not used by this stand-in (every caller passes false).
        /// </summary>
        public Value_C Update(Vector2 Position_In, Vector2 Size_In, Vector2 Flexibility_In, Vector2 Min_Size_In, Vector2 Max_Size_In,
            bool Option_1_In, bool Option_2_In, float Value_In, float Minimum_In, float Maximum_In, bool Option_3_In, bool Option_4_In, float Step_In,
            Spread<IComponent_I> Components_In, bool Enabled_In, ref IObservable<float> Value_Changed_Out, ref float Value_Out)
        {
            SetLayout(Position_In, Size_In, Min_Size_In, Max_Size_In);
            Enabled = Enabled_In;
            min = Minimum_In;
            max = Maximum_In;
            step = Step_In;
            if (!hasInput || Value_In != lastInput)
                value = Value_In;
            hasInput = true;
            lastInput = Value_In;
            if (pending.HasValue)
            {
                value = pending.Value;
                pending = null;
                valueChanged.OnNext(value);
            }
            Value_Changed_Out = valueChangedOut;
            Value_Out = value;
            return this;
        }

        float ValueAt(float x)
        {
            var t = Bounds.Width > 0 ? (x - Bounds.X) / Bounds.Width : 0;
            var v = min + Math.Max(0, Math.Min(1, t)) * (max - min);
            if (step > 0)
                v = min + (float)Math.Round((v - min) / step) * step;
            return v;
        }

        public override bool Mouse(ElementaMouse e)
        {
            base.Mouse(e);
            if (!Enabled)
                return false;
            switch (e.Kind)
            {
                case ElementaMouseKind.Down:
                    if (!Hovered || (e.Buttons & MouseButtons.Left) == 0)
                        return false;
                    dragging = true;
                    pending = ValueAt(e.Position.X);
                    return true;
                case ElementaMouseKind.Move:
                    if (!dragging)
                        return false;
                    pending = ValueAt(e.Position.X);
                    return true;
                default:
                    var used = dragging;
                    dragging = false;
                    return used;
            }
        }

        public override void Draw(SKCanvas canvas, StyleSheet_R sheet)
        {
            var style = StyleOf(sheet);
            DrawBackground(canvas, style);
            var shown = pending ?? value;
            var r = Bounds;
            var t = max != min ? Math.Max(0, Math.Min(1, (shown - min) / (max - min))) : 0;
            if (style.ForegroundFillEnabled)
                canvas.DrawRect(new SKRect(r.Left, r.Top, r.Left + r.Width * t, r.Bottom), (dragging ? style.ForegroundHighlight : style.ForegroundFill).Paint);
            if (style.TextEnabled)
                DrawText(canvas, shown.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), style.Text.Paint, Math.Min(style.Text.TextSize, r.Height * 0.8f), r, true);
        }
    }
}

namespace _Elementa_Widgets_Label_.Elementa.Widgets
{
    /// <summary>Puts a text in a box of the label's size above an element (the element below the box).</summary>
    public class Label_B8Zp6x6JOPyMw2Jx2sNO8v : VLObject, IDisposable
    {
        readonly LabelElementum element = new LabelElementum();

        public Label_B8Zp6x6JOPyMw2Jx2sNO8v(NodeContext context, uint identity) : base(context, identity) { }

        public static Label_B8Zp6x6JOPyMw2Jx2sNO8v Create(NodeContext context) => new Label_B8Zp6x6JOPyMw2Jx2sNO8v(context, NewIdentity());
        public static Label_B8Zp6x6JOPyMw2Jx2sNO8v CreateDefault() => Create(NodeContext.Default);

        /// <summary>The node holds no resources of its own.</summary>
        public void Dispose() { }

        /// <summary>Style Name picks the text style from the sheet; Visible off hides the text.</summary>
        public Label_B8Zp6x6JOPyMw2Jx2sNO8v Update(IElementum_I Input_In, float Text_Size_In, Vector2 Size_In, Vector2 Flexibility_In, string Text_In, string Style_Name_In, bool Visible_In, ref IElementum_I Output_Out)
        {
            element.Set(Input_In, Text_Size_In, Size_In, Text_In, Style_Name_In, Visible_In);
            Output_Out = element;
            return this;
        }

        sealed class LabelElementum : ContainerElementum
        {
            IElementum_I input;
            float textSize;
            string text, styleName;
            bool visible;
            Vector2 inputSize, size;

            protected override string StyleName => string.IsNullOrEmpty(styleName) ? "Label" : styleName;

            public void Set(IElementum_I input, float textSize, Vector2 size, string text, string styleName, bool visible)
            {
                this.input = input;
                Children = input != null ? new[] { input } : new IElementum_I[0];
                this.textSize = textSize;
                this.text = text ?? "";
                this.styleName = styleName;
                this.visible = visible;
                this.size = size;
                SetLayout(Vector2.Zero, size, Vector2.Zero, Vector2.Zero);
            }

            protected override Vector2 MeasureContent(StyleSheet_R sheet)
            {
                inputSize = input?.Measure(sheet) ?? Vector2.Zero;
                var textWidth = visible ? TextWidth(text, StyleOf(sheet).Text.Paint, textSize) : 0;
                return new Vector2(Math.Max(inputSize.X, textWidth), inputSize.Y + Math.Max(size.Y, visible ? textSize * 1.4f : 0));
            }

            protected override void ArrangeContent(RectangleF bounds) => input?.Arrange(new Vector2(bounds.X, bounds.Bottom - inputSize.Y));

            public override void Draw(SKCanvas canvas, StyleSheet_R sheet)
            {
                DrawChildren(canvas, sheet);
                var style = StyleOf(sheet);
                if (!visible || !style.TextEnabled)
                    return;
                var b = Bounds;
                DrawText(canvas, text, style.Text.Paint, textSize, new RectangleF(b.X, b.Y, b.Width, b.Height - inputSize.Y), false);
            }
        }
    }

    public static class LabelOutExtensions
    {
        /// <summary>The same update for callers that take the element as an out argument.</summary>
        public static Label_B8Zp6x6JOPyMw2Jx2sNO8v Update(this Label_B8Zp6x6JOPyMw2Jx2sNO8v label, IElementum_I Input_In, float Text_Size_In, Vector2 Size_In, Vector2 Flexibility_In, string Text_In, string Style_Name_In, bool Visible_In, out IElementum_I Output_Out)
        {
            Output_Out = null;
            return label.Update(Input_In, Text_Size_In, Size_In, Flexibility_In, Text_In, Style_Name_In, Visible_In, ref Output_Out);
        }
    }
}

namespace _Elementa_Widgets_StylableObject_.Elementa.Widgets
{
    /// <summary>A box drawn with the style named by its node (background and centred text).</summary>
    public class StyleableObject_C : Elementum
    {
        string text = "", styleName = "";

        protected override string StyleName => styleName;

        internal void Set(Vector2 position, Vector2 size, Vector2 minSize, Vector2 maxSize, string text, string styleName)
        {
            SetLayout(position, size, minSize, maxSize);
            this.text = text ?? "";
            this.styleName = styleName ?? "";
        }

        protected override Vector2 MeasureContent(StyleSheet_R sheet)
        {
            var paint = StyleOf(sheet).Text;
            return new Vector2(TextWidth(text, paint.Paint, paint.TextSize), text.Length > 0 ? paint.TextSize * 1.4f : 0);
        }

        public override void Draw(SKCanvas canvas, StyleSheet_R sheet)
        {
            var style = StyleOf(sheet);
            if (style.TextEnabled)
                DrawText(canvas, text, style.Text.Paint, style.Text.TextSize, Bounds, true);
        }
    }

    /// <summary>Shows a text in a box; Style Name picks its style from the sheet.</summary>
    public class StyleableText_KxAZvl6nkPQPrQ30dgnlHN : VLObject, IDisposable
    {
        readonly StyleableObject_C element = new StyleableObject_C();

        public StyleableText_KxAZvl6nkPQPrQ30dgnlHN(NodeContext context, uint identity) : base(context, identity) { }

        public static StyleableText_KxAZvl6nkPQPrQ30dgnlHN Create(NodeContext context) => new StyleableText_KxAZvl6nkPQPrQ30dgnlHN(context, NewIdentity());
        public static StyleableText_KxAZvl6nkPQPrQ30dgnlHN CreateDefault() => Create(NodeContext.Default);

        /// <summary>The node holds no resources of its own.</summary>
        public void Dispose() { }

        public StyleableText_KxAZvl6nkPQPrQ30dgnlHN Update(Vector2 Position_In, Vector2 Size_In, Vector2 Flexibility_In, Vector2 Min_Size_In, Vector2 Max_Size_In,
            string Text_In, string Style_Name_In, Spread<IComponent_I> Components_In, ref StyleableObject_C Output_Out)
        {
            element.Set(Position_In, Size_In, Min_Size_In, Max_Size_In, Text_In, Style_Name_In);
            Output_Out = element;
            return this;
        }
    }
}
