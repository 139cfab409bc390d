// Stand-in for _VL_Editors_ (VL's generated editor library): the 2D Bezier editor and its controls.
// The controls turn mouse and keyboard into editing input; the editor keeps a list of editable knots
// (position, incoming and outgoing handle), hit-tests them against the mouse in view space (the knots
// are drawn through the View matrix), selects, drags, nudges, inserts and deletes them, sets knot
// types, loads/saves them from/to a text file, and outputs the resulting spline. The gizmo part
// describes the bounding box of the selection.
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VL.Core;
using VL.Lib.Collections;
using VL.Lib.IO;
using Xenko.Core.Mathematics;
using _VL_Bezier_Cubic_.Math.Advanced;
using _VL_Bezier_Cubic_.Math.Experimental;

namespace _VL_Editors_.Editors.Advanced
{
    /// <summary>What the pointer and keyboard do this frame, in the mouse's (view) space.</summary>
    public class PointEditorControlsData_R : VLObject
    {
        public readonly Vector2 MousePosition;
        public readonly bool LeftPressed;
        public readonly bool LeftDown;
        public readonly bool LeftUp;
        public readonly bool Shift;
        public readonly bool Control;
        public readonly bool Delete;
        /// <summary>Arrow keys pressed this frame: (-1/0/1, -1/0/1), up is +Y.</summary>
        public readonly Vector2 Nudge;
        public readonly bool Enabled;

        public PointEditorControlsData_R(NodeContext context, Vector2 mousePosition, bool leftPressed, bool leftDown, bool leftUp,
            bool shift, bool control, bool delete, Vector2 nudge, bool enabled) : base(context, NewIdentity())
        {
            MousePosition = mousePosition;
            LeftPressed = leftPressed;
            LeftDown = leftDown;
            LeftUp = leftUp;
            Shift = shift;
            Control = control;
            Delete = delete;
            Nudge = nudge;
            Enabled = enabled;
        }

        public static PointEditorControlsData_R CreateDefault() =>
            new PointEditorControlsData_R(NodeContext.Default, Vector2.Zero, false, false, false, false, false, false, Vector2.Zero, false);
    }

    /// <summary>Reads a mouse and a keyboard into PointEditorControlsData_R (edges against the previous Join).</summary>
    public class PointEditorControls_CfmJZxw2ZgxMXLlIxJ3jzg : VLObject, IDisposable
    {
        public void Dispose() { }

        bool lastLeft;
        ImmutableHashSet<Keys> lastKeys = ImmutableHashSet<Keys>.Empty;

        PointEditorControls_CfmJZxw2ZgxMXLlIxJ3jzg(NodeContext context) : base(context, NewIdentity()) { }

        public static PointEditorControls_CfmJZxw2ZgxMXLlIxJ3jzg Create(NodeContext Node_Context) => new PointEditorControls_CfmJZxw2ZgxMXLlIxJ3jzg(Node_Context);
        public static PointEditorControls_CfmJZxw2ZgxMXLlIxJ3jzg CreateDefault() => new PointEditorControls_CfmJZxw2ZgxMXLlIxJ3jzg(NodeContext.Default);

        public PointEditorControls_CfmJZxw2ZgxMXLlIxJ3jzg Join(IMouse Mouse, IKeyboard Keyboard, bool Enabled, out PointEditorControlsData_R Output)
        {
            var mouse = Mouse ?? global::VL.Lib.IO.Mouse.Empty;
            var keys = Keyboard?.PressedKeys ?? ImmutableHashSet<Keys>.Empty;
            bool left = (mouse.PressedButtons & MouseButtons.Left) != 0;
            bool Edge(Keys k) => keys.Contains(k) && !lastKeys.Contains(k);
            bool Held(params Keys[] ks) => ks.Any(keys.Contains);
            var nudge = new Vector2((Edge(Keys.Right) ? 1 : 0) - (Edge(Keys.Left) ? 1 : 0), (Edge(Keys.Up) ? 1 : 0) - (Edge(Keys.Down) ? 1 : 0));
            Output = new PointEditorControlsData_R(Context, mouse.Position, Enabled && left, Enabled && left && !lastLeft, Enabled && !left && lastLeft,
                Held(Keys.ShiftKey, Keys.LShiftKey, Keys.RShiftKey), Held(Keys.ControlKey, Keys.LControlKey, Keys.RControlKey),
                Enabled && Edge(Keys.Delete), Enabled ? nudge : Vector2.Zero, Enabled);
            lastLeft = left;
            lastKeys = keys;
            return this;
        }
    }

