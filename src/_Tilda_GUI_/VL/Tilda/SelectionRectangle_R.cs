/*
 * Describes a selection rectangle by its position, its size and whether it is shown, and callers
 * replace the record rather than edit it. __Create__ starts it hidden, with position and size
 * taken from the default Vector2. Update goes through __With__, which builds a new record only
 * when some value differs. Split returns the three values in the order position, size, show.
 * Create and Update take size before show, while the constructor and __With__ take show before
 * size, so each call reorders its arguments.
 */
using Xenko.Core.Mathematics;
using VL.Core;
using System;
using System.Collections.Immutable;
using VL.Core.CompilerServices;
using VL.Lib.Basics.Resources;
using System.Runtime.CompilerServices;

#pragma warning disable 1591 // Disable missing documentation warning
// Node: SelectionRectangle_R (Record)

namespace _Tilda_GUI_.VL.Tilda {
    [System.Serializable]
    [global::VL.Core.ElementAttribute(TracingId = 107107u, PersistentId = "GbRBKbxQ46xPTOjk078oJS", IsImmutable = true)]
    public class SelectionRectangle_R : global::VL.Core.VLObject {
        [global::VL.Core.ElementAttribute(TracingId = 107119u, PersistentId = "PQimm9JOOZBMrBSijXJhSo")]
        public Xenko.Core.Mathematics.Vector2 Position;
        [global::VL.Core.ElementAttribute(TracingId = 107135u, PersistentId = "ROHY2SwMLmDMvb0CAMcils")]
        public bool Show;
        [global::VL.Core.ElementAttribute(TracingId = 107130u, PersistentId = "UVvp7qmnPDjNeR8Zwb0sJd")]
        public Xenko.Core.Mathematics.Vector2 Size;
        
        /// <summary>
        /// Null until CreateDefault runs for the first time; afterwards it holds the cached default
        /// record.
        /// </summary>
        static SelectionRectangle_R __DEFAULT__;

        /// <summary>
        /// The context is marked immutable here, which sends __With__ down its copy branch.
        /// </summary>
        public SelectionRectangle_R(global::VL.Core.NodeContext context, uint identity, Xenko.Core.Mathematics.Vector2 Position, bool Show, Xenko.Core.Mathematics.Vector2 Size) : base(context.WithIsImmutable(true), identity) {
            this.Position = Position;
            this.Show = Show;
            this.Size = Size;
        }

        /// <summary>
        /// Unlike the spread records, this compares every field by value. Example: if only Show
        /// changes from false to true, the condition is true and a new record with the same
        /// Identity comes back. If position, size and visibility all match, this is returned.
        /// </summary>
        public SelectionRectangle_R __With__(Xenko.Core.Mathematics.Vector2 Position, bool Show, Xenko.Core.Mathematics.Vector2 Size) {
            if(Context.IsImmutable) {
                return (
                (Position != this.Position) || 
                (Show != this.Show) || 
                (Size != this.Size)) ? new SelectionRectangle_R(Context, Identity, Position, Show, Size) : this;
            }
            else {
                // Only for a context that is not immutable: the three fields are overwritten and
                // the same object is returned.
                this.Position = Position;
                this.Show = Show;
                this.Size = Size;
                return this;
            }
        }

        public static SelectionRectangle_R Create(global::VL.Core.NodeContext Node_Context, Xenko.Core.Mathematics.Vector2 Position_In, Xenko.Core.Mathematics.Vector2 Size_In, bool Show_In) {
            // Make sure the stack is large enough to handle all chained constructors
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            // Takes Position, Size, Show and passes them to the constructor as Position, Show,
            // Size.
            return new SelectionRectangle_R(Node_Context, global::VL.Core.VLObject.NewIdentity(), Position_In, Show_In, Size_In);
        }
        
        
        public SelectionRectangle_R Update(Xenko.Core.Mathematics.Vector2 Position_In, Xenko.Core.Mathematics.Vector2 Size_In, bool Show_In) {
            // Reorders the inputs for __With__ in the same way as Create.
            return this.__With__(Position_In, Show_In, Size_In);
        }


        /// <summary>
        /// Returns this so calls can be chained, and writes the current values to the out
        /// parameters.
        /// </summary>
        public SelectionRectangle_R Split(out Xenko.Core.Mathematics.Vector2 Position_Out, out Xenko.Core.Mathematics.Vector2 Size_Out, out bool Show_Out) {
            var Node_Context_In_Split = this;
            #region Original implementation (closure)
            Xenko.Core.Mathematics.Vector2 size = Size;
            bool show = Show;
            Xenko.Core.Mathematics.Vector2 position = Position;
            Position_Out = position;
            Size_Out = size;
            Show_Out = show;
            return Node_Context_In_Split;
            #endregion Original implementation (closure)
        }
        
        
        [global::VL.Core.CompilerServices.CreateDefaultAttribute]
        public static SelectionRectangle_R CreateDefault() {
            return __DEFAULT__ ?? (__DEFAULT__ = __CreateDefault__());
        }
        [global::VL.Core.CompilerServices.CreateNewAttribute]
        public static SelectionRectangle_R __Create__(global::VL.Core.NodeContext Node_Context_In) {
            // Make sure the stack is large enough to handle all chained constructors
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            // Position and size come from the static fields below, which are set once when the
            // type is initialized.
            var position = __Position4;
            var size = __Size5;
            // A rectangle made here always starts hidden.
            var show = false;
            return Create(Node_Context_In, position, size, show);
        }

        static Xenko.Core.Mathematics.Vector2 __Position4 = _CoreLibBasics_._2D.Vector2._Operations_.CreateDefault();
        static Xenko.Core.Mathematics.Vector2 __Size5 = _CoreLibBasics_._2D.Vector2._Operations_.CreateDefault();

        #region Original implementation (closure)
        static SelectionRectangle_R __CreateDefault__() {
            // Builds the default with the same values as __Create__, a default position and size
            // and hidden, but with NodeContext.Default.
            return new SelectionRectangle_R(global::VL.Core.NodeContext.Default, global::VL.Core.VLObject.NewIdentity(), _CoreLibBasics_._2D.Vector2._Operations_.CreateDefault(), false, _CoreLibBasics_._2D.Vector2._Operations_.CreateDefault());
        }
        #endregion Original implementation (closure)
    }
}
