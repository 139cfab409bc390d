/*
 * Predicates over an editor's state. Each StateX_State call reads the state name with GetState and
 * tests it for exact equality against one fixed name. StateLock_State returns the editor's lock
 * flag together with its negation. Nothing is stored here; every call asks the editor afresh.
 */
using System;

namespace _Tilda_GUI_.VL.Tilda.Logic
{
    #region Operations
    [Serializable]
    [global::VL.Core.ElementAttribute(TracingId = 38997U)]
    public static class _Operations_
    {
        public static bool StateIdle_State(Editor_R Editor_In)
        {
            var __string1 = "Idle";
            var __editor_R1 = Editor_In.GetState(out var __string2);
            // String == compares ordinally and case-sensitively, so "idle" or "Idle " gives false,
            // and a null state name gives false rather than throwing.
            var __boolean1 = __string2 == __string1;
            
            return __boolean1;
        }
        public static bool StateClipEditor_State(Editor_R Editor_In)
        {
            var __string1 = "ClipEditor";
            var __editor_R1 = Editor_In.GetState(out var __string2);
            var __boolean1 = __string2 == __string1;
            
            return __boolean1;
        }
        public static bool StateHovering_State(Editor_R Editor_In)
        {
            var __editor_R1 = Editor_In.GetState(out var __string1);
            var __string2 = "Hovering";
            // Exact match only: a state of "HoveringScale" or "HoveringTC" does not count as
            // "Hovering"; each has its own predicate.
            var __boolean1 = __string1 == __string2;
            
            return __boolean1;
        }
        public static bool StateHoveringScale_State(Editor_R Editor_In)
        {
            var __editor_R1 = Editor_In.GetState(out var __string1);
            var __string2 = "HoveringScale";
            var __boolean1 = __string1 == __string2;
            
            return __boolean1;
        }
        public static bool StateEditing_State(Editor_R Editor_In)
        {
            var __editor_R1 = Editor_In.GetState(out var __string1);
            var __string2 = "Editing";
            var __boolean1 = __string1 == __string2;
            
            return __boolean1;
        }
        public static bool StateHoveringTC_State(Editor_R Editor_In)
        {
            var __string1 = "HoveringTC";
            var __editor_R1 = Editor_In.GetState(out var __string2);
            var __boolean1 = __string2 == __string1;
            
            return __boolean1;
        }
        public static bool StateDraggingPH_State(Editor_R Editor_In)
        {
            var __editor_R1 = Editor_In.GetState(out var __string1);
            var __string2 = "DraggingPH";
            var __boolean1 = __string1 == __string2;
            
            return __boolean1;
        }
        public static bool StateDragging_State(Editor_R Editor_In)
        {
            var __string1 = "Dragging";
            var __editor_R1 = Editor_In.GetState(out var __string2);
            var __boolean1 = __string2 == __string1;
            
            return __boolean1;
        }
        public static bool StateEditTC_State(Editor_R Editor_In)
        {
            var __editor_R1 = Editor_In.GetState(out var __string1);
            var __string2 = "EditTC";
            var __boolean1 = __string1 == __string2;
            
            return __boolean1;
        }
        /// <summary>
        /// Both outputs come from one lock read, so Inverse_Out is always the negation of the
        /// return value; a locked editor gives true and false.
        /// </summary>
        public static bool StateLock_State(Editor_R Editor_In, 
                                           out bool Inverse_Out)
        {   
            var __editor_R1 = Editor_In.GetLockState(out var __boolean1);
            var __boolean2 = !__boolean1;
            
            Inverse_Out = __boolean2;
            
            return __boolean1;
        }
    }
    #endregion Operations
}
