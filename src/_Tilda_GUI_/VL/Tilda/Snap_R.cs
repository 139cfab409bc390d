/*
 * Tracks whether something is snapped and which frame it is snapped to. Create and
 * __CreateDefault__ both start unsnapped at frame 0. SetSnappedFrame and SetSnappedState each
 * change one field through __With__ and keep the other. Split reads both values back.
 * CreateDefault caches one default record.
 */
using VL.Core;
using System;
using System.Collections.Immutable;
using VL.Core.CompilerServices;
using VL.Lib.Basics.Resources;
using System.Runtime.CompilerServices;

#pragma warning disable 1591 // Disable missing documentation warning
// Node: Snap_R (Record)

namespace _Tilda_GUI_.VL.Tilda {
    [System.Serializable]
    [global::VL.Core.ElementAttribute(TracingId = 108097u, PersistentId = "QLY1PIBkUsZOr5LdeOMFfu", IsImmutable = true)]
    public class Snap_R : global::VL.Core.VLObject {
        [global::VL.Core.ElementAttribute(TracingId = 108108u, PersistentId = "SJ2JyZAX9deLmYWRWAQDFH")]
        public bool IsSnapped;
        [global::VL.Core.ElementAttribute(TracingId = 108112u, PersistentId = "BIg1eQvH8fdNDzF9N5dFgw")]
        public int SnappedFrame;
        
        /// <summary>
        /// Set by the first CreateDefault call and reused by every later one.
        /// </summary>
        static Snap_R __DEFAULT__;

        public Snap_R(global::VL.Core.NodeContext context, uint identity, bool IsSnapped, int SnappedFrame) : base(context.WithIsImmutable(true), identity) {
            this.IsSnapped = IsSnapped;
            this.SnappedFrame = SnappedFrame;
        }

        /// <summary>
        /// Both fields are compared by value. Example: with IsSnapped true and SnappedFrame 5,
        /// SetSnappedFrame(5) returns this, while SetSnappedFrame(6) returns a new record with
        /// frame 6, the flag still true and the same Identity.
        /// </summary>
        public Snap_R __With__(bool IsSnapped, int SnappedFrame) {
            if(Context.IsImmutable) {
                return !(
                (IsSnapped == this.IsSnapped) && 
                (SnappedFrame == this.SnappedFrame)) ? new Snap_R(Context, Identity, IsSnapped, SnappedFrame) : this;
            }
            else {
                // Only for a context that is not immutable: both fields are written in place and
                // this is returned.
                this.IsSnapped = IsSnapped;
                this.SnappedFrame = SnappedFrame;
                return this;
            }
        }


        [global::VL.Core.CompilerServices.CreateNewAttribute]
        public static Snap_R Create(global::VL.Core.NodeContext Node_Context) {
            // Make sure the stack is large enough to handle all chained constructors
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            // Starts unsnapped at frame 0, with its own new identity.
            return new Snap_R(Node_Context, global::VL.Core.VLObject.NewIdentity(), false, 0);
        }
        
        
        /// <summary>
        /// Takes no inputs and returns the same instance.
        /// </summary>
        public Snap_R Update() {
            return this;
        }


        /// <summary>
        /// Outputs the frame first and the flag second, and returns this for chaining.
        /// </summary>
        public Snap_R Split(out int SnappedFrame_Out, out bool IsSnapped_Out) {
            var Node_Context_In_Split = this;
            #region Original implementation (closure)
            int snappedFrame = SnappedFrame;
            bool isSnapped = IsSnapped;
            SnappedFrame_Out = snappedFrame;
            IsSnapped_Out = isSnapped;
            return Node_Context_In_Split;
            #endregion Original implementation (closure)
        }
        
        
        public Snap_R SetSnappedFrame(int SnappedFrame_In) {
            var Node_Context_In_SetSnappedFrame = this;
            #region Original implementation
            var snap = Node_Context_In_SetSnappedFrame;
            // Keeps the current IsSnapped value, so setting an unchanged frame returns the same
            // record.
            return snap.__With__(IsSnapped, SnappedFrame_In);
            #endregion Original implementation
        }

        public Snap_R SetSnappedState(bool IsSnapped_In) {
            var Node_Context_In_SetSnappedState = this;
            #region Original implementation
            var snap = Node_Context_In_SetSnappedState;
            // Keeps the current SnappedFrame, so only a change of state makes a new record.
            return snap.__With__(IsSnapped_In, SnappedFrame);
            #endregion Original implementation
        }

        [global::VL.Core.CompilerServices.CreateDefaultAttribute]
        public static Snap_R CreateDefault() {
            // Builds the default on the first call only, then returns the cached record.
            return __DEFAULT__ ?? (__DEFAULT__ = __CreateDefault__());
        }
        #region Original implementation (closure)
        static Snap_R __CreateDefault__() {
            return new Snap_R(global::VL.Core.NodeContext.Default, global::VL.Core.VLObject.NewIdentity(), false, 0);
        }
        #endregion Original implementation (closure)
    }
}