    /// <summary>
    /// The Bezier editor's input: knot-type keys (1..4 set the selected knots to type 0..3), Insert
    /// (a knot at the mouse), the point controls, and the W and F keys (W: make the selected knots'
    /// handles symmetric; F: flatten them horizontally).
    /// </summary>
    public class BezierEditorControlsData_R<T> : VLObject
    {
        public readonly bool Type0;
        public readonly bool Type1;
        public readonly bool Type2;
        public readonly bool Type3;
        public readonly bool Insert;
        public readonly T PointControls;
        public readonly bool Symmetric;
        public readonly bool Flatten;

        public BezierEditorControlsData_R(NodeContext context, bool type0, bool type1, bool type2, bool type3, bool insert, T pointControls, bool symmetric, bool flatten)
            : base(context, NewIdentity())
        {
            Type0 = type0;
            Type1 = type1;
            Type2 = type2;
            Type3 = type3;
            Insert = insert;
            PointControls = pointControls;
            Symmetric = symmetric;
            Flatten = flatten;
        }

        public static BezierEditorControlsData_R<T> CreateDefault<W>() where W : struct =>
            new BezierEditorControlsData_R<T>(NodeContext.Default, false, false, false, false, false, _CoreLibBasics_.Witness<W, T>.CreateDefault(), false, false);

        public BezierEditorControlsData_R<T> Join(bool Type0, bool Type1, bool Type2, bool Type3, bool Insert, T PointControls, bool Symmetric, bool Flatten) =>
            new BezierEditorControlsData_R<T>(Context, Type0, Type1, Type2, Type3, Insert, PointControls, Symmetric, Flatten);
    }

    /// <summary>Reads the keyboard (keys 1..4, I, W, F) and the mouse into the Bezier editor's input.</summary>
    public class BezierEditorControls_BkvtkbxYthfP1wcZBRpDLX : VLObject, IDisposable
    {
        public void Dispose() { }

        readonly PointEditorControls_CfmJZxw2ZgxMXLlIxJ3jzg pointControls;
        ImmutableHashSet<Keys> lastKeys = ImmutableHashSet<Keys>.Empty;

        BezierEditorControls_BkvtkbxYthfP1wcZBRpDLX(NodeContext context) : base(context, NewIdentity())
        {
            pointControls = PointEditorControls_CfmJZxw2ZgxMXLlIxJ3jzg.Create(context);
        }

        public static BezierEditorControls_BkvtkbxYthfP1wcZBRpDLX Create(NodeContext Node_Context) => new BezierEditorControls_BkvtkbxYthfP1wcZBRpDLX(Node_Context);
        public static BezierEditorControls_BkvtkbxYthfP1wcZBRpDLX CreateDefault() => new BezierEditorControls_BkvtkbxYthfP1wcZBRpDLX(NodeContext.Default);

        public BezierEditorControls_BkvtkbxYthfP1wcZBRpDLX Join(IKeyboard Keyboard, IMouse Mouse, bool Enabled, out BezierEditorControlsData_R<PointEditorControlsData_R> Output)
        {
            var keys = Keyboard?.PressedKeys ?? ImmutableHashSet<Keys>.Empty;
            bool Edge(Keys k) => Enabled && keys.Contains(k) && !lastKeys.Contains(k);
            pointControls.Join(Mouse, Keyboard, Enabled, out var point);
            Output = new BezierEditorControlsData_R<PointEditorControlsData_R>(Context,
                Edge(Keys.D1), Edge(Keys.D2), Edge(Keys.D3), Edge(Keys.D4), Edge(Keys.I), point, Edge(Keys.W), Edge(Keys.F));
            lastKeys = keys;
            return this;
        }
    }

    /// <summary>One editable point: its position and interaction flags, the knot it belongs to and which of the knot's three points it is (0 position, 1 incoming handle, 2 outgoing handle).</summary>
    public class EditablePoint_R<T> : VLObject
    {
        public readonly T Position;
        public readonly bool Hovered;
        public readonly bool Dragged;
        public readonly bool Selected;
        public readonly bool Visible;
        public readonly int KnotIndex;
        public readonly int PointIndex;

