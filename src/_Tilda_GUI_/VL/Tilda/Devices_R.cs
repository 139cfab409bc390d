/*
 * Bundles a keyboard, a mouse and the set of currently pressed keys into one record that callers
 * replace rather than edit. Create fills it from the default keyboard and mouse devices and the
 * collections library's default key set. Update passes new inputs to __With__, which builds a new
 * record only when one of the three references has changed. Split hands the three values back out.
 * CreateDefault builds one shared default instance on first use and returns it on every later
 * call.
 */
using VL.Core;
using System;
using System.Collections.Immutable;
using VL.Core.CompilerServices;
using VL.Lib.Basics.Resources;
using System.Runtime.CompilerServices;

#pragma warning disable 1591 // Disable missing documentation warning
// Node: Devices_R (Record)

namespace _Tilda_GUI_.VL.Tilda {
    [System.Serializable]
    [global::VL.Core.ElementAttribute(TracingId = 106907u, PersistentId = "JCf86e4UMrVMSmWoSsW0mI", IsImmutable = true)]
    public class Devices_R : global::VL.Core.VLObject {
        [global::VL.Core.ElementAttribute(TracingId = 106921u, PersistentId = "EX8OjUtv1HuPRSIqyAqn4C")]
        public global::VL.Lib.IO.IKeyboard Keyboard;
        [global::VL.Core.ElementAttribute(TracingId = 106916u, PersistentId = "JHdjhFXzMt9P0dWwTN7Ugp")]
        public global::VL.Lib.IO.IMouse Mouse;
        /// <summary>
        /// Compared by reference in __With__, so a set with the same keys but a different instance
        /// still counts as a change and yields a new record.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 106928u, PersistentId = "LKYt1Od3DpwLpjnJob7Nsb")]
        public System.Collections.Immutable.ImmutableHashSet<System.Windows.Forms.Keys> PressedKeys;
        
        /// <summary>
        /// Left null until the first CreateDefault call stores the instance built by
        /// __CreateDefault__; later calls return that same object.
        /// </summary>
        static Devices_R __DEFAULT__;

        /// <summary>
        /// The context given to the base is marked immutable, and Context.IsImmutable is the flag
        /// that makes __With__ copy instead of writing fields in place.
        /// </summary>
        public Devices_R(global::VL.Core.NodeContext context, uint identity, global::VL.Lib.IO.IKeyboard Keyboard, global::VL.Lib.IO.IMouse Mouse, System.Collections.Immutable.ImmutableHashSet<System.Windows.Forms.Keys> PressedKeys) : base(context.WithIsImmutable(true), identity) {
            this.Keyboard = Keyboard;
            this.Mouse = Mouse;
            this.PressedKeys = PressedKeys;
        }

        /// <summary>
        /// Returns this when all three arguments are the same objects as the current fields;
        /// otherwise it returns a new record that keeps this Context and Identity. Example: Update
        /// with the same mouse and keyboard but a new PressedKeys set returns a new record with the
        /// old identity.
        /// </summary>
        public Devices_R __With__(global::VL.Lib.IO.IKeyboard Keyboard, global::VL.Lib.IO.IMouse Mouse, System.Collections.Immutable.ImmutableHashSet<System.Windows.Forms.Keys> PressedKeys) {
            if(Context.IsImmutable) {
                return !(
                (object)Keyboard == (object)this.Keyboard) || !(
                (object)Mouse == (object)this.Mouse) || !(
                (object)PressedKeys == (object)this.PressedKeys) ? new Devices_R(Context, Identity, Keyboard, Mouse, PressedKeys) : this;
            }
            else {
                // Reached only when the context reports itself as not immutable: the fields are
                // overwritten and the same instance goes back to the caller.
                this.Keyboard = Keyboard;
                this.Mouse = Mouse;
                this.PressedKeys = PressedKeys;
                return this;
            }
        }


        [global::VL.Core.CompilerServices.CreateNewAttribute]
        public static Devices_R Create(global::VL.Core.NodeContext Node_Context) {
            // Make sure the stack is large enough to handle all chained constructors
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            // NewIdentity gives each created record its own identity, while records that __With__
            // derives from it keep that identity.
            return new Devices_R(Node_Context, global::VL.Core.VLObject.NewIdentity(), _CoreLibBasics_.IO.Keyboard.KeyboardDevice.Advanced._Operations_.CreateDefault(), _CoreLibBasics_.IO.Mouse.MouseDevice.Advanced._Operations_.CreateDefault(), _VL_Collections_.Collections.HashSet._Operations_.CreateDefault<System.Windows.Forms.Keys>());
        }
        
        
        /// <summary>
        /// The inputs arrive mouse first but __With__ takes the keyboard first, so the call
        /// reorders them.
        /// </summary>
        public Devices_R Update(global::VL.Lib.IO.IMouse Mouse_In, global::VL.Lib.IO.IKeyboard Keyboard_In, System.Collections.Immutable.ImmutableHashSet<System.Windows.Forms.Keys> PressedKeys_In) {
            return this.__With__(Keyboard_In, Mouse_In, PressedKeys_In);
        }


        /// <summary>
        /// Returns this unchanged so calls can be chained, and copies the current fields into the
        /// out parameters.
        /// </summary>
        public Devices_R Split(out global::VL.Lib.IO.IMouse Mouse_Out, out global::VL.Lib.IO.IKeyboard Keyboard_Out, out System.Collections.Immutable.ImmutableHashSet<System.Windows.Forms.Keys> PressedKeys_Out) {
            var Node_Context_In_Split = this;
            #region Original implementation (closure)
            System.Collections.Immutable.ImmutableHashSet<System.Windows.Forms.Keys> pressedKeys = PressedKeys;
            global::VL.Lib.IO.IMouse mouse = Mouse;
            global::VL.Lib.IO.IKeyboard keyboard = Keyboard;
            Mouse_Out = mouse;
            Keyboard_Out = keyboard;
            PressedKeys_Out = pressedKeys;
            return Node_Context_In_Split;
            #endregion Original implementation (closure)
        }
        
        
        [global::VL.Core.CompilerServices.CreateDefaultAttribute]
        public static Devices_R CreateDefault() {
            // The ?? assignment builds the default only while the static field is still null.
            return __DEFAULT__ ?? (__DEFAULT__ = __CreateDefault__());
        }
        #region Original implementation (closure)
        static Devices_R __CreateDefault__() {
            // Uses NodeContext.Default instead of a caller's context, because the cached instance
            // is not tied to any one caller.
            return new Devices_R(global::VL.Core.NodeContext.Default, global::VL.Core.VLObject.NewIdentity(), _CoreLibBasics_.IO.Keyboard.KeyboardDevice.Advanced._Operations_.CreateDefault(), _CoreLibBasics_.IO.Mouse.MouseDevice.Advanced._Operations_.CreateDefault(), _VL_Collections_.Collections.HashSet._Operations_.CreateDefault<System.Windows.Forms.Keys>());
        }
        #endregion Original implementation (closure)
    }
}
