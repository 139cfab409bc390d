using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using VL.Core;
using VL.Core.CompilerServices;

namespace _Tilda_GUI_.VL.Tilda
{
    /// <summary>
    /// The editor's state machine. It runs first in Modify each frame and writes the state that
    /// the later steps read through Logic._Operations_ (StateIdle_State, StateEditing_State, ...).
    /// The hover flags come from the previous frame's steps (clips, scala, timecode field).
    ///
    /// Held states, kept until their end condition:
    /// - EditTC: typing a timecode. Ends on Escape, on the frame after Return (so the Timecode
    ///   step still sees EditTC on the Return frame and applies the text), or on a left press
    ///   outside the timecode field.
    /// - ClipEditor: a clip opened for editing. Ends on Escape or on a middle press beside any clip.
    /// - DraggingPH (playhead drag on the scala) and Editing (clip drag, trim or fade): kept while
    ///   the left button stays down.
    /// Otherwise the state is chosen from this frame's presses and the hover flags:
    /// middle press on a clip: ClipEditor; left press on the timecode field: EditTC; left press on
    /// the scala: DraggingPH; left press on a clip (no envelope interaction): Editing; view dragged
    /// with the right button: Dragging; else HoveringTC, HoveringScale, Hovering or Idle.
    /// A left press on empty space stays Idle, so a double click there can create a clip.
    /// SetState is called on every frame, as Editor_R.SetState needs.
    /// </summary>
    [System.Serializable]
    [global::VL.Core.ElementAttribute(PersistentId = "F0GgxscbppIMrMAiLNRkc8")]
    public class Logic_F0GgxscbppIMrMAiLNRkc8 : global::VL.Core.VLObject
    {
        public bool LeftPressedLast;
        public bool MiddlePressedLast;
        public bool ReturnPressedLast;

        public Logic_F0GgxscbppIMrMAiLNRkc8(NodeContext context, uint identity, bool LeftPressedLast, bool MiddlePressedLast, bool ReturnPressedLast) : base(context, identity)
        {
            this.LeftPressedLast = LeftPressedLast;
            this.MiddlePressedLast = MiddlePressedLast;
            this.ReturnPressedLast = ReturnPressedLast;
        }

        public Logic_F0GgxscbppIMrMAiLNRkc8 __With__(bool LeftPressedLast, bool MiddlePressedLast, bool ReturnPressedLast)
        {
            if (Context.IsImmutable)
            {
                return !(LeftPressedLast == this.LeftPressedLast && MiddlePressedLast == this.MiddlePressedLast && ReturnPressedLast == this.ReturnPressedLast)
                    ? new Logic_F0GgxscbppIMrMAiLNRkc8(Context, Identity, LeftPressedLast, MiddlePressedLast, ReturnPressedLast)
                    : this;
            }
            this.LeftPressedLast = LeftPressedLast;
            this.MiddlePressedLast = MiddlePressedLast;
            this.ReturnPressedLast = ReturnPressedLast;
            return this;
        }

        [global::VL.Core.CompilerServices.CreateNewAttribute]
        public static Logic_F0GgxscbppIMrMAiLNRkc8 Create(NodeContext Node_Context)
        {
            RuntimeHelpers.EnsureSufficientExecutionStack();
            return new Logic_F0GgxscbppIMrMAiLNRkc8(Node_Context, VLObject.NewIdentity(), false, false, false);
        }

        public Logic_F0GgxscbppIMrMAiLNRkc8 Update(_Tilda_Core_.VL.Tilda.TildaTimeline_C Timeline_In, Editor_R Editor_In, bool IsHovered_In, bool HoveringScale_In, bool HoverTC_In, bool EnvelopeInteraction_In, out _Tilda_Core_.VL.Tilda.TildaTimeline_C Timeline_Out, out Editor_R Editor_Out)
        {
            Editor_In.GetState(out var state);
            Editor_In.GetMouse(out var mouseFrame, out var mousePosition, out var left, out var right, out var middle);
            Editor_In.GetView(out var drawOffset, out var drawOffsetY, out var frameOffset, out var mouseFrame2, out var zoom, out var zoomY, out var rendererSize, out var draggingView);
            Editor_In.GetPressedKeys(out var pressedKeys);
            var escape = pressedKeys != null && pressedKeys.Contains(Keys.Escape);
            var enter = pressedKeys != null && pressedKeys.Contains(Keys.Return);
            var leftDown = left && !LeftPressedLast;
            var middleDown = middle && !MiddlePressedLast;

            string next = null;
            if (state == "EditTC")
            {
                if (!(escape || ReturnPressedLast || (leftDown && !HoverTC_In)))
                    next = "EditTC";
            }
            else if (state == "ClipEditor")
            {
                if (!(escape || (middleDown && !IsHovered_In)))
                    next = "ClipEditor";
            }
            else if ((state == "DraggingPH" || state == "Editing") && left)
            {
                next = state;
            }

            if (next == null)
            {
                if (middleDown && IsHovered_In)
                    next = "ClipEditor";
                else if (leftDown && HoverTC_In)
                    next = "EditTC";
                else if (leftDown && HoveringScale_In)
                    next = "DraggingPH";
                else if (leftDown && IsHovered_In && !EnvelopeInteraction_In)
                    next = "Editing";
                else if (draggingView)
                    next = "Dragging";
                else if (HoverTC_In)
                    next = "HoveringTC";
                else if (HoveringScale_In)
                    next = "HoveringScale";
                else if (IsHovered_In)
                    next = "Hovering";
                else
                    next = "Idle";
            }

            Timeline_Out = Timeline_In;
            Editor_Out = Editor_In.SetState(next);
            return __With__(left, middle, enter);
        }

        [global::VL.Core.CompilerServices.CreateDefaultAttribute]
        public static Logic_F0GgxscbppIMrMAiLNRkc8 CreateDefault()
        {
            return new Logic_F0GgxscbppIMrMAiLNRkc8(NodeContext.Default, VLObject.NewIdentity(), false, false, false);
        }
    }
}