        public EditablePoint_R(NodeContext context, T position, bool hovered, bool dragged, bool selected, bool visible, int knotIndex, int pointIndex)
            : base(context, NewIdentity())
        {
            Position = position;
            Hovered = hovered;
            Dragged = dragged;
            Selected = selected;
            Visible = visible;
            KnotIndex = knotIndex;
            PointIndex = pointIndex;
        }

        public EditablePoint_R<T> GetPosition(out T Position) { Position = this.Position; return this; }
        public EditablePoint_R<T> GetHovered(out bool Hovered) { Hovered = this.Hovered; return this; }
        public EditablePoint_R<T> GetSelected(out bool Selected) { Selected = this.Selected; return this; }

        public EditablePoint_R<T> Split(out T Position, out bool Hovered, out bool Dragged, out bool Selected, out bool Visible, out int KnotIndex, out int PointIndex)
        {
            Position = this.Position;
            Hovered = this.Hovered;
            Dragged = this.Dragged;
            Selected = this.Selected;
            Visible = this.Visible;
            KnotIndex = this.KnotIndex;
            PointIndex = this.PointIndex;
            return this;
        }
    }

    /// <summary>An editable knot: its position point, its two handle points and its knot type.</summary>
    public class EditableBezierKnot_R<T> : VLObject
    {
        public readonly EditablePoint_R<T> Point;
        public readonly EditablePoint_R<T> ControlPoint1;
        public readonly EditablePoint_R<T> ControlPoint2;
        public readonly int KnotType;

        public EditableBezierKnot_R(NodeContext context, EditablePoint_R<T> point, EditablePoint_R<T> controlPoint1, EditablePoint_R<T> controlPoint2, int knotType)
            : base(context, NewIdentity())
        {
            Point = point;
            ControlPoint1 = controlPoint1;
            ControlPoint2 = controlPoint2;
            KnotType = knotType;
        }

        /// <summary>Returns the knot's position point; the outputs are the three points and the knot type.</summary>
        public EditablePoint_R<T> Split(out EditablePoint_R<T> Point, out EditablePoint_R<T> ControlPoint1, out EditablePoint_R<T> ControlPoint2, out int KnotType)
        {
            Point = this.Point;
            ControlPoint1 = this.ControlPoint1;
            ControlPoint2 = this.ControlPoint2;
            KnotType = this.KnotType;
            return this.Point;
        }
    }

    /// <summary>
    /// What the Bezier editor shows: the editable knots, the point size, the mouse in knot space,
    /// whether a point is hovered / selected / dragged, where the drag started (knot space), whether
    /// the editor is enabled, whether it is interacting (dragging or changing knots), whether the knots
    /// changed this frame, and the gizmo of the selection.
    /// </summary>
    public class BezierEditorState_R<T0, T1, T2, T3, T4, T5, T6, T7, T8> : VLObject
    {
        public readonly Spread<EditableBezierKnot_R<T0>> Knots;
        public readonly T1 PointSize;
        public readonly T2 MousePosition;
        public readonly T3 AnyHovered;
        public readonly T4 AnySelected;
        public readonly T5 Dragging;
        public readonly T6 DragStart;
        public readonly T7 Enabled;
        public readonly T8 Interacting;
        public readonly bool Changed;
        public readonly _3D.Advanced.GizmoState_R Gizmo;

        public BezierEditorState_R(NodeContext context, Spread<EditableBezierKnot_R<T0>> knots, T1 pointSize, T2 mousePosition, T3 anyHovered, T4 anySelected,
            T5 dragging, T6 dragStart, T7 enabled, T8 interacting, bool changed, _3D.Advanced.GizmoState_R gizmo) : base(context, NewIdentity())
        {
            Knots = knots ?? Spread<EditableBezierKnot_R<T0>>.Empty;
            PointSize = pointSize;
            MousePosition = mousePosition;
            AnyHovered = anyHovered;
            AnySelected = anySelected;
            Dragging = dragging;
            DragStart = dragStart;
            Enabled = enabled;
            Interacting = interacting;
            Changed = changed;
            Gizmo = gizmo ?? _3D.Advanced.GizmoState_R.Empty;
        }

        public static BezierEditorState_R<T0, T1, T2, T3, T4, T5, T6, T7, T8> Create<W>(NodeContext Node_Context) where W : struct =>
            new BezierEditorState_R<T0, T1, T2, T3, T4, T5, T6, T7, T8>(Node_Context, null, default, default, default, default, default, default, default, default, false, null);

        public static BezierEditorState_R<T0, T1, T2, T3, T4, T5, T6, T7, T8> CreateDefault<W>() where W : struct => Create<W>(NodeContext.Default);

