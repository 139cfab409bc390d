using System;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using VL.Core;
using VL.Core.CompilerServices;

namespace _Tilda_GUI_.VL.Tilda
{
    /// <summary>
    /// Undo and redo of the timeline's clips through TildaTimeline_C.Undo.
    /// Ctrl+Z undoes, Ctrl+Y or Ctrl+Shift+Z redoes; each fires once on the frame the letter key
    /// goes down. Both are ignored while the editor is locked.
    /// Every settled edit is pushed: when the clips differ from the ones last pushed (or
    /// restored) and the left button is up, so a drag is pushed once, when it ends. The clips of
    /// the first frame are pushed too, so the first edit can be undone. Clips restored by undo or
    /// redo are not pushed again.
    /// </summary>
    [System.Serializable]
    [global::VL.Core.ElementAttribute(PersistentId = "Q0sZ64PCbIRL1zexxDhjip")]
    public class UndoManager_Q0sZ64PCbIRL1zexxDhjip : global::VL.Core.VLObject
    {
        public ImmutableDictionary<Guid, _Tilda_Core_.VL.Tilda.IClip_I> SettledClips;
        public bool UndoKeysLast;
        public bool RedoKeysLast;

        public UndoManager_Q0sZ64PCbIRL1zexxDhjip(NodeContext context, uint identity, ImmutableDictionary<Guid, _Tilda_Core_.VL.Tilda.IClip_I> SettledClips, bool UndoKeysLast, bool RedoKeysLast) : base(context, identity)
        {
            this.SettledClips = SettledClips;
            this.UndoKeysLast = UndoKeysLast;
            this.RedoKeysLast = RedoKeysLast;
        }

        public UndoManager_Q0sZ64PCbIRL1zexxDhjip __With__(ImmutableDictionary<Guid, _Tilda_Core_.VL.Tilda.IClip_I> SettledClips, bool UndoKeysLast, bool RedoKeysLast)
        {
            if (Context.IsImmutable)
            {
                return !(ReferenceEquals(SettledClips, this.SettledClips) && UndoKeysLast == this.UndoKeysLast && RedoKeysLast == this.RedoKeysLast)
                    ? new UndoManager_Q0sZ64PCbIRL1zexxDhjip(Context, Identity, SettledClips, UndoKeysLast, RedoKeysLast)
                    : this;
            }
            this.SettledClips = SettledClips;
            this.UndoKeysLast = UndoKeysLast;
            this.RedoKeysLast = RedoKeysLast;
            return this;
        }

        [global::VL.Core.CompilerServices.CreateNewAttribute]
        public static UndoManager_Q0sZ64PCbIRL1zexxDhjip Create(NodeContext Node_Context)
        {
            RuntimeHelpers.EnsureSufficientExecutionStack();
            return new UndoManager_Q0sZ64PCbIRL1zexxDhjip(Node_Context, VLObject.NewIdentity(), null, false, false);
        }

        public UndoManager_Q0sZ64PCbIRL1zexxDhjip Update(_Tilda_Core_.VL.Tilda.TildaTimeline_C Timeline_In, Editor_R Editor_In, out _Tilda_Core_.VL.Tilda.TildaTimeline_C Timeline_Out, out Editor_R Editor_Out)
        {
            Editor_In.GetPressedKeys(out var pressedKeys);
            Editor_In.GetMouse(out var mouseFrame, out var mousePosition, out var left, out var right, out var middle);
            Logic._Operations_.StateLock_State(Editor_In, out var unlocked);
            var control = pressedKeys != null && pressedKeys.Contains(Keys.ControlKey);
            var shift = pressedKeys != null && pressedKeys.Contains(Keys.ShiftKey);
            var undoKeys = control && !shift && pressedKeys.Contains(Keys.Z);
            var redoKeys = control && (pressedKeys.Contains(Keys.Y) || (shift && pressedKeys.Contains(Keys.Z)));
            var undo = undoKeys && !UndoKeysLast && unlocked;
            var redo = redoKeys && !RedoKeysLast && unlocked;

            var timeline = Timeline_In;
            timeline.GetClips(out var clips, out var clipsSpread);
            var settled = SettledClips;
            if (undo || redo)
            {
                timeline = timeline.Undo(false, undo, redo);
                timeline.GetClips(out settled, out clipsSpread);
            }
            else if (!left && !ReferenceEquals(clips, settled))
            {
                timeline = timeline.Undo(true, false, false);
                settled = clips;
            }
            Timeline_Out = timeline;
            Editor_Out = Editor_In;
            return __With__(settled, undoKeys, redoKeys);
        }

        [global::VL.Core.CompilerServices.CreateDefaultAttribute]
        public static UndoManager_Q0sZ64PCbIRL1zexxDhjip CreateDefault()
        {
            return new UndoManager_Q0sZ64PCbIRL1zexxDhjip(NodeContext.Default, VLObject.NewIdentity(), null, false, false);
        }
    }
}
