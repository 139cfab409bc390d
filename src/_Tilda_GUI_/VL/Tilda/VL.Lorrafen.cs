/*
 * Decides on each update whether a clip should open. It reads mouse, view and lock state from an
 * incoming Editor_R, combines them into one boolean trigger, and passes out the editor with that
 * trigger set. Create and CreateDefault build instances, and Update is the per-step call.
 * __RunOpenClip drives Update with a shared static editor and hover forced to true.
 */
using System;
using System.Collections.Immutable;
using System.Reactive;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using VL.Core;
using VL.Lib.Collections;
using VL.Lib.IO;
using VL.Lib.IO.Notifications;

namespace _Tilda_GUI_.VL.Tilda
{
    #pragma warning disable CS1591

    [global::System.Serializable]
    [global::VL.Core.ElementAttribute(TracingId = 82990u, PersistentId = "JNON4R79dPQNyIKRV8yJW4")]
    public class OpenClip_JNON4R79dPQNyIKRV8yJW4 : global::VL.Core.VLObject
    {
        public OpenClip_JNON4R79dPQNyIKRV8yJW4(global::VL.Core.NodeContext context, uint identity) : base (context, identity)
        {
        }
        
        /// <summary>
        /// The class holds no instance fields, so both branches hand back the same object.
        /// </summary>
        public OpenClip_JNON4R79dPQNyIKRV8yJW4 __With__()
        {
            if (Context.IsImmutable)
            {
                return this;
            }
            else
            {
                return this;
            }
        }
        
        [global::VL.Core.CompilerServices.CreateNew]
        public static OpenClip_JNON4R79dPQNyIKRV8yJW4 Create(global::VL.Core.NodeContext Node_Context)
        {
            // Throws InsufficientExecutionStackException when the stack is nearly exhausted,
            // instead of overflowing during deeply nested construction.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            return new _Tilda_GUI_.VL.Tilda.OpenClip_JNON4R79dPQNyIKRV8yJW4(Node_Context, global::VL.Core.VLObject.NewIdentity());
}
        
        /// <summary>
        /// The trigger is true only when five conditions hold together: a mouse click, a false
        /// clip-editor state, hover, a false last GetView flag and a true lock state. For example,
        /// a hovered click while the clip-editor state is already true gives _11 false, so the
        /// trigger is false.
        /// </summary>
        public OpenClip_JNON4R79dPQNyIKRV8yJW4 Update(_Tilda_GUI_.VL.Tilda.Editor_R Editor_In, bool Ishovered_In, out _Tilda_GUI_.VL.Tilda.Editor_R Editor_Out)
        {
            _Tilda_GUI_.VL.Tilda.Editor_R _2 = Editor_In.GetMouse(out System.Int32 _3, out Xenko.Core.Mathematics.Vector2 _4, out System.Boolean _5, out System.Boolean mouseClicked, out System.Boolean _6);
            bool _10 = _Tilda_GUI_.VL.Tilda.Logic._Operations_.StateClipEditor_State(Editor_In);
            bool _11 = !_10;
            bool _12 = mouseClicked & _11;
            bool _13 = Ishovered_In & _12;
            _Tilda_GUI_.VL.Tilda.Editor_R _14 = Editor_In.GetView(out System.Single _15, out System.Single _16, out System.Single _17, out System.Int32 _18, out System.Single _19, out System.Single _20, out Xenko.Core.Mathematics.Vector2 _21, out System.Boolean _22);
            bool _23 = !_22;
            bool _24 = _13 & _23;
            // Only the out value lockState feeds the trigger.
            bool _25 = _Tilda_GUI_.VL.Tilda.Logic._Operations_.StateLock_State(Editor_In, out System.Boolean lockState);
            bool _26 = _24 & lockState;
            // Editor_Out comes from this setter, so it is the only editor that leaves the method.
            _Tilda_GUI_.VL.Tilda.Editor_R _1 = Editor_In.SetOpenClipTrigger(_26);
            string _7 = __slot_OXExBie55PwOTQ4cyA0eUJ;
            string _8 = "";
            bool _9 = _8 != _7;
            Editor_Out = _1;
            return this;
        }
        
        [global::VL.Core.CompilerServices.CreateDefault]
        public static OpenClip_JNON4R79dPQNyIKRV8yJW4 CreateDefault()
        {
            // Uses the default context when no caller context exists.
            global::VL.Core.NodeContext _1 = global::VL.Core.NodeContext.Default;
            return new _Tilda_GUI_.VL.Tilda.OpenClip_JNON4R79dPQNyIKRV8yJW4(_1, global::VL.Core.VLObject.NewIdentity());
        }

        public static OpenClip_JNON4R79dPQNyIKRV8yJW4 __RunOpenClip(OpenClip_JNON4R79dPQNyIKRV8yJW4 Input_In)
        {
            _Tilda_GUI_.VL.Tilda.Editor_R _27 = __Editor1;
            System.Boolean _28 = true;
            _Tilda_GUI_.VL.Tilda.OpenClip_JNON4R79dPQNyIKRV8yJW4 _1 =  Input_In.Update(_27, _28, out _Tilda_GUI_.VL.Tilda.Editor_R _29);
            return _1;
        }
        
        [global::VL.Core.ElementAttribute(TracingId = 83081u, PersistentId = "OXExBie55PwOTQ4cyA0eUJ")]
        public static System.String __slot_OXExBie55PwOTQ4cyA0eUJ = "Envelope";
        
        /// <summary>
        /// Shared by every __RunOpenClip call and created once, when the type initializes.
        /// </summary>
        private static _Tilda_GUI_.VL.Tilda.Editor_R __Editor1 = _Tilda_GUI_.VL.Tilda.Editor_R.CreateDefault();
    }
}


namespace _Tilda_GUI_
{
    #pragma warning restore CS1591
}