        public void Split(ref Spread<EditableBezierKnot_R<T0>> Knots, ref T1 PointSize, ref T2 MousePosition, ref T3 AnyHovered, ref T4 AnySelected,
            ref T5 Dragging, ref T6 DragStart, ref T7 Enabled, ref T8 Interacting, ref bool Changed, ref _3D.Advanced.GizmoState_R Gizmo)
        {
            Knots = this.Knots;
            PointSize = this.PointSize;
            MousePosition = this.MousePosition;
            AnyHovered = this.AnyHovered;
            AnySelected = this.AnySelected;
            Dragging = this.Dragging;
            DragStart = this.DragStart;
            Enabled = this.Enabled;
            Interacting = this.Interacting;
            Changed = this.Changed;
            Gizmo = this.Gizmo;
        }
    }
}

namespace _VL_Editors_.Editors._3D.Advanced
{
    /// <summary>The gizmo's input: mouse position and the left button, Shift and Control.</summary>
    public class GizmoControlsState_R<T0, T1, T2, T3> : VLObject
    {
        public readonly T0 MousePosition;
        public readonly T1 LeftPressed;
        public readonly T2 Shift;
        public readonly T3 Control;

        public GizmoControlsState_R(NodeContext context, T0 mousePosition, T1 leftPressed, T2 shift, T3 control) : base(context, NewIdentity())
        {
            MousePosition = mousePosition;
            LeftPressed = leftPressed;
            Shift = shift;
            Control = control;
        }
    }

    public class GizmoControls_FwMKMU2m58nOMS2ThuJF65 : VLObject, IDisposable
    {
        public void Dispose() { }

        GizmoControls_FwMKMU2m58nOMS2ThuJF65(NodeContext context) : base(context, NewIdentity()) { }

        public static GizmoControls_FwMKMU2m58nOMS2ThuJF65 Create(NodeContext Node_Context) => new GizmoControls_FwMKMU2m58nOMS2ThuJF65(Node_Context);
        public static GizmoControls_FwMKMU2m58nOMS2ThuJF65 CreateDefault() => new GizmoControls_FwMKMU2m58nOMS2ThuJF65(NodeContext.Default);

        public GizmoControls_FwMKMU2m58nOMS2ThuJF65 Update(IMouse Mouse, IKeyboard Keyboard, bool Enabled, out GizmoControlsState_R<Vector3, bool, bool, bool> Output)
        {
            var mouse = Mouse ?? global::VL.Lib.IO.Mouse.Empty;
            var keys = Keyboard?.PressedKeys ?? ImmutableHashSet<Keys>.Empty;
            Output = new GizmoControlsState_R<Vector3, bool, bool, bool>(Context,
                new Vector3(mouse.Position, 0),
                Enabled && (mouse.PressedButtons & MouseButtons.Left) != 0,
                Enabled && (keys.Contains(Keys.ShiftKey) || keys.Contains(Keys.LShiftKey) || keys.Contains(Keys.RShiftKey)),
                Enabled && (keys.Contains(Keys.ControlKey) || keys.Contains(Keys.LControlKey) || keys.Contains(Keys.RControlKey)));
            return this;
        }
    }

    /// <summary>
    /// The gizmo's geometry for a selection box: the box transform (scaling to the box size, then
    /// translation to its center) as the one entry of the three handle spreads and as Transform, its
    /// center and size, and flags.
    /// </summary>
    public class GizmoModel_R : VLObject
    {
        public static readonly GizmoModel_R Empty = new GizmoModel_R(NodeContext.Default, Vector3.Zero, Vector3.Zero, false, false);

        public readonly Matrix Transform;
        public readonly Vector3 Center;
        public readonly Vector3 Size;
        public readonly bool Visible;
        public readonly bool Dragging;

        public GizmoModel_R(NodeContext context, Vector3 center, Vector3 size, bool visible, bool dragging) : base(context, NewIdentity())
        {
            Center = center;
            Size = size;
            Visible = visible;
            Dragging = dragging;
            Transform = Matrix.Scaling(size.X, size.Y, size.Z) * Matrix.Translation(center.X, center.Y, center.Z);
        }

