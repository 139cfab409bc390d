/*
 * Turns an optional WinForms form into the rectangle it occupies. Create or CreateDefault builds
 * the node, and Update reads Form.Bounds when a form is given or Rectangle.Empty when it is not.
 * Update returns the node itself, because the node keeps no state between calls.
 */
namespace _Tilda_Forms_.VL.Tilda
{
    using System;

    /// <summary>
    /// Reads the bounds of a window (the editor's renderer form) in screen coordinates. A missing
    /// form gives an empty rectangle.
    /// </summary>
    [Serializable]
    [global::VL.Core.ElementAttribute(TracingId = 111230u, PersistentId = "U6rbfQNRkRNO6zvuKBVHe0")]
    public class GetBounds_U6rbfQNRkRNO6zvuKBVHe0 : global::VL.Core.VLObject, IDisposable
    {
        public GetBounds_U6rbfQNRkRNO6zvuKBVHe0(global::VL.Core.NodeContext context, uint identity)
            : base(context, identity)
        {
        }

        public GetBounds_U6rbfQNRkRNO6zvuKBVHe0 __With__()
        {
            return this;
        }

        [global::VL.Core.CompilerServices.CreateNew]
        public static GetBounds_U6rbfQNRkRNO6zvuKBVHe0 Create(global::VL.Core.NodeContext Node_Context)
        {
            // EnsureSufficientExecutionStack throws InsufficientExecutionStackException before
            // anything is built when the call stack is close to exhaustion, instead of letting a
            // deep chain of node creations overflow.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            return new GetBounds_U6rbfQNRkRNO6zvuKBVHe0(Node_Context, global::VL.Core.VLObject.NewIdentity());
        }

        public GetBounds_U6rbfQNRkRNO6zvuKBVHe0 Update(System.Windows.Forms.Form Input_In, out System.Drawing.Rectangle Bounds_Out)
        {
            // The null test compares the form with null as two objects through ObjectHelpers.Eq. A
            // null form therefore yields Rectangle.Empty, and Bounds is read only from a form that
            // is present.
            bool isAssigned = !global::VL.Lib.Primitive.Object.ObjectHelpers.Eq((object)Input_In, (object)null);
            Bounds_Out = isAssigned ? Input_In.Bounds : System.Drawing.Rectangle.Empty;
            return this;
        }

        [global::VL.Core.CompilerServices.CreateDefault]
        public static GetBounds_U6rbfQNRkRNO6zvuKBVHe0 CreateDefault()
        {
            return new GetBounds_U6rbfQNRkRNO6zvuKBVHe0(global::VL.Core.NodeContext.Default, global::VL.Core.VLObject.NewIdentity());
        }

        /// <summary>Holds nothing to release; the editor disposes it with its other nodes.</summary>
        public void Dispose()
        {
        }
    }
}
