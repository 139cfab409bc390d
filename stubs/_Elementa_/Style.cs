// Stand-in for VL's Elementa styling (_Elementa_Core_.Elementa.Core.Style): a Style_R says how an element
// draws (background fill and stroke colours, foreground fill and highlight paints, text paint); a
// StyleSheet_R maps (element name, state) to styles, falling back from (name, state) to (name, "") to
// ("", state) to ("", "") to the built-in style. The default catalog, AddDescriptorToCatalog and
// SetStyleSheet (which makes a sheet apply to an element tree) are the nodes callers use.
using System;
using System.Collections.Immutable;
using SkiaSharp;
using VL.Core;
using VL.Skia;
using Xenko.Core.Mathematics;
using _Elementa_Core_.Elementa.Core.Advanced;

namespace _Elementa_Core_.Elementa.Core.Style
{
    /// <summary>An immutable style; each Set* returns a changed copy.</summary>
    public sealed class Style_R
    {
        /// <summary>Built-in look: dark grey box, lighter grey outline, blue-grey foreground, white highlight and text.</summary>
        public static readonly Style_R Default = new Style_R
        {
            BackgroundFillColor = new Color4(0.2f, 0.2f, 0.2f, 1),
            BackgroundStrokeColor = new Color4(0.4f, 0.4f, 0.4f, 1),
            ForegroundFillEnabled = true,
            ForegroundFill = new VaryingSKPaint(new SKPaint { IsAntialias = true, Color = new SKColor(90, 125, 170) }, VerticalTextAlignment.Center),
            ForegroundHighlight = new VaryingSKPaint(new SKPaint { IsAntialias = true, Color = SKColors.White }, VerticalTextAlignment.Center),
            TextEnabled = true,
            Text = new VaryingSKPaint(new SKPaint { IsAntialias = true, Color = new SKColor(230, 230, 230), TextSize = 0.05f }, VerticalTextAlignment.Center),
        };

        public Color4 BackgroundFillColor { get; private set; }
        public Color4 BackgroundStrokeColor { get; private set; }
        public bool ForegroundFillEnabled { get; private set; }
        public VaryingSKPaint ForegroundFill { get; private set; }
        public VaryingSKPaint ForegroundHighlight { get; private set; }
        public bool TextEnabled { get; private set; }
        public VaryingSKPaint Text { get; private set; }

        Style_R With(Action<Style_R> change)
        {
            var copy = (Style_R)MemberwiseClone();
            change(copy);
            return copy;
        }

        public Style_R SetBackgroundFillColor(Color4 color) => With(s => s.BackgroundFillColor = color);
        public Style_R SetBackgroundStrokeColor(Color4 color) => With(s => s.BackgroundStrokeColor = color);
        public Style_R SetForegroundFill(bool enabled, VaryingSKPaint paint) => With(s => { s.ForegroundFillEnabled = enabled; s.ForegroundFill = paint ?? ForegroundFill; });
        public Style_R SetForegroundHighlight(VaryingSKPaint paint) => With(s => s.ForegroundHighlight = paint ?? ForegroundHighlight);
        public Style_R SetText(bool enabled, VaryingSKPaint paint) => With(s => { s.TextEnabled = enabled; s.Text = paint ?? Text; });
    }

    /// <summary>Styles by (element name, state name); immutable.</summary>
    public sealed class StyleSheet_R
    {
        public static readonly StyleSheet_R Empty = new StyleSheet_R(ImmutableDictionary<(string, string), Style_R>.Empty);

        readonly ImmutableDictionary<(string, string), Style_R> styles;

        StyleSheet_R(ImmutableDictionary<(string, string), Style_R> styles)
        {
            this.styles = styles;
        }

        /// <summary>The style for an element in a state, with the fallbacks described above.</summary>
        public Style_R Resolve(string element, string state)
        {
            element = element ?? "";
            state = state ?? "";
            return Find(element, state) ?? Find(element, "") ?? Find("", state) ?? Find("", "") ?? Style_R.Default;
        }

        Style_R Find(string element, string state) => styles.TryGetValue((element, state), out var s) ? s : null;

        public StyleSheet_R SetStyle(string element, string state, Style_R style) =>
            new StyleSheet_R(styles.SetItem((element ?? "", state ?? ""), style));
    }

    /// <summary>The Elementa default catalog: per-widget styles, with lighter "Hovered" variants.</summary>
    public class DefaultStyleCatalog_C : VLObject, IDisposable
    {
        static readonly StyleSheet_R Catalog = BuildCatalog();

        public DefaultStyleCatalog_C(NodeContext context, uint identity) : base(context, identity) { }

        public static DefaultStyleCatalog_C Create(NodeContext context) => new DefaultStyleCatalog_C(context, NewIdentity());
        public static DefaultStyleCatalog_C CreateDefault() => Create(NodeContext.Default);

        /// <summary>The node holds no resources of its own.</summary>
        public void Dispose() { }

        public DefaultStyleCatalog_C Update(out StyleSheet_R Style_Sheet_Out)
        {
            Style_Sheet_Out = Catalog;
            return this;
        }