        public void Split(ref Spread<Matrix> Handles, ref Spread<Matrix> Edges, ref Spread<Matrix> Corners, ref Matrix Transform, ref Vector3 Center, ref Vector3 Size,
            ref bool Visible, ref bool Dragging, ref bool HandleHovered, ref bool EdgeHovered, ref bool CornerHovered, ref bool X, ref bool Y, ref bool Z,
            ref float Scale, ref float Rotation, ref Vector3 Translation)
        {
            var boxes = Visible ? Spread.Create(this.Transform) : Spread<Matrix>.Empty;
            Handles = boxes;
            Edges = boxes;
            Corners = boxes;
            Transform = this.Transform;
            Center = this.Center;
            Size = this.Size;
            Visible = this.Visible;
            Dragging = this.Dragging;
            HandleHovered = false;
            EdgeHovered = false;
            CornerHovered = false;
            X = true;
            Y = true;
            Z = false;
            Scale = 1;
            Rotation = 0;
            Translation = this.Center;
        }
    }

    /// <summary>The gizmo of a selection: its model, the box minimum, maximum, center and size, whether it shows (more than one point selected) and whether it is dragged.</summary>
    public class GizmoState_R : VLObject
    {
        public static readonly GizmoState_R Empty = new GizmoState_R(NodeContext.Default, Vector3.Zero, Vector3.Zero, false, false);

        public readonly GizmoModel_R Model;
        public readonly Vector3 Minimum;
        public readonly Vector3 Maximum;
        public readonly bool Visible;
        public readonly bool Dragging;

        public GizmoState_R(NodeContext context, Vector3 minimum, Vector3 maximum, bool visible, bool dragging) : base(context, NewIdentity())
        {
            Minimum = minimum;
            Maximum = maximum;
            Visible = visible;
            Dragging = dragging;
            Model = new GizmoModel_R(context, (minimum + maximum) * 0.5f, maximum - minimum, visible, dragging);
        }

        public void Split(ref GizmoModel_R Model, ref Vector3 Minimum, ref Vector3 Maximum, ref Vector3 Center, ref Vector3 Size, ref bool Visible, ref bool Dragging)
        {
            Model = this.Model;
            Minimum = this.Minimum;
            Maximum = this.Maximum;
            Center = this.Model.Center;
            Size = this.Model.Size;
            Visible = this.Visible;
            Dragging = this.Dragging;
        }
    }
}

namespace _VL_Editors_.Editors._2D
{
    using _VL_Editors_.Editors.Advanced;
    using _VL_Editors_.Editors._3D.Advanced;

    /// <summary>Edits a list of 2D Bezier knots with the mouse and keyboard.</summary>
    public class BezierEditor_JSuW2sbD6X1MDCPp1QdsHz : VLObject, IDisposable
    {
        public void Dispose() { }

        sealed class Knot
        {
            public Vector2[] P = new Vector2[3]; // 0 position, 1 incoming handle, 2 outgoing handle
            public bool[] Selected = new bool[3];
            public int Type;
        }

        readonly List<Knot> knots = new List<Knot>();
        (int knot, int point) hovered = (-1, -1);
        bool dragging, movedWhileDragging;
        Vector2 dragStart, lastMouse;
        bool lastInsert, lastType0, lastType1, lastType2, lastType3, lastSymmetric, lastFlatten;

        BezierEditor_JSuW2sbD6X1MDCPp1QdsHz(NodeContext context) : base(context, NewIdentity()) { }

        public static BezierEditor_JSuW2sbD6X1MDCPp1QdsHz Create(NodeContext Node_Context) => new BezierEditor_JSuW2sbD6X1MDCPp1QdsHz(Node_Context);
        public static BezierEditor_JSuW2sbD6X1MDCPp1QdsHz CreateDefault() => new BezierEditor_JSuW2sbD6X1MDCPp1QdsHz(NodeContext.Default);

