/*
 * Defines a VL node with no fields. Create and CreateDefault each build an instance with a fresh
 * identity from VLObject.NewIdentity. Both __With__ and Update hand back that same instance, so no
 * call changes it.
 */
#pragma warning disable
namespace _Tilda_KeyframesClip_.VL.Tilda
{
    /// <summary>
    /// Node registered by the initializer; its patch has no pins, so Update only returns the node.
    /// </summary>
    [global::VL.Core.ElementAttribute(PersistentId = "ENlpCtynQ42NfvbpRNeSed")]
    [global::System.Serializable]
    public class NavigateKeyframes_ENlpCtynQ42NfvbpRNeSed : global::VL.Core.VLObject
    {
        public NavigateKeyframes_ENlpCtynQ42NfvbpRNeSed(global::VL.Core.NodeContext context, uint identity) : base(context, identity)
        {
        }

        public NavigateKeyframes_ENlpCtynQ42NfvbpRNeSed __With__()
        {
            return this;
        }

        [global::VL.Core.CompilerServices.CreateNewAttribute]
        public static NavigateKeyframes_ENlpCtynQ42NfvbpRNeSed Create(global::VL.Core.NodeContext Node_Context)
        {
            // Throws InsufficientExecutionStackException when too little stack remains, so deeply
            // nested node creation fails with that exception rather than with a stack overflow.
            global::System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            return new NavigateKeyframes_ENlpCtynQ42NfvbpRNeSed(Node_Context, global::VL.Core.VLObject.NewIdentity());
        }

        public NavigateKeyframes_ENlpCtynQ42NfvbpRNeSed Update()
        {
            return this;
        }

        [global::VL.Core.CompilerServices.CreateDefaultAttribute]
        public static NavigateKeyframes_ENlpCtynQ42NfvbpRNeSed CreateDefault()
        {
            // Uses NodeContext.Default because no caller context is passed in here.
            return new NavigateKeyframes_ENlpCtynQ42NfvbpRNeSed(global::VL.Core.NodeContext.Default, global::VL.Core.VLObject.NewIdentity());
        }
    }
}