        static StyleSheet_R BuildCatalog()
        {
            var hover = new Color4(0.3f, 0.3f, 0.3f, 1);
            var sheet = StyleSheet_R.Empty.SetStyle("", "", Style_R.Default);
            foreach (var widget in new[] { "Bang", "Toggle", "Value" })
                sheet = sheet.SetStyle(widget, "Hovered", Style_R.Default.SetBackgroundFillColor(hover));
            var transparent = new Color4(0, 0, 0, 0);
            foreach (var container in new[] { "Label", "StackX", "StackY", "Group" })
                sheet = sheet.SetStyle(container, "", Style_R.Default.SetBackgroundFillColor(transparent).SetBackgroundStrokeColor(transparent));
            return sheet;
        }
    }

    /// <summary>Adds (or replaces) the style for (element, state): Set Style gets the style that applies now.</summary>
    public class AddDescriptorToCatalog_NMXIpzzfv3hOLfWLRTSktL : VLObject, IDisposable
    {
        public AddDescriptorToCatalog_NMXIpzzfv3hOLfWLRTSktL(NodeContext context, uint identity) : base(context, identity) { }

        public static AddDescriptorToCatalog_NMXIpzzfv3hOLfWLRTSktL Create(NodeContext context) => new AddDescriptorToCatalog_NMXIpzzfv3hOLfWLRTSktL(context, NewIdentity());
        public static AddDescriptorToCatalog_NMXIpzzfv3hOLfWLRTSktL CreateDefault() => Create(NodeContext.Default);

        /// <summary>The node holds no resources of its own.</summary>
        public void Dispose() { }

        public AddDescriptorToCatalog_NMXIpzzfv3hOLfWLRTSktL Update(StyleSheet_R Style_Sheet_In, string Element_In, string State_In, Func<Style_R, Style_R> Set_Style_In, ref StyleSheet_R Style_Sheet_Out)
        {
            var sheet = Style_Sheet_In ?? StyleSheet_R.Empty;
            var style = sheet.Resolve(Element_In, State_In);
            Style_Sheet_Out = sheet.SetStyle(Element_In, State_In, Set_Style_In != null ? Set_Style_In(style) ?? style : style);
            return this;
        }
    }

    /// <summary>Makes the element (and everything in it) draw with the given sheet while Apply is on.</summary>
    public class SetStyleSheet_JKmlIxYW7JDLzUbtio7PKX : VLObject, IDisposable
    {
        readonly StyledElementum element = new StyledElementum();

        public SetStyleSheet_JKmlIxYW7JDLzUbtio7PKX(NodeContext context, uint identity) : base(context, identity) { }

        public static SetStyleSheet_JKmlIxYW7JDLzUbtio7PKX Create(NodeContext context) => new SetStyleSheet_JKmlIxYW7JDLzUbtio7PKX(context, NewIdentity());
        public static SetStyleSheet_JKmlIxYW7JDLzUbtio7PKX CreateDefault() => Create(NodeContext.Default);

        /// <summary>The node holds no resources of its own.</summary>
        public void Dispose() { }

        public SetStyleSheet_JKmlIxYW7JDLzUbtio7PKX Update(IElementum_I Element_In, bool Apply_In, StyleSheet_R Style_Sheet_In, ref IElementum_I Element_Out)
        {
            element.Set(Element_In, Apply_In ? Style_Sheet_In : null);
            Element_Out = element;
            return this;
        }

        /// <summary>The element passed through with its own sheet.</summary>
        sealed class StyledElementum : IElementum_I
        {
            IElementum_I inner;
            StyleSheet_R sheet;

            public void Set(IElementum_I inner, StyleSheet_R sheet)
            {
                this.inner = inner;
                this.sheet = sheet;
            }

            StyleSheet_R Use(StyleSheet_R outer) => sheet ?? outer;

            public RectangleF Bounds => inner?.Bounds ?? RectangleF.Empty;
            public Vector2 Measure(StyleSheet_R outer) => inner?.Measure(Use(outer)) ?? Vector2.Zero;
            public void Arrange(Vector2 at) => inner?.Arrange(at);
            public void Draw(SKCanvas canvas, StyleSheet_R outer) => inner?.Draw(canvas, Use(outer));
            public bool Mouse(ElementaMouse e) => inner?.Mouse(e) ?? false;
        }
    }

    public static class SetStyleSheetOutExtensions
    {
        /// <summary>The same node update for callers that take the element as an out argument.</summary>
        public static SetStyleSheet_JKmlIxYW7JDLzUbtio7PKX Update(this SetStyleSheet_JKmlIxYW7JDLzUbtio7PKX node, IElementum_I Element_In, bool Apply_In, StyleSheet_R Style_Sheet_In, out IElementum_I Element_Out)
        {
            Element_Out = null;
            return node.Update(Element_In, Apply_In, Style_Sheet_In, ref Element_Out);
        }
    }
}

namespace _Elementa_Core_.Elementa.Core.Style.StyleSheet
{
    public static class _Operations_
    {
        /// <summary>A sheet without entries: everything draws with the built-in style.</summary>
        public static StyleSheet_R CreateDefault() => StyleSheet_R.Empty;
    }
}