        /// <param name="Knots">the knots loaded when Reset, Set, Set_On_Double_Click or Update_Knots is true (Set and
        /// Set_On_Double_Click not when the Controls raise Insert that frame: a double click that inserts puts its knot at the mouse)</param>
        /// <param name="Reset">loads the knots and clears the selection</param>
        /// <param name="PointSize">hit radius of a point in view space (also what the state reports for drawing)</param>
        /// <param name="NudgeStep">how far the arrow keys move the selection (knot space)</param>
        /// <param name="HandleLength">length of the handles a knot gets when it turns from a corner into a smooth knot (knot space)</param>
        /// <param name="View">knot space to view (mouse) space</param>
        /// <param name="Zoom">not used by this stand-in (callers pass the view's zoom or size)</param>
        /// <param name="FilePath">file the knots are read from (Load) and written to (Save)</param>
        public BezierEditor_JSuW2sbD6X1MDCPp1QdsHz Update(IEnumerable<BezierKnot_R<Vector2>> Knots, bool Reset, bool Set, bool Set_On_Double_Click, bool Update_Knots,
            BezierEditorControlsData_R<PointEditorControlsData_R> Controls, GizmoControlsState_R<Vector3, bool, bool, bool> Gizmo_Controls,
            float PointSize, float NudgeStep, float HandleLength, Matrix View, bool Enabled, float Zoom, global::VL.Lib.IO.Path FilePath, bool Load, bool Save,
            out BezierEditorState_R<Vector2, float, Vector2, bool, bool, bool, Vector2, bool, bool> State, out BezierSpline_R<Vector2> Spline, out bool Changed)
        {
            bool changed = false;
            if (Reset || (Set || Set_On_Double_Click) && Controls?.Insert != true || Update_Knots)
            {
                LoadKnots(Knots, keepSelection: !Reset);
                dragging = false;
            }
            if (Load && FilePath != null && File.Exists(FilePath.Value))
            {
                ReadFile(FilePath.Value);
                changed = true;
            }

            var point = Controls?.PointControls ?? PointEditorControlsData_R.CreateDefault();
            Matrix.Invert(ref View, out var inverseView);
            var mouseView = point.MousePosition;
            Vector2.TransformCoordinate(ref mouseView, ref inverseView, out var mouse);
            var radius = PointSize > 0 ? PointSize : 0.04f;
            bool interacting = false;

            if (Enabled && point.Enabled)
            {
                hovered = HitTest(mouseView, View, radius);

                if (point.LeftDown)
                {
                    if (hovered.knot >= 0)
                    {
                        var sel = knots[hovered.knot].Selected;
                        if (point.Shift || point.Control)
                            sel[hovered.point] = !sel[hovered.point];
                        else if (!sel[hovered.point])
                        {
                            ClearSelection();
                            sel[hovered.point] = true;
                        }
                        dragging = true;
                        movedWhileDragging = false;
                        dragStart = mouse;
                        lastMouse = mouse;
                    }
                    else if (!point.Shift && !point.Control)
                        ClearSelection();
                }

                if (dragging && point.LeftPressed)
                {
                    var delta = mouse - lastMouse;
                    if (delta != Vector2.Zero)
                    {
                        MoveSelection(delta);
                        movedWhileDragging = true;
                        changed = true;
                    }
                    lastMouse = mouse;
                    interacting = true;
                }
                else if (dragging && !point.LeftPressed)
                    dragging = false;

                if (point.Nudge != Vector2.Zero)
                {
                    MoveSelection(point.Nudge * (NudgeStep > 0 ? NudgeStep : 0.01f));
                    changed = true;
                }

                if (point.Delete && knots.Any(k => k.Selected[0]))
                {
                    knots.RemoveAll(k => k.Selected[0]);
                    hovered = (-1, -1);
                    dragging = false;
                    changed = true;
                }

                if (Controls != null)
                {
                    if (Controls.Insert && !lastInsert)
                    {
                        InsertKnot(mouse);
                        changed = true;
                    }
                    if (Controls.Type0 && !lastType0) changed |= SetType(0, HandleLength);
                    if (Controls.Type1 && !lastType1) changed |= SetType(1, HandleLength);
                    if (Controls.Type2 && !lastType2) changed |= SetType(2, HandleLength);
                    if (Controls.Type3 && !lastType3) changed |= SetType(3, HandleLength);
                    if (Controls.Symmetric && !lastSymmetric) changed |= MakeSymmetric();
                    if (Controls.Flatten && !lastFlatten) changed |= Flatten();
                }
            }
            else
            {
                hovered = (-1, -1);
                dragging = false;
            }

            lastInsert = Controls?.Insert ?? false;
            lastType0 = Controls?.Type0 ?? false;
            lastType1 = Controls?.Type1 ?? false;
            lastType2 = Controls?.Type2 ?? false;
            lastType3 = Controls?.Type3 ?? false;
            lastSymmetric = Controls?.Symmetric ?? false;
            lastFlatten = Controls?.Flatten ?? false;

            if (Save && FilePath != null && !string.IsNullOrEmpty(FilePath.Value))
                WriteFile(FilePath.Value);

            Spline = BezierSpline_R<Vector2>.Create<NoWitness>(Context).Join(
                knots.Select(k => new BezierKnot_R<Vector2>(Context, k.P[0], k.P[1], k.P[2], k.Type)).ToSpread());
            State = MakeState(radius, mouse, Enabled, interacting || changed, changed);
            Changed = changed;
            return this;
        }

