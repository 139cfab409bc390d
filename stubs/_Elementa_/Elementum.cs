// Stand-in for VL's Elementa UI library (_Elementa_Core_, the core part): the element interface
// (IElementum_I) that every widget and layout implements, the base class that lays an element out
// (position offset, size clamped to min/max), the empty element, components, the device states and the
// rectangle helpers. Elements are measured, arranged, drawn with SkiaSharp and get mouse events; see
// ToSkiaLayer.cs for the layer that runs them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SkiaSharp;
using _Elementa_Core_.Elementa.Core.Style;
using Xenko.Core.Mathematics;

namespace _Elementa_Core_.Elementa.Core.Advanced
{
    /// <summary>What happens with the mouse, in the element tree's units.</summary>
    public enum ElementaMouseKind { Down, Up, Move }

    public sealed class ElementaMouse
    {
        public ElementaMouse(ElementaMouseKind kind, Vector2 position, MouseButtons buttons)
        {
            Kind = kind;
            Position = position;
            Buttons = buttons;
        }

        public ElementaMouseKind Kind { get; }
        public Vector2 Position { get; }
        public MouseButtons Buttons { get; }
    }

    /// <summary>An element of an Elementa tree: measured, arranged, drawn, and told about the mouse.</summary>
    public interface IElementum_I
    {
        /// <summary>The size the element wants, with the style sheet in effect.</summary>
        Vector2 Measure(StyleSheet_R sheet);
        /// <summary>Places the element (its position offset is added to <paramref name="at"/>) with its measured size.</summary>
        void Arrange(Vector2 at);
        RectangleF Bounds { get; }
        void Draw(SKCanvas canvas, StyleSheet_R sheet);
        /// <summary>Returns true when the element (or a child) used the event.</summary>
        bool Mouse(ElementaMouse e);
    }

    /// <summary>The common part of all elements: layout inputs, bounds, hover, and the style it draws with.</summary>
    public abstract class Elementum : IElementum_I
    {
        Vector2 position, size, minSize, maxSize;
        Vector2 measured;

        /// <summary>The style sheet entry name of this kind of element ("Toggle", "Bang", ...).</summary>
        protected abstract string StyleName { get; }

        public RectangleF Bounds { get; private set; }
        public bool Hovered { get; private set; }
        public bool Enabled { get; protected set; } = true;

        /// <summary>Takes the layout pins of a widget node.</summary>
        protected void SetLayout(Vector2 position, Vector2 size, Vector2 minSize, Vector2 maxSize)
        {
            this.position = position;
            this.size = size;
            this.minSize = minSize;
            this.maxSize = maxSize;
        }

        /// <summary>The content's own size (children, text); the element is at least its given size.</summary>
        protected virtual Vector2 MeasureContent(StyleSheet_R sheet) => Vector2.Zero;

        public Vector2 Measure(StyleSheet_R sheet)
        {
            var s = Vector2.Max(size, MeasureContent(sheet));
            s = Vector2.Max(s, minSize);
            if (maxSize.X > 0) s.X = Math.Min(s.X, maxSize.X);
            if (maxSize.Y > 0) s.Y = Math.Min(s.Y, maxSize.Y);
            measured = s;
            return s;
        }

        public void Arrange(Vector2 at)
        {
            Bounds = new RectangleF(at.X + position.X, at.Y + position.Y, measured.X, measured.Y);
            ArrangeContent(Bounds);
        }

        protected virtual void ArrangeContent(RectangleF bounds) { }

        public abstract void Draw(SKCanvas canvas, StyleSheet_R sheet);

        public virtual bool Mouse(ElementaMouse e)
        {
            Hovered = Bounds.Contains(e.Position);
            return false;
        }

        /// <summary>The style for this element's current state ("Hovered" while the mouse is over it).</summary>
        protected Style_R StyleOf(StyleSheet_R sheet) => (sheet ?? StyleSheet_R.Empty).Resolve(StyleName, Hovered ? "Hovered" : "");

        protected static SKRect ToSK(RectangleF r) => new SKRect(r.Left, r.Top, r.Right, r.Bottom);

        /// <summary>Fills and outlines the bounds with the style's background colours.</summary>
        protected void DrawBackground(SKCanvas canvas, Style_R style)
        {
            var rect = ToSK(Bounds);
            using (var fill = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Fill, Color = VL.Skia.VaryingSKPaint.ToSKColor(style.BackgroundFillColor) })
                canvas.DrawRect(rect, fill);
            var stroke = Math.Min(Bounds.Width, Bounds.Height) * 0.04f;
            using (var line = new SKPaint { IsAntialias = true, Style = SKPaintStyle.Stroke, StrokeWidth = stroke, Color = VL.Skia.VaryingSKPaint.ToSKColor(style.BackgroundStrokeColor) })
                canvas.DrawRect(rect, line);
        }

