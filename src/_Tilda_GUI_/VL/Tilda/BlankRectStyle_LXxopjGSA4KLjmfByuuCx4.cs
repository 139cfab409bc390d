using System;
using System.Runtime.CompilerServices;
using VL.Core;
using VL.Core.CompilerServices;

namespace _Tilda_GUI_.VL.Tilda
{
    /// <summary>
    /// Node registered by the initializer as "BlankRectStyle". Nothing in the program calls it,
    /// so it has no pins: it only exists so the registration names a real type.
    /// </summary>
    [System.Serializable]
    [global::VL.Core.ElementAttribute(PersistentId = "LXxopjGSA4KLjmfByuuCx4")]
    public class BlankRectStyle_LXxopjGSA4KLjmfByuuCx4 : global::VL.Core.VLObject
    {
        public BlankRectStyle_LXxopjGSA4KLjmfByuuCx4(NodeContext context, uint identity) : base(context, identity)
        {
        }

        [global::VL.Core.CompilerServices.CreateNewAttribute]
        public static BlankRectStyle_LXxopjGSA4KLjmfByuuCx4 Create(NodeContext Node_Context)
        {
            RuntimeHelpers.EnsureSufficientExecutionStack();
            return new BlankRectStyle_LXxopjGSA4KLjmfByuuCx4(Node_Context, VLObject.NewIdentity());
        }

        public BlankRectStyle_LXxopjGSA4KLjmfByuuCx4 Update()
        {
            return this;
        }

        [global::VL.Core.CompilerServices.CreateDefaultAttribute]
        public static BlankRectStyle_LXxopjGSA4KLjmfByuuCx4 CreateDefault()
        {
            return new BlankRectStyle_LXxopjGSA4KLjmfByuuCx4(NodeContext.Default, VLObject.NewIdentity());
        }
    }
}
