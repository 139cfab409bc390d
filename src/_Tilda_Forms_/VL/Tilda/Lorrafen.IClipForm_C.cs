/*
 * Builds and tracks a small Windows Forms dialog. Create opens a form over a renderer window at an
 * offset taken from a mouse position. The Add methods then create controls, register each one
 * under its name in Controls and, for editable ones, record its starting text in Texts. Text box,
 * rich text box and button each get their own docked FlowLayoutPanel hung on the Parent field, so
 * SetParent must come before them. The numeric and combo box methods take their parent as an
 * argument. ClearForm empties the form and the three dictionaries together.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using VL.Core;
using VL.Core.CompilerServices;

#nullable enable

namespace _Tilda_Forms_.VL.Tilda
{
    /// <summary>
    /// Holds the dialog window, its named controls and texts, a map of named delegates, a GUID and
    /// a type string. The constructor hands the base a context marked not immutable, so the Add and
    /// Set methods overwrite fields on the same instance and return it for chaining.
    /// </summary>
    [System.SerializableAttribute()]
    [global::VL.Core.ElementAttribute(PersistentId = "DYa3e3zgd74O5gqDavtAeP", TracingId = 102320u)]
    public class IClipForm_C : global::VL.Core.VLObject, System.IDisposable
    {
        
        #pragma warning disable 0169
        /// <summary>
        /// Stores each argument as given, without copies or null checks, so CreateDefault can pass
        /// null for the try/catch helper, combo box, form and parent.
        /// </summary>
        public IClipForm_C(
            global::VL.Core.NodeContext context,
            uint identity,
            global::VL.Lib.Control.TryCatchStateful<object> __slot_102746,
            System.Windows.Forms.ComboBox Categories,
            System.Collections.Immutable.ImmutableDictionary<string, System.Windows.Forms.Control> Controls,
            System.Collections.Immutable.ImmutableDictionary<string, System.Func<_Tilda_Core_.VL.Tilda.IClip_I, string, _Tilda_Core_.VL.Tilda.IClip_I>> Delegates,
            System.Windows.Forms.Form Form,
            System.Guid GUID,
            System.Windows.Forms.Control Parent,
            System.Collections.Immutable.ImmutableDictionary<string, string> Texts,
            string Type)
            : base(context.WithIsImmutable(false), identity)
        {
            this.__slot_102746 = __slot_102746;
            this.Categories = Categories;
            this.Controls = Controls;
            this.Delegates = Delegates;
            this.Form = Form;
            this.GUID = GUID;
            this.Parent = Parent;
            this.Texts = Texts;
            this.Type = Type;
        }
        
        /// <summary>
        /// Replaces all fields at once, either by returning a new instance or by writing into this
        /// one, depending on the context's immutability flag.
        /// </summary>
        public IClipForm_C __With__(global::VL.Lib.Control.TryCatchStateful<object> __slot_102746, System.Windows.Forms.ComboBox Categories, System.Collections.Immutable.ImmutableDictionary<string, System.Windows.Forms.Control> Controls, System.Collections.Immutable.ImmutableDictionary<string, System.Func<_Tilda_Core_.VL.Tilda.IClip_I, string, _Tilda_Core_.VL.Tilda.IClip_I>> Delegates, System.Windows.Forms.Form Form, System.Guid GUID, System.Windows.Forms.Control Parent, System.Collections.Immutable.ImmutableDictionary<string, string> Texts, string Type)
        {
            // In the immutable case GUID is compared by value, Type by string equality and every
            // other field by reference. If nothing differs the same instance is returned;
            // otherwise a new one is built with the same context and identity.
            if (Context.IsImmutable)
            return  !object.ReferenceEquals(__slot_102746, this.__slot_102746) || !object.ReferenceEquals(Categories, this.Categories) || !object.ReferenceEquals(Controls, this.Controls) || !object.ReferenceEquals(Delegates, this.Delegates) || !object.ReferenceEquals(Form, this.Form) || !System.Collections.Generic.EqualityComparer<System.Guid>.Default.Equals(GUID, this.GUID) || !object.ReferenceEquals(Parent, this.Parent) || !object.ReferenceEquals(Texts, this.Texts) || Type != this.Type ?
                new IClipForm_C(Context, Identity, __slot_102746, Categories, Controls, Delegates, Form, GUID, Parent, Texts, Type) :  this;
        else
                {
                    // In the mutable case every field is overwritten in place and the identity is
                    // kept.
                    this.__slot_102746 = __slot_102746;
                    this.Categories = Categories;
                    this.Controls = Controls;
                    this.Delegates = Delegates;
                    this.Form = Form;
                    this.GUID = GUID;
                    this.Parent = Parent;
                    this.Texts = Texts;
                    this.Type = Type;
                    return this;
                }
        }
        
        /// <summary>
        /// Opens the dialog next to the renderer window: the mouse position is scaled by the (100,
        /// 100) slot and added to the renderer's desktop position. Example: mouse (1.5, 2) over a
        /// renderer whose bounds start at (300, 100) gives offsets (150, 200) and a form at (450,
        /// 300).
        /// </summary>
        public static IClipForm_C Create(global::VL.Core.NodeContext Node_Context, System.Guid GUID_In, System.Windows.Forms.Form Renderer_In, Xenko.Core.Mathematics.Vector2 MousePosition_In)
        {
            // Throws InsufficientExecutionStackException instead of overflowing the stack when
            // called too deep.
            global::System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            // The sub-context uses the same number as the TracingId of the __slot_102746 field
            // that keeps this helper.
            var tryCatchContext = Node_Context.CreateSubContext(102746u);
            var tryCatch = _VL_CoreLib_Experimental_.Control.TryCatch.Experimental._Operations_.Create<object>(tryCatchContext);
            
            // DesktopBounds is read inside the guarded body. If that throws, as it does for a null
            // renderer, the catch delegate yields Rectangle.Empty, so the form is placed relative
            // to (0, 0).
            var renderFormPos = tryCatch.Update<System.Drawing.Rectangle>(() =>
            {
                // The state object only passes unchanged through the body and catch delegates.
                return new object();
            }
            , (object state_3) =>
            {
                var desktopBounds = Renderer_In.DesktopBounds;
                return System.Tuple.Create<object, System.Drawing.Rectangle>(
                state_3, desktopBounds);
            }
            , (object state_6, System.Exception Input_1_In_7) =>
            {
                return System.Tuple.Create<object, System.Drawing.Rectangle>(
                state_6, System.Drawing.Rectangle.Empty);
            }
            , false);
            // Both the maximize and the minimize box follow this one shared static flag.
            var showBoxes = __slot_SySfLzOu9tdNPV5tw4tach;
            var renderFormY = renderFormPos.Y;
            // Despite its name this is the new dialog Form; it ends up in the Form field.
            var Control = new System.Windows.Forms.Form();
            var borderStyle = FixedSingleBorderStyle;
            Control.FormBorderStyle = borderStyle;
            Control.MaximizeBox = showBoxes;
            Control.MinimizeBox = showBoxes;
            var mouseScale = __slot_L4dhP3gvrsRLnH3LXD3ccm;
            var scaledMousePosition = default(Xenko.Core.Mathematics.Vector2);
            // Componentwise product, so each axis is scaled by 100.
            global::VL.Lib.Mathematics.Vector2Nodes.Multiply(ref MousePosition_In, ref mouseScale, out scaledMousePosition);
            float mouseX = default, mouseY = default;
            global::VL.Lib.Mathematics.Vector2Nodes.Vector(ref scaledMousePosition, ref mouseX, ref mouseY);
            var offsetY = global::VL.Lib.Primitive.IntegerConversions.ToInt32(mouseY);
            var Controls = System.Collections.Immutable.ImmutableDictionary<string, System.Windows.Forms.Control>.Empty;
            // The form is shown owned by the renderer before it is moved, so the Location set
            // below repositions an already visible window.
            Control.Show((System.Windows.Forms.IWin32Window)Renderer_In);
            var Delegates = System.Collections.Immutable.ImmutableDictionary<string, System.Func<_Tilda_Core_.VL.Tilda.IClip_I, string, _Tilda_Core_.VL.Tilda.IClip_I>>.Empty;
            var offsetX = global::VL.Lib.Primitive.IntegerConversions.ToInt32(mouseX);
            var renderFormX = renderFormPos.X;
            var left = (renderFormX) + (offsetX);
            var top = (renderFormY) + (offsetY);
            var location = new System.Drawing.Point(left, top);
            Control.Location = location;
            var showIcon = false;
            Control.ShowIcon = showIcon;
            // Starts with empty Controls, Delegates and Texts, no parent or combo box, and an
            // empty Type. The try/catch helper is kept so Dispose can release it.
            return new IClipForm_C(Node_Context, global::VL.Core.VLObject.NewIdentity(), tryCatch, null, Controls, Delegates, Control, GUID_In, null, _VL_Collections_.Collections.Dictionary._Operations_.CreateDefault<string,string>(), "");
            
        }
        
        /// <summary>
        /// Per-frame entry point that changes nothing.
        /// </summary>
        public IClipForm_C Update()
        {
            
            return this;
        }
        
        /// <summary>
        /// Adds a TextBox 280 wide inside its own top-docked panel 30 high under Parent, and
        /// records the control and Text_In under ControlName_In. A name already in Controls makes
        /// ImmutableDictionary.Add throw ArgumentException, because the new control differs from
        /// the stored one. Fields are only assigned at the end, so Controls and Texts then stay as
        /// they were.
        /// </summary>
        public IClipForm_C AddTextBox(string ControlName_In, string Text_In, out System.Windows.Forms.Control TextBox_Out)
        {
            
            var FlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            var flowDirection = TextBoxFlowDirection;
            FlowLayoutPanel.FlowDirection = flowDirection;
            var dock = TextBoxDock;
            FlowLayoutPanel.Dock = dock;
            var panelHeight = 30;
            FlowLayoutPanel.Height = panelHeight;
            var Controls = this.Controls;
            var textBox = new System.Windows.Forms.TextBox();
            textBox.Name = ControlName_In;
            var textBoxWidth = 280;
            textBox.Width = textBoxWidth;
            textBox.Text = Text_In;
            // The box joins its panel first. The panel is attached to Parent only after both
            // dictionary entries are built, so a duplicate name throws before anything reaches the
            // form.
            textBox.Parent = (System.Windows.Forms.Control)FlowLayoutPanel;
            var newControls = (Controls).Add((ControlName_In), (System.Windows.Forms.Control)(textBox));
            var Texts = this.Texts;
            var Parent = this.Parent;
            var newTexts = (Texts).Add((ControlName_In), (Text_In));
            // Parent comes from SetParent; while it is null the panel stays unattached.
            FlowLayoutPanel.Parent = Parent;
            TextBox_Out = textBox;
            this.Controls = newControls;
            this.Texts = newTexts;
            return this;
        }
        
        /// <summary>
        /// Unlike the text controls, this control goes straight onto Parent_In with no wrapping
        /// panel. Minimum and Maximum are set before Value because NumericUpDown rejects a Value
        /// outside its range with ArgumentOutOfRangeException. For example, Min 0, Max 10 and Value
        /// 12 throws.
        /// </summary>
        public IClipForm_C AddNumericUpDown(System.Windows.Forms.Control Parent_In, string ControlName_In, int Value_In, decimal Min_In, decimal Max_In, out System.Windows.Forms.Control FormElement_Out)
        {
            
            var numericUpDown = new System.Windows.Forms.NumericUpDown();
            numericUpDown.Minimum = Min_In;
            numericUpDown.Maximum = Max_In;
            var value = (decimal)(Value_In);
            numericUpDown.Value = value;
            numericUpDown.Name = ControlName_In;
            // Texts records the int's own string form, not text formatted by the control.
            var valueText = global::VL.Lib.Primitive.Object.ObjectHelpers.ToString((object)(Value_In));
            numericUpDown.Text = valueText;
            numericUpDown.Parent = Parent_In;
            var Texts = this.Texts;
            var newTexts = (Texts).Add((ControlName_In), (valueText));
            var Controls = this.Controls;
            var newControls = (Controls).Add((ControlName_In), (System.Windows.Forms.Control)(numericUpDown));
            FormElement_Out = numericUpDown;
            this.Texts = newTexts;
            this.Controls = newControls;
            return this;
        }
        
        /// <summary>
        /// Fills a combo box with Elements_In and preselects the first element whose display text
        /// equals Default_In. The box goes directly onto Parent_In, is stored as Categories and is
        /// registered under ControlName_In. Texts records Default_In itself, even when nothing
        /// matched.
        /// </summary>
        public IClipForm_C AddComboBox(System.Windows.Forms.Control Parent_In, string ControlName_In, global::VL.Lib.Collections.Spread<object> Elements_In, string Default_In, int Width_In, out System.Windows.Forms.ComboBox CategoriesComboBox_Out)
        {
            
            var CategoriesComboBox = new System.Windows.Forms.ComboBox();
            var elements = (System.Collections.Generic.IEnumerable<object>)(Elements_In);
            var items = (CategoriesComboBox).Items;
            var Texts = this.Texts;
            var newTexts = (Texts).Add((ControlName_In), (Default_In));
            CategoriesComboBox.Name = ControlName_In;
            // Materialised once so the same array feeds both the search and Items.
            var elementArray = global::VL.Lib.Collections.EnumerableNodes.ToArray<object>(elements);
            var Controls = this.Controls;
            var newControls = (Controls).Add((ControlName_In), (System.Windows.Forms.Control)(CategoriesComboBox));
            // categoryName is filled only for TildaCategory_R elements and is empty otherwise.
            // Switch picks between it and the ToString text by isCategory, and the picked text
            // must equal Default_In exactly, with ordinal, case-sensitive comparison.
            var matchingElements = global::VL.Lib.Collections.EnumerableNodes.Where<object>((System.Collections.Generic.IEnumerable<object>)(elementArray), (object element, int index) => 
            {
                // Yields true only for TildaCategory_R; false is the fallback for every other
                // type.
                var isCategory = global::VL.Lib.Control.Delegation.TypeSwitches.TypeSwitch<_Tilda_Core_.VL.Tilda.TildaCategory_R, bool>((element), (_Tilda_Core_.VL.Tilda.TildaCategory_R category) => 
                {
                    return true;
                }
                , false);
                var elementText = global::VL.Lib.Primitive.Object.ObjectHelpers.ToString(element);
                string categoryName;
                if (isCategory)
                {
                    var category = global::VL.Lib.Primitive.Object.ObjectHelpers.HardCast<_Tilda_Core_.VL.Tilda.TildaCategory_R>(element);
                    category.Split(out categoryName, out Xenko.Core.Mathematics.Color4 categoryColor);
                }
                else
                {
                    categoryName = "";
                }
                var text = global::VL.Lib.Control.SwitchNodes.Switch<string>((isCategory), (elementText), (categoryName));
                var isDefault = ((Default_In) == (text));
                return isDefault;
            }
            );
            // When nothing matches, the fallback from CreateDefault is used as the selection.
            global::VL.Lib.Collections.EnumerableNodes.FirstOrDefault<object, System.Collections.Generic.IEnumerable<object>>(matchingElements, _CoreLibBasics_.Primitive.Object.Advanced._Operations_.CreateDefault(), out var selectedItem);
            // Items are added before SelectedItem is set, since a ComboBox can only select an
            // object already in its list.
            items.AddRange(elementArray);
            CategoriesComboBox.Parent = Parent_In;
            CategoriesComboBox.SelectedItem = selectedItem;
            CategoriesComboBox.Width = Width_In;
            CategoriesComboBox_Out = CategoriesComboBox;
            // Each call replaces Categories, so the field holds the box from the latest call.
            Categories = CategoriesComboBox;
            this.Texts = newTexts;
            this.Controls = newControls;
            return this;
        }
        
        /// <summary>
        /// Adds a white-on-dim-gray button of Width_In in its own bottom-docked panel of height
        /// Height_In; the button's own height keeps its default. Only Controls gets an entry, so
        /// buttons never appear in Texts.
        /// </summary>
        public IClipForm_C AddButton(string ControlName_In, string Text_In, int Height_In, int Width_In, out System.Windows.Forms.Control Output_Out)
        {
            
            var Controls = this.Controls;
            var Button = new System.Windows.Forms.Button();
            Button.Name = ControlName_In;
            Button.Text = Text_In;
            Button.Width = Width_In;
            var foreColor = System.Drawing.Color.White;
            Button.ForeColor = foreColor;
            var backColor = System.Drawing.Color.DimGray;
            Button.BackColor = backColor;
            var FlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            var flowDirection = ButtonFlowDirection;
            FlowLayoutPanel.FlowDirection = flowDirection;
            var dock = ButtonDock;
            FlowLayoutPanel.Dock = dock;
            Button.Parent = (System.Windows.Forms.Control)FlowLayoutPanel;
            var newControls = (Controls).Add((ControlName_In), (System.Windows.Forms.Control)(Button));
            FlowLayoutPanel.Height = Height_In;
            var Parent = this.Parent;
            // The panel is attached last, after the dictionary entry is built, as in AddTextBox.
            FlowLayoutPanel.Parent = Parent;
            Output_Out = Button;
            this.Controls = newControls;
            return this;
        }
        
        /// <summary>
        /// Returns the current snapshot. Later Add calls put a new dictionary in the field and
        /// leave this one unchanged.
        /// </summary>
        public IClipForm_C GetControls(out System.Collections.Immutable.ImmutableDictionary<string, System.Windows.Forms.Control> Controls_Out)
        {
            
            var Controls = this.Controls;
            Controls_Out = Controls;
            return this;
        }
        
        /// <summary>
        /// Same snapshot rule as GetControls; values are the texts given when each control was
        /// added, not what the user has typed since.
        /// </summary>
        public IClipForm_C GetTexts(out System.Collections.Immutable.ImmutableDictionary<string, string> Texts_Out)
        {
            
            var Texts = this.Texts;
            Texts_Out = Texts;
            return this;
        }
        
        /// <summary>
        /// Form is null for an instance from CreateDefault.
        /// </summary>
        public IClipForm_C GetForm(out System.Windows.Forms.Form Form_Out)
        {
            
            var Form = this.Form;
            Form_Out = Form;
            return this;
        }
        
        /// <summary>
        /// Sets the container that AddTextBox, AddButton and AddRichTextBox hang their panels on.
        /// Panels added earlier keep their old parent.
        /// </summary>
        public IClipForm_C SetParent(System.Windows.Forms.Control Parent_In)
        {
            
            Parent = Parent_In;
            return this;
        }
        
        public IClipForm_C GetParent(out System.Windows.Forms.Control Parent_Out)
        {
            
            var Parent = this.Parent;
            Parent_Out = Parent;
            return this;
        }
        
        /// <summary>
        /// Removes the controls directly held by the form and empties Texts, Controls and
        /// Delegates. Categories, Parent, GUID and Type stay as they were. Needs a non-null Form,
        /// which Create supplies and CreateDefault does not.
        /// </summary>
        public IClipForm_C ClearForm()
        {
            
            var Texts = this.Texts;
            var clearedTexts = (Texts).Clear();
            var Form = this.Form;
            var formControls = (Form).Controls;
            var Controls1 = this.Controls;
            var clearedControls = (Controls1).Clear();
            var Delegates = this.Delegates;
            var clearedDelegates = (Delegates).Clear();
            // The only step that changes the visible window; the three emptied dictionaries are
            // stored after it.
            formControls.Clear();
            this.Texts = clearedTexts;
            this.Controls = clearedControls;
            this.Delegates = clearedDelegates;
            return this;
        }
        
        /// <summary>
        /// Replaces the whole map; entries are not merged with the old ones.
        /// </summary>
        public IClipForm_C SetDelegates(System.Collections.Immutable.ImmutableDictionary<string, System.Func<_Tilda_Core_.VL.Tilda.IClip_I, string, _Tilda_Core_.VL.Tilda.IClip_I>> Delegates_In)
        {
            
            Delegates = Delegates_In;
            return this;
        }
        
        /// <summary>
        /// Nothing here invokes these delegates; they are only stored and handed out.
        /// </summary>
        public IClipForm_C GetDelegates(out System.Collections.Immutable.ImmutableDictionary<string, System.Func<_Tilda_Core_.VL.Tilda.IClip_I, string, _Tilda_Core_.VL.Tilda.IClip_I>> Delegates_Out)
        {
            
            var Delegates = this.Delegates;
            Delegates_Out = Delegates;
            return this;
        }
        
        /// <summary>
        /// Overload with an out parameter, separate from object.GetType().
        /// </summary>
        public IClipForm_C GetType(out string Type_Out)
        {
            
            var Type = this.Type;
            Type_Out = Type;
            return this;
        }
        
        /// <summary>
        /// Type is a free string, empty after Create and CreateDefault.
        /// </summary>
        public IClipForm_C SetType(string Type_In)
        {
            
            Type = Type_In;
            return this;
        }
        
        public IClipForm_C GetGUID(out System.Guid GUID_Out)
        {
            
            var GUID = this.GUID;
            GUID_Out = GUID;
            return this;
        }
        
        public IClipForm_C SetGUID(System.Guid GUID_In)
        {
            
            GUID = GUID_In;
            return this;
        }
        
        /// <summary>
        /// Same pattern as AddTextBox, but with a RichTextBox that always shows a vertical scroll
        /// bar, inside a top-docked panel 100 high.
        /// </summary>
        public IClipForm_C AddRichTextBox(string ControlName_In, string Text_In, out System.Windows.Forms.Control RichTextBox_Out)
        {
            
            var RichTextBox = new System.Windows.Forms.RichTextBox();
            var scrollBars = __slot_B8vmXjdD4BONLHEiU8LTAD;
            RichTextBox.ScrollBars = scrollBars;
            var Controls = this.Controls;
            RichTextBox.Name = ControlName_In;
            var richTextBoxWidth = 280;
            RichTextBox.Width = richTextBoxWidth;
            RichTextBox.Text = Text_In;
            var FlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            var flowDirection = RichTextBoxFlowDirection;
            FlowLayoutPanel.FlowDirection = flowDirection;
            var dock = RichTextBoxDock;
            FlowLayoutPanel.Dock = dock;
            var panelHeight = 100;
            FlowLayoutPanel.Height = panelHeight;
            RichTextBox.Parent = (System.Windows.Forms.Control)FlowLayoutPanel;
            // Built before the panel is attached, so a duplicate name throws before the panel
            // reaches Parent.
            var newControls = (Controls).Add((ControlName_In), (System.Windows.Forms.Control)(RichTextBox));
            var Parent = this.Parent;
            var Texts = this.Texts;
            var newTexts = (Texts).Add((ControlName_In), (Text_In));
            FlowLayoutPanel.Parent = Parent;
            RichTextBox_Out = RichTextBox;
            this.Controls = newControls;
            this.Texts = newTexts;
            return this;
        }
        
        #pragma warning restore 0169
        
        /// <summary>
        /// Scroll bar mode for AddRichTextBox, parsed once from its stored text form.
        /// </summary>
        [global::VL.Core.ElementAttribute(PersistentId = "B8vmXjdD4BONLHEiU8LTAD", TracingId = 105439u)]
        public static System.Windows.Forms.RichTextBoxScrollBars __slot_B8vmXjdD4BONLHEiU8LTAD = global::VL.Core.CompilationHelper.Deserialize<System.Windows.Forms.RichTextBoxScrollBars>((@"ForcedVertical"));
        /// <summary>
        /// Scale Create applies to the mouse position before using it as a pixel offset.
        /// </summary>
        [global::VL.Core.ElementAttribute(PersistentId = "L4dhP3gvrsRLnH3LXD3ccm", TracingId = 102716u)]
        public static Xenko.Core.Mathematics.Vector2 __slot_L4dhP3gvrsRLnH3LXD3ccm = global::VL.Core.CompilationHelper.Deserialize<Xenko.Core.Mathematics.Vector2>((@"100, 100"));
        /// <summary>
        /// Shared by the maximize and minimize box of every form Create opens.
        /// </summary>
        [global::VL.Core.ElementAttribute(PersistentId = "SySfLzOu9tdNPV5tw4tach", TracingId = 102478u)]
        public static bool __slot_SySfLzOu9tdNPV5tw4tach = false;
        /// <summary>
        /// The try/catch helper from Create, released in Dispose; CreateDefault leaves it null.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 102746u, IsAutoGenerated=true, IsManaged=true)]
        public global::VL.Lib.Control.TryCatchStateful<object> __slot_102746;
        [global::VL.Core.ElementAttribute(PersistentId = "VshSlbJZ88jP63dljLQ96b", TracingId = 103423u)]
        public System.Windows.Forms.ComboBox Categories;
        /// <summary>
        /// Maps each name to its control for every Add method. All control kinds share this one
        /// map, so names must be unique across them.
        /// </summary>
        [global::VL.Core.ElementAttribute(PersistentId = "QPFRw6g8HobLOmE2B3UIrt", TracingId = 102974u)]
        public System.Collections.Immutable.ImmutableDictionary<string, System.Windows.Forms.Control> Controls;
        /// <summary>
        /// Filled only through SetDelegates or __With__, and emptied by ClearForm.
        /// </summary>
        [global::VL.Core.ElementAttribute(PersistentId = "GILkKlDowj6Pn2DbAifp2a", TracingId = 104616u)]
        public System.Collections.Immutable.ImmutableDictionary<string, System.Func<_Tilda_Core_.VL.Tilda.IClip_I, string, _Tilda_Core_.VL.Tilda.IClip_I>> Delegates;
        [global::VL.Core.ElementAttribute(PersistentId = "FNrENbMNWj5P7y3rfzLMjf", TracingId = 102337u)]
        public System.Windows.Forms.Form Form;
        [global::VL.Core.ElementAttribute(PersistentId = "MDrsdVcmX8yMzGA8c1jYC8", TracingId = 104803u)]
        public System.Guid GUID;
        [global::VL.Core.ElementAttribute(PersistentId = "IxObBLiqyaBLhfBMEkAPP9", TracingId = 104545u)]
        public System.Windows.Forms.Control Parent;
        /// <summary>
        /// Maps each name to its initial text. Entries are written when a control is added and are
        /// not updated as the user edits.
        /// </summary>
        [global::VL.Core.ElementAttribute(PersistentId = "NNUVupLSRxoMjUj9ijWyNL", TracingId = 104369u)]
        public System.Collections.Immutable.ImmutableDictionary<string, string> Texts;
        [global::VL.Core.ElementAttribute(PersistentId = "QH2dhqEwsBTM6wEWcku1Bg", TracingId = 104706u)]
        public string Type;
        
        /// <summary>
        /// Layout constants, each parsed once from the enum name shown.
        /// </summary>
        private static System.Windows.Forms.FormBorderStyle FixedSingleBorderStyle = global::VL.Core.CompilationHelper.Deserialize<System.Windows.Forms.FormBorderStyle>((@"FixedSingle"));
        private static System.Windows.Forms.FlowDirection TextBoxFlowDirection = global::VL.Core.CompilationHelper.Deserialize<System.Windows.Forms.FlowDirection>((@"TopDown"));
        private static System.Windows.Forms.DockStyle TextBoxDock = global::VL.Core.CompilationHelper.Deserialize<System.Windows.Forms.DockStyle>((@"Top"));
        private static System.Windows.Forms.FlowDirection ButtonFlowDirection = global::VL.Core.CompilationHelper.Deserialize<System.Windows.Forms.FlowDirection>((@"TopDown"));
        private static System.Windows.Forms.DockStyle ButtonDock = global::VL.Core.CompilationHelper.Deserialize<System.Windows.Forms.DockStyle>((@"Bottom"));
        private static System.Windows.Forms.FlowDirection RichTextBoxFlowDirection = global::VL.Core.CompilationHelper.Deserialize<System.Windows.Forms.FlowDirection>((@"TopDown"));
        private static System.Windows.Forms.DockStyle RichTextBoxDock = global::VL.Core.CompilationHelper.Deserialize<System.Windows.Forms.DockStyle>((@"Top"));
        /// <summary>
        /// Inputs that __Create__ passes to Create.
        /// </summary>
        private static System.Guid DefaultGuid = _CoreLibBasics_.System.GUID.Advanced._Operations_.CreateDefault();
        private static Xenko.Core.Mathematics.Vector2 DefaultMousePosition = _CoreLibBasics_._2D.Vector2._Operations_.CreateDefault();
        
        
        /// <summary>
        /// Builds an inert instance with empty dictionaries and no form, parent, combo box or
        /// try/catch helper; it opens no window.
        /// </summary>
        [global::VL.Core.CompilerServices.CreateDefaultAttribute()]
        public static IClipForm_C CreateDefault()
        {
            return new IClipForm_C(context: global::VL.Core.NodeContext.Default, identity: global::VL.Core.VLObject.NewIdentity(), __slot_102746: null, Categories: null, Controls: _VL_Collections_.Collections.Dictionary._Operations_.CreateDefault<string,System.Windows.Forms.Control>(), Delegates: _VL_Collections_.Collections.Dictionary._Operations_.CreateDefault<string,System.Func<_Tilda_Core_.VL.Tilda.IClip_I, string, _Tilda_Core_.VL.Tilda.IClip_I>>(), Form: null, GUID: _CoreLibBasics_.System.GUID.Advanced._Operations_.CreateDefault(), Parent: null, Texts: _VL_Collections_.Collections.Dictionary._Operations_.CreateDefault<string,string>(), Type: "");
        }
        
        /// <summary>
        /// Calls Create with a null renderer. The bounds read then falls back to Rectangle.Empty,
        /// so the form is placed at the scaled default mouse position measured from (0, 0).
        /// </summary>
        [global::VL.Core.CompilerServices.CreateNewAttribute()]
        public static IClipForm_C __Create__(global::VL.Core.NodeContext Node_Context_In)
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            var guid = DefaultGuid;
            System.Windows.Forms.Form renderer = null;
            var mousePosition = DefaultMousePosition;
            var clipForm = Create(Node_Context_In, (guid), (renderer), (mousePosition));
            return clipForm;
        }
        
        /// <summary>
        /// Releases the try/catch helper kept in __slot_102746.
        /// </summary>
        void System.IDisposable.Dispose()
        {
            global::VL.Core.CompilationHelper.SafeDispose((System.IDisposable)__slot_102746);
        }
    }
}