        /// <summary>Draws text in the box, centred or from the left, vertically centred.</summary>
        protected static void DrawText(SKCanvas canvas, string text, SKPaint paint, float textSize, RectangleF box, bool centred)
        {
            if (string.IsNullOrEmpty(text) || paint == null)
                return;
            using (var p = paint.Clone())
            {
                p.TextSize = textSize;
                p.IsAntialias = true;
                p.Style = SKPaintStyle.Fill;
                var width = p.MeasureText(text);
                var metrics = p.FontMetrics;
                var x = centred ? box.X + (box.Width - width) / 2 : box.X;
                var y = box.Y + box.Height / 2 - (metrics.Ascent + metrics.Descent) / 2;
                canvas.DrawText(text, x, y, p);
            }
        }

        protected static float TextWidth(string text, SKPaint paint, float textSize)
        {
            if (string.IsNullOrEmpty(text))
                return 0;
            using (var p = (paint ?? new SKPaint()).Clone())
            {
                p.TextSize = textSize;
                return p.MeasureText(text);
            }
        }
    }

    /// <summary>An element made of other elements (stacks, groups, labels).</summary>
    public abstract class ContainerElementum : Elementum
    {
        protected IReadOnlyList<IElementum_I> Children { get; set; } = new IElementum_I[0];

        protected void DrawChildren(SKCanvas canvas, StyleSheet_R sheet)
        {
            foreach (var child in Children)
                child?.Draw(canvas, sheet);
        }

        public override bool Mouse(ElementaMouse e)
        {
            base.Mouse(e);
            // Topmost (last drawn) first. Every child sees the event so hover states stay right, but only
            // the first child that takes a press gets it as a press.
            var used = false;
            var asMove = new ElementaMouse(ElementaMouseKind.Move, e.Position, e.Buttons);
            for (int i = Children.Count - 1; i >= 0; i--)
                if (Children[i] != null && Children[i].Mouse(used && e.Kind == ElementaMouseKind.Down ? asMove : e))
                    used = true;
            return used;
        }
    }

    /// <summary>The element with nothing in it: size zero, draws nothing.</summary>
    public sealed class EmptyElementum : Elementum
    {
        protected override string StyleName => "";
        public override void Draw(SKCanvas canvas, StyleSheet_R sheet) { }
    }
}

namespace _Elementa_Core_.Elementa.Core.IElementum.Advanced
{
    using _Elementa_Core_.Elementa.Core.Advanced;

    public static class _Operations_
    {
        /// <summary>An empty element.</summary>
        public static IElementum_I CreateDefault() => new EmptyElementum();
    }
}

namespace _Elementa_Core_.Elementa.Core.Component.Advanced
{
    using _Elementa_Core_.Elementa.Core.Advanced;
    using _Elementa_Core_.Elementa.Core.Style;

    /// <summary>A component that can be attached to an element (callers attach none).</summary>
    public interface IComponent_I
    {
    }

    /// <summary>What the components of a tree are processed with: the root and the style sheet of the frame.</summary>
    public sealed class ComponentProcessorContext_C
    {
        public ComponentProcessorContext_C(IElementum_I root, StyleSheet_R styleSheet)
        {
            Root = root;
            StyleSheet = styleSheet;
        }

        public IElementum_I Root { get; }
        public StyleSheet_R StyleSheet { get; }
    }
}

namespace _Elementa_Core_.Elementa.Core.Device.Advanced
{
    using System.Collections.Immutable;

    /// <summary>The mouse as the element tree saw it: position in the tree's units and buttons held.</summary>
    public sealed class MouseState_C
    {
        public MouseState_C(Vector2 position, MouseButtons pressedButtons)
        {
            Position = position;
            PressedButtons = pressedButtons;
        }

        public Vector2 Position { get; }
        public MouseButtons PressedButtons { get; }
    }

    /// <summary>The keys held down while the element tree had input.</summary>
    public sealed class KeyboardState_C
    {
        public KeyboardState_C(ImmutableHashSet<Keys> pressedKeys)
        {
            PressedKeys = pressedKeys;
        }

        public ImmutableHashSet<Keys> PressedKeys { get; }
    }
}

namespace _Elementa_Core_.Elementa.Core.Layout.Rectangle.Advanced
{
    public static class _Operations_
    {
        /// <summary>The rectangle moved so that its left edge is at x (size kept).</summary>
        public static RectangleF SetPositionX(RectangleF input, float x) => new RectangleF(x, input.Y, input.Width, input.Height);
    }
}
