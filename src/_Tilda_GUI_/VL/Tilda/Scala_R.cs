/*
 * Holds a float height and a spread of int points as one record. Create and __CreateDefault__ both
 * start from height 0 and the default int spread. SetHeight and SetPoints each replace one field
 * through __With__ and carry the other one over. Split reads both values back out. CreateDefault
 * caches one shared default built with NodeContext.Default.
 */
using VL.Core;
using System;
using System.Collections.Immutable;
using VL.Core.CompilerServices;
using VL.Lib.Basics.Resources;
using System.Runtime.CompilerServices;

#pragma warning disable 1591 // Disable missing documentation warning
// Node: Scala_R (Record)

namespace _Tilda_GUI_.VL.Tilda {
    [System.Serializable]
    [global::VL.Core.ElementAttribute(TracingId = 107523u, PersistentId = "QNBwxH6N6cAMzUmSZFobSU", IsImmutable = true)]
    public class Scala_R : global::VL.Core.VLObject {
        [global::VL.Core.ElementAttribute(TracingId = 107543u, PersistentId = "U1kLzaEiPUIMj7HHzIrJAm")]
        public float Height;
        [global::VL.Core.ElementAttribute(TracingId = 107536u, PersistentId = "CwhD5pZRbI9LonqraITqMM")]
        public global::VL.Lib.Collections.Spread<int> Points;
        
        /// <summary>
        /// Filled by the first CreateDefault call and returned by every later one.
        /// </summary>
        static Scala_R __DEFAULT__;

        public Scala_R(global::VL.Core.NodeContext context, uint identity, float Height, global::VL.Lib.Collections.Spread<int> Points) : base(context.WithIsImmutable(true), identity) {
            this.Height = Height;
            this.Points = Points;
        }

        /// <summary>
        /// Height is compared by value and Points by reference. Example: with Height 2 and Points
        /// P, SetHeight(2f) returns this, while SetHeight(3f) returns a new record with height 3,
        /// points P and the same Identity. A NaN height never equals itself, so it always produces
        /// a new record.
        /// </summary>
        public Scala_R __With__(float Height, global::VL.Lib.Collections.Spread<int> Points) {
            if(Context.IsImmutable) {
                return !(
                (Height == this.Height) && 
                (object)Points == (object)this.Points) ? new Scala_R(Context, Identity, Height, Points) : this;
            }
            else {
                // Taken only when the context is not immutable: both fields are written in place.
                this.Height = Height;
                this.Points = Points;
                return this;
            }
        }


        [global::VL.Core.CompilerServices.CreateNewAttribute]
        public static Scala_R Create(global::VL.Core.NodeContext Node_Context) {
            // Make sure the stack is large enough to handle all chained constructors
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            // Each record from Create gets a new identity, height 0 and the default int spread.
            return new Scala_R(Node_Context, global::VL.Core.VLObject.NewIdentity(), 0f, _VL_Collections_.Collections.Spread._Operations_.CreateDefault<int>());
        }
        
        
        /// <summary>
        /// Takes no inputs and returns the record unchanged.
        /// </summary>
        public Scala_R Update() {
            return this;
        }


        /// <summary>
        /// Outputs points first, then height, and returns this so calls can be chained.
        /// </summary>
        public Scala_R Split(out global::VL.Lib.Collections.Spread<int> Points_Out, out float Height_Out) {
            var Node_Context_In_Split = this;
            #region Original implementation (closure)
            global::VL.Lib.Collections.Spread<int> points = Points;
            float height = Height;
            Points_Out = points;
            Height_Out = height;
            return Node_Context_In_Split;
            #endregion Original implementation (closure)
        }
        
        
        public Scala_R SetHeight(float Height_In) {
            var Node_Context_In_SetHeight = this;
            #region Original implementation
            var scala = Node_Context_In_SetHeight;
            // Keeps the current Points, so only a change of height can make __With__ build a new
            // record.
            return scala.__With__(Height_In, Points);
            #endregion Original implementation
        }

        public Scala_R SetPoints(global::VL.Lib.Collections.Spread<int> Points_In) {
            var Node_Context_In_SetPoints = this;
            #region Original implementation
            var scala = Node_Context_In_SetPoints;
            // Keeps the current Height, so only a different spread instance makes __With__ build a
            // new record.
            return scala.__With__(Height, Points_In);
            #endregion Original implementation
        }

        [global::VL.Core.CompilerServices.CreateDefaultAttribute]
        public static Scala_R CreateDefault() {
            return __DEFAULT__ ?? (__DEFAULT__ = __CreateDefault__());
        }
        #region Original implementation (closure)
        static Scala_R __CreateDefault__() {
            return new Scala_R(global::VL.Core.NodeContext.Default, global::VL.Core.VLObject.NewIdentity(), 0f, _VL_Collections_.Collections.Spread._Operations_.CreateDefault<int>());
        }
        #endregion Original implementation (closure)
    }
}