        struct NoWitness { }

        void LoadKnots(IEnumerable<BezierKnot_R<Vector2>> input, bool keepSelection)
        {
            var previous = knots.ToList();
            knots.Clear();
            int i = 0;
            foreach (var k in input ?? Enumerable.Empty<BezierKnot_R<Vector2>>())
            {
                var knot = new Knot { Type = k.KnotType };
                knot.P[0] = k.Position;
                knot.P[1] = k.ControlPoint1;
                knot.P[2] = k.ControlPoint2;
                if (keepSelection && i < previous.Count)
                    Array.Copy(previous[i].Selected, knot.Selected, 3);
                knots.Add(knot);
                i++;
            }
            hovered = (-1, -1);
        }

        (int, int) HitTest(Vector2 mouseView, Matrix view, float radius)
        {
            var best = (-1, -1);
            var bestDistance = radius;
            for (int k = 0; k < knots.Count; k++)
                for (int p = 0; p < 3; p++)
                {
                    // Handles that sit on their knot are not separate targets.
                    if (p > 0 && knots[k].P[p] == knots[k].P[0])
                        continue;
                    var pos = knots[k].P[p];
                    Vector2.TransformCoordinate(ref pos, ref view, out var v);
                    var d = Vector2.Distance(v, mouseView);
                    if (d <= bestDistance)
                    {
                        bestDistance = d;
                        best = (k, p);
                    }
                }
            return best;
        }

        void ClearSelection()
        {
            foreach (var k in knots)
                for (int p = 0; p < 3; p++)
                    k.Selected[p] = false;
        }

        void MoveSelection(Vector2 delta)
        {
            foreach (var k in knots)
            {
                if (k.Selected[0])
                {
                    // A knot takes its handles along.
                    for (int p = 0; p < 3; p++)
                        k.P[p] += delta;
                    continue;
                }
                for (int p = 1; p < 3; p++)
                {
                    if (!k.Selected[p])
                        continue;
                    k.P[p] += delta;
                    // Smooth knots (type 1) keep the other handle opposite.
                    if (k.Type == 1)
                    {
                        var other = 3 - p;
                        var dir = k.P[0] - k.P[p];
                        var len = (k.P[other] - k.P[0]).Length();
                        var dirLen = dir.Length();
                        if (dirLen > 0 && !k.Selected[other])
                            k.P[other] = k.P[0] + dir * (len / dirLen);
                    }
                }
            }
        }

        /// <summary>Inserts a corner knot at the mouse: after the last selected knot, otherwise at the end. It becomes the selection.</summary>
        void InsertKnot(Vector2 at)
        {
            int index = knots.FindLastIndex(k => k.Selected[0]);
            var knot = new Knot();
            knot.P[0] = knot.P[1] = knot.P[2] = at;
            ClearSelection();
            knot.Selected[0] = true;
            knots.Insert(index >= 0 ? index + 1 : knots.Count, knot);
        }

        /// <summary>Sets the selected knots' type. Type 0 is a corner (handles on the knot); other types give a corner knot horizontal handles.</summary>
        bool SetType(int type, float handleLength)
        {
            bool any = false;
            foreach (var k in knots.Where(k => k.Selected[0]))
            {
                k.Type = type;
                if (type == 0)
                    k.P[1] = k.P[2] = k.P[0];
                else if (k.P[1] == k.P[0] && k.P[2] == k.P[0])
                {
                    var length = handleLength > 0 ? handleLength : 0.1f;
                    k.P[1] = k.P[0] - new Vector2(length, 0);
                    k.P[2] = k.P[0] + new Vector2(length, 0);
                }
                any = true;
            }
            return any;
        }

        /// <summary>Mirrors the outgoing handle of each selected knot to its incoming side.</summary>
        bool MakeSymmetric()
        {
            bool any = false;
            foreach (var k in knots.Where(k => k.Selected[0]))
            {
                k.P[1] = k.P[0] - (k.P[2] - k.P[0]);
                any = true;
            }
            return any;
        }

