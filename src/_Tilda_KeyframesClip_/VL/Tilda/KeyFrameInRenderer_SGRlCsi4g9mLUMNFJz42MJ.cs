/*
 * A stateless node with no pins. Create builds a new instance from the given node context and
 * CreateDefault builds one from NodeContext.Default, each with a fresh identity. __With__ and
 * Update hand back the same object, so any order or number of calls leaves it as it was.
 */
#pragma warning disable
namespace _Tilda_KeyframesClip_.VL.Tilda
{
    /// <summary>
    /// Node registered by the initializer; its patch has no pins, so Update only returns the node.
    /// </summary>
    [global::VL.Core.ElementAttribute(PersistentId = "SGRlCsi4g9mLUMNFJz42MJ")]
    [global::System.Serializable]
    public class KeyFrameInRenderer_SGRlCsi4g9mLUMNFJz42MJ : global::VL.Core.VLObject
    {
        public KeyFrameInRenderer_SGRlCsi4g9mLUMNFJz42MJ(global::VL.Core.NodeContext context, uint identity) : base(context, identity)
        {
        }

        public KeyFrameInRenderer_SGRlCsi4g9mLUMNFJz42MJ __With__()
        {
            return this;
        }

        [global::VL.Core.CompilerServices.CreateNewAttribute]
        public static KeyFrameInRenderer_SGRlCsi4g9mLUMNFJz42MJ Create(global::VL.Core.NodeContext Node_Context)
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            return new KeyFrameInRenderer_SGRlCsi4g9mLUMNFJz42MJ(Node_Context, global::VL.Core.VLObject.NewIdentity());
        }

        public KeyFrameInRenderer_SGRlCsi4g9mLUMNFJz42MJ Update()
        {
            return this;
        }

        [global::VL.Core.CompilerServices.CreateDefaultAttribute]
        public static KeyFrameInRenderer_SGRlCsi4g9mLUMNFJz42MJ CreateDefault()
        {
            // A new instance with a new identity is built on every call; unlike KeyframesClip_R,
            // nothing is cached here.
            return new KeyFrameInRenderer_SGRlCsi4g9mLUMNFJz42MJ(global::VL.Core.NodeContext.Default, global::VL.Core.VLObject.NewIdentity());
        }
    }
}
