// Stand-in for VL's Elementa layouts (_Elementa_Core_.Elementa.Core.Layout): StackX lays its elements
// out left to right (centred vertically), StackY top to bottom (left-aligned), with spacing, optionally
// reversed, optionally clipped to the stack's bounds; Group puts its elements on top of each other, each at its own position.
// Each node outputs its element (StackX_Bounds_Spectral_C, StackY_Bounds_Spectral_C, the group
// element), which is what goes on into other layouts or into ToSkiaLayer.
using System;
using System.Collections.Generic;
using System.Linq;
using SkiaSharp;
using VL.Core;
using VL.Lib.Collections;
using VL.Skia;
using Xenko.Core.Mathematics;
using _Elementa_Core_.Elementa.Core.Advanced;
using _Elementa_Core_.Elementa.Core.Component.Advanced;
using _Elementa_Core_.Elementa.Core.Style;

namespace _Elementa_Core_.Elementa.Core.Layout
{
    /// <summary>A stack of elements along one axis.</summary>
    public abstract class StackElementum : ContainerElementum
    {
        readonly bool horizontal;
        float spacing;
        bool clip;
        Vector2 content;
        Vector2[] sizes = new Vector2[0];

        protected StackElementum(bool horizontal)
        {
            this.horizontal = horizontal;
        }

        protected override string StyleName => horizontal ? "StackX" : "StackY";

        /// <summary>True when the content needs more room than the stack's given size.</summary>
        public bool WantsToGrow { get; private set; }

        internal void Set(Spread<IElementum_I> children, Vector2 position, Vector2 size, Vector2 minSize, Vector2 maxSize, float spacing, bool clip, bool reverse)
        {
            var list = (children ?? Spread<IElementum_I>.Empty).ToList();
            if (reverse)
                list.Reverse();
            Children = list;
            SetLayout(position, size, minSize, maxSize);
            this.spacing = spacing;
            this.clip = clip;
            WantsToGrow = false;
        }

        protected override Vector2 MeasureContent(StyleSheet_R sheet)
        {
            sizes = Children.Select(c => c?.Measure(sheet) ?? Vector2.Zero).ToArray();
            float along = 0, across = 0;
            for (int i = 0; i < sizes.Length; i++)
            {
                along += (horizontal ? sizes[i].X : sizes[i].Y) + (i > 0 ? spacing : 0);
                across = Math.Max(across, horizontal ? sizes[i].Y : sizes[i].X);
            }
            content = horizontal ? new Vector2(Math.Max(0, along), across) : new Vector2(across, Math.Max(0, along));
            return content;
        }

        protected override void ArrangeContent(RectangleF bounds)
        {
            WantsToGrow = content.X > bounds.Width || content.Y > bounds.Height;
            // Along the axis one after the other; a row centres its elements vertically, a column keeps them left.
            float along = horizontal ? bounds.X : bounds.Y;
            for (int i = 0; i < Children.Count; i++)
            {
                var size = i < sizes.Length ? sizes[i] : Vector2.Zero;
                var at = horizontal
                    ? new Vector2(along, bounds.Y + (bounds.Height - size.Y) / 2)
                    : new Vector2(bounds.X, along);
                Children[i]?.Arrange(at);
                along += (horizontal ? size.X : size.Y) + spacing;
            }
        }

        public override void Draw(SKCanvas canvas, StyleSheet_R sheet)
        {
            DrawBackground(canvas, StyleOf(sheet));
            canvas.Save();
            if (clip)
                canvas.ClipRect(ToSK(Bounds));
            DrawChildren(canvas, sheet);
            canvas.Restore();
        }
    }

    public sealed class StackX_Bounds_Spectral_C : StackElementum
    {
        public StackX_Bounds_Spectral_C() : base(true) { }
    }

    public sealed class StackY_Bounds_Spectral_C : StackElementum
    {
        public StackY_Bounds_Spectral_C() : base(false) { }
    }

    /// <summary>Lays out elements from left to right.</summary>
    public class StackX_Spectral_JrG9tXJt7u2PvkqTQl8ivy : VLObject, IDisposable
    {
        readonly StackX_Bounds_Spectral_C element = new StackX_Bounds_Spectral_C();
        bool grewBefore;

        public StackX_Spectral_JrG9tXJt7u2PvkqTQl8ivy(NodeContext context, uint identity) : base(context, identity) { }

        public static StackX_Spectral_JrG9tXJt7u2PvkqTQl8ivy Create(NodeContext context) => new StackX_Spectral_JrG9tXJt7u2PvkqTQl8ivy(context, NewIdentity());
        public static StackX_Spectral_JrG9tXJt7u2PvkqTQl8ivy CreateDefault() => Create(NodeContext.Default);

        /// <summary>The node holds no resources of its own.</summary>
        public void Dispose() { }

        /// <summary>
        /// Outputs the stack element, whether its content wanted more room than its size at the last layout,
        /// and whether that changed since the update before.
        /// </summary>
        public StackX_Spectral_JrG9tXJt7u2PvkqTQl8ivy Update(Spread<IElementum_I> Input_In, Vector2 Position_In, Vector2 Size_In, Vector2 Flexibility_In, Vector2 Min_Size_In, Vector2 Max_Size_In,
            float Spacing_In, Spread<IComponent_I> Components_In, bool Clip_To_Bounds_In, bool Reverse_Direction_In, VaryingSKPaint Helper_Paint_In,
            ref StackX_Bounds_Spectral_C Output_Out, ref bool Container_Wants_To_Grow_Out, ref bool Growth_Changed_Out)
        {
            var grows = element.WantsToGrow;
            element.Set(Input_In, Position_In, Size_In, Min_Size_In, Max_Size_In, Spacing_In, Clip_To_Bounds_In, Reverse_Direction_In);
            Output_Out = element;
            Container_Wants_To_Grow_Out = grows;
            Growth_Changed_Out = grows != grewBefore;
            grewBefore = grows;
            return this;
        }
    }