        /// <summary>Puts the handles of each selected knot on the knot's height.</summary>
        bool Flatten()
        {
            bool any = false;
            foreach (var k in knots.Where(k => k.Selected[0]))
            {
                k.P[1].Y = k.P[0].Y;
                k.P[2].Y = k.P[0].Y;
                any = true;
            }
            return any;
        }

        BezierEditorState_R<Vector2, float, Vector2, bool, bool, bool, Vector2, bool, bool> MakeState(float radius, Vector2 mouse, bool enabled, bool interacting, bool changed)
        {
            var editable = knots.Select((k, i) => new EditableBezierKnot_R<Vector2>(Context,
                Point(k, i, 0), Point(k, i, 1), Point(k, i, 2), k.Type)).ToSpread();
            var selectedPositions = knots.SelectMany(k => Enumerable.Range(0, 3).Where(p => k.Selected[p]).Select(p => k.P[p])).ToList();
            var gizmo = GizmoState_R.Empty;
            if (selectedPositions.Count > 0)
            {
                var min = new Vector2(selectedPositions.Min(v => v.X), selectedPositions.Min(v => v.Y));
                var max = new Vector2(selectedPositions.Max(v => v.X), selectedPositions.Max(v => v.Y));
                gizmo = new GizmoState_R(Context, new Vector3(min, 0), new Vector3(max, 0), selectedPositions.Count > 1, dragging);
            }
            return new BezierEditorState_R<Vector2, float, Vector2, bool, bool, bool, Vector2, bool, bool>(Context, editable, radius, mouse,
                hovered.knot >= 0, selectedPositions.Count > 0, dragging, dragStart, enabled, interacting, changed, gizmo);
        }

        EditablePoint_R<Vector2> Point(Knot k, int knotIndex, int p) =>
            new EditablePoint_R<Vector2>(Context, k.P[p], hovered == (knotIndex, p), dragging && k.Selected[p], k.Selected[p],
                p == 0 || k.P[p] != k.P[0], knotIndex, p);

        void WriteFile(string path)
        {
            var lines = knots.Select(k => string.Join(" ",
                new[] { k.P[0].X, k.P[0].Y, k.P[1].X, k.P[1].Y, k.P[2].X, k.P[2].Y }.Select(f => f.ToString("R", CultureInfo.InvariantCulture))) + " " + k.Type);
            File.WriteAllLines(path, lines);
        }

        /// <summary>Reads knots written by WriteFile: one knot a line, "x y in.x in.y out.x out.y type".</summary>
        void ReadFile(string path)
        {
            knots.Clear();
            foreach (var line in File.ReadAllLines(path))
            {
                var parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 7)
                    continue;
                var f = parts.Take(6).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                var knot = new Knot { Type = int.Parse(parts[6], CultureInfo.InvariantCulture) };
                knot.P[0] = new Vector2(f[0], f[1]);
                knot.P[1] = new Vector2(f[2], f[3]);
                knot.P[2] = new Vector2(f[4], f[5]);
                knots.Add(knot);
            }
            hovered = (-1, -1);
        }
    }
}

namespace VL.Core.CompilerServices
{
    using _VL_Editors_.Editors.Advanced;
    using _VL_Editors_.Editors._3D.Advanced;

    /// <summary>
    /// The other form of BezierEditorState_R.Split that generated code calls: all outputs as `out`, returning
    /// the state (an extension, since an instance overload cannot differ from the `ref` one only by out).
    /// </summary>
    public static class BezierEditorStateSplitExtensions
    {
        public static BezierEditorState_R<T0, T1, T2, T3, T4, T5, T6, T7, T8> Split<T0, T1, T2, T3, T4, T5, T6, T7, T8>(this BezierEditorState_R<T0, T1, T2, T3, T4, T5, T6, T7, T8> state,
            out Spread<EditableBezierKnot_R<T0>> Knots, out T1 PointSize, out T2 MousePosition, out T3 AnyHovered, out T4 AnySelected,
            out T5 Dragging, out T6 DragStart, out T7 Enabled, out T8 Interacting, out bool Changed, out GizmoState_R Gizmo)
        {
            Knots = default; PointSize = default; MousePosition = default; AnyHovered = default; AnySelected = default;
            Dragging = default; DragStart = default; Enabled = default; Interacting = default; Changed = default; Gizmo = default;
            state.Split(ref Knots, ref PointSize, ref MousePosition, ref AnyHovered, ref AnySelected, ref Dragging, ref DragStart, ref Enabled, ref Interacting, ref Changed, ref Gizmo);
            return state;
        }
    }
}
