/*
 * Wraps a keyframe clip sampler as a node of its own. Create builds the inner sampler in a
 * sub-context of the wrapper's context. Update passes every input and output straight through to
 * that sampler and stores whichever inner instance it returns. Dispose releases that inner
 * instance, which is the wrapper's only state.
 */
namespace _Tilda_vvvv_.VVVV.Tilda
{
    /// <summary>
    /// Sampling a keyframe clip at the timeline-state of a timeline (wraps the _Tilda_KeyframesClip_ GetKeyframeClipValue).
    /// </summary>
    [VL.Core.ElementAttribute(PersistentId = "VdzVLGHayaNN6BYMcG0uah")]
    [System.SerializableAttribute()]
    public class GetKeyframeClipValue_VdzVLGHayaNN6BYMcG0uah : VL.Core.VLObject, System.IDisposable
    {
        /// <summary>
        /// Inner sampler that holds the sampling state. It is replaced by whatever its Update
        /// returns and is disposed together with the wrapper.
        /// </summary>
        public _Tilda_KeyframesClip_.VL.Tilda.GetKeyframeClipValue_SGNxbgADxWMNz3BswFKepm KeyframeClipValue;

        public GetKeyframeClipValue_VdzVLGHayaNN6BYMcG0uah(VL.Core.NodeContext context, System.UInt32 identity, _Tilda_KeyframesClip_.VL.Tilda.GetKeyframeClipValue_SGNxbgADxWMNz3BswFKepm KeyframeClipValue) : base(context, identity)
        {
            this.KeyframeClipValue = KeyframeClipValue;
        }

        public GetKeyframeClipValue_VdzVLGHayaNN6BYMcG0uah __With__(_Tilda_KeyframesClip_.VL.Tilda.GetKeyframeClipValue_SGNxbgADxWMNz3BswFKepm KeyframeClipValue)
        {
            // In an immutable context, a new wrapper is built only when the inner instance differs
            // from the current one. In a mutable context the field is overwritten in place and the
            // same wrapper is returned.
            if (Context.IsImmutable)
                return KeyframeClipValue != this.KeyframeClipValue ? new GetKeyframeClipValue_VdzVLGHayaNN6BYMcG0uah(Context, Identity, KeyframeClipValue) : this;
            this.KeyframeClipValue = KeyframeClipValue;
            return this;
        }

        [VL.Core.CompilerServices.CreateNewAttribute]
        public static GetKeyframeClipValue_VdzVLGHayaNN6BYMcG0uah Create(VL.Core.NodeContext Node_Context)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            // The sub-context with local id 1 gives the inner node its own context under this
            // node's context.
            var context = Node_Context.CreateSubContext(1u);
            var keyframeClipValue = _Tilda_KeyframesClip_.VL.Tilda.GetKeyframeClipValue_SGNxbgADxWMNz3BswFKepm.Create(context);
            return new GetKeyframeClipValue_VdzVLGHayaNN6BYMcG0uah(Node_Context, VL.Core.VLObject.NewIdentity(), keyframeClipValue);
        }

        /// <summary>Update the state of this instance.</summary>
        public GetKeyframeClipValue_VdzVLGHayaNN6BYMcG0uah Update(_Tilda_Core_.VL.Tilda.TildaTimeline_C Timeline_In, System.Boolean UseThru_In, _Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R KeyframeClip_In, VL.Lib.Collections.Spread<System.Single> Thru_Values_In, out _Tilda_Core_.VL.Tilda.TildaTimeline_C Timeline_Out, out VL.Lib.Collections.Spread<System.Single> Values_Out, out VL.Lib.Collections.Spread<System.Single> PreviousKeyframeValues_Out, out VL.Lib.Collections.Spread<System.Single> NextkeyframeValues_Out, out System.Single LerpFactor_Out)
        {
            var state = KeyframeClipValue.Update(Timeline_In, UseThru_In, KeyframeClip_In, Thru_Values_In, out Timeline_Out, out Values_Out, out PreviousKeyframeValues_Out, out NextkeyframeValues_Out, out LerpFactor_Out);
            // Storing the returned instance keeps the inner state for the next Update. Without
            // this step, a new instance returned by the inner Update would be dropped and the old
            // one used again.
            return this.__With__(state);
        }

        [VL.Core.CompilerServices.CreateDefaultAttribute]
        public static GetKeyframeClipValue_VdzVLGHayaNN6BYMcG0uah CreateDefault()
        {
            return new GetKeyframeClipValue_VdzVLGHayaNN6BYMcG0uah(VL.Core.NodeContext.Default, VL.Core.VLObject.NewIdentity(), _Tilda_KeyframesClip_.VL.Tilda.GetKeyframeClipValue_SGNxbgADxWMNz3BswFKepm.CreateDefault());
        }

        void System.IDisposable.Dispose()
        {
            // As an explicit interface implementation, this Dispose is reachable only through
            // IDisposable. It releases the inner sampler, the one object the wrapper creates and
            // holds.
            VL.Core.CompilationHelper.SafeDispose(KeyframeClipValue);
        }
    }
}