    /// <summary>Lays out elements from top to bottom.</summary>
    public class StackY_Spectral_C : VLObject, IDisposable
    {
        readonly StackY_Bounds_Spectral_C element = new StackY_Bounds_Spectral_C();
        bool grewBefore;

        public StackY_Spectral_C(NodeContext context, uint identity) : base(context, identity) { }

        public static StackY_Spectral_C Create(NodeContext context) => new StackY_Spectral_C(context, NewIdentity());
        public static StackY_Spectral_C CreateDefault() => Create(NodeContext.Default);

        /// <summary>The node holds no resources of its own.</summary>
        public void Dispose() { }

        public StackY_Spectral_C Update(Spread<IElementum_I> Input_In, Vector2 Position_In, Vector2 Size_In, Vector2 Flexibility_In, Vector2 Min_Size_In, Vector2 Max_Size_In,
            float Spacing_In, bool Clip_To_Bounds_In, Spread<IComponent_I> Components_In, bool Reverse_Direction_In, VaryingSKPaint Helper_Paint_In,
            ref StackY_Bounds_Spectral_C Output_Out, ref bool Container_Wants_To_Grow_Out, ref bool Growth_Changed_Out)
        {
            var grows = element.WantsToGrow;
            element.Set(Input_In, Position_In, Size_In, Min_Size_In, Max_Size_In, Spacing_In, Clip_To_Bounds_In, Reverse_Direction_In);
            Output_Out = element;
            Container_Wants_To_Grow_Out = grows;
            Growth_Changed_Out = grows != grewBefore;
            grewBefore = grows;
            return this;
        }
    }

    public static class StackOutExtensions
    {
        /// <summary>The same StackX update for callers that take the outputs as out arguments.</summary>
        public static StackX_Spectral_JrG9tXJt7u2PvkqTQl8ivy Update(this StackX_Spectral_JrG9tXJt7u2PvkqTQl8ivy node, Spread<IElementum_I> Input_In, Vector2 Position_In, Vector2 Size_In, Vector2 Flexibility_In, Vector2 Min_Size_In, Vector2 Max_Size_In,
            float Spacing_In, Spread<IComponent_I> Components_In, bool Clip_To_Bounds_In, bool Reverse_Direction_In, VaryingSKPaint Helper_Paint_In,
            out StackX_Bounds_Spectral_C Output_Out, out bool Container_Wants_To_Grow_Out, out bool Growth_Changed_Out)
        {
            Output_Out = null;
            Container_Wants_To_Grow_Out = false;
            Growth_Changed_Out = false;
            return node.Update(Input_In, Position_In, Size_In, Flexibility_In, Min_Size_In, Max_Size_In, Spacing_In, Components_In, Clip_To_Bounds_In, Reverse_Direction_In, Helper_Paint_In,
                ref Output_Out, ref Container_Wants_To_Grow_Out, ref Growth_Changed_Out);
        }
    }

    /// <summary>Elements on top of each other, each at its own position inside the group.</summary>
    public class Group_C : VLObject, IDisposable
    {
        readonly GroupElementum element = new GroupElementum();

        public Group_C(NodeContext context, uint identity) : base(context, identity) { }

        public static Group_C Create(NodeContext context) => new Group_C(context, NewIdentity());
        public static Group_C CreateDefault() => Create(NodeContext.Default);

        /// <summary>The node holds no resources of its own.</summary>
        public void Dispose() { }

        public Group_C Update(Spread<IElementum_I> Input_In, Spread<IComponent_I> Components_In, ref IElementum_I Output_Out)
        {
            element.Set(Input_In);
            Output_Out = element;
            return this;
        }

        sealed class GroupElementum : ContainerElementum
        {
            protected override string StyleName => "Group";

            public void Set(Spread<IElementum_I> children) => Children = (children ?? Spread<IElementum_I>.Empty).ToList();

            Vector2 min;

            // The group spans its children at their own positions (a button's text placed beside it): a child
            // placed left of or above the others moves them right or down.
            protected override Vector2 MeasureContent(StyleSheet_R sheet)
            {
                Vector2 max = min = Vector2.Zero;
                foreach (var child in Children.Where(c => c != null))
                {
                    child.Measure(sheet);
                    child.Arrange(Vector2.Zero);
                    min = Vector2.Min(min, new Vector2(child.Bounds.X, child.Bounds.Y));
                    max = Vector2.Max(max, new Vector2(child.Bounds.Right, child.Bounds.Bottom));
                }
                return max - min;
            }

            protected override void ArrangeContent(RectangleF bounds)
            {
                foreach (var child in Children)
                    child?.Arrange(new Vector2(bounds.X, bounds.Y) - min);
            }

            public override void Draw(SKCanvas canvas, StyleSheet_R sheet) => DrawChildren(canvas, sheet);
        }
    }
}
