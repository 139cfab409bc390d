/*
 * A VL node object that keeps no data of its own beyond the context and identity handed to its
 * base. Create and CreateDefault build instances with a fresh identity, from a given context or
 * the default one. Update and __With__ both return the same instance unchanged, and
 * __RunTilda_EnvelopeClipApplication runs one step by calling Update on the input and passing its
 * result back.
 */
using System;
using VL.Core;
using VL.Core.CompilerServices;
using VL.Lib.Collections;

namespace _Tilda_EnvelopeClip_.VL.Tilda
{
    [Serializable]
    [global::VL.Core.Element(TracingId = 38344u, PersistentId = "Pu817ClDAhPOqvF24GR8Eh")]
    public class Tilda_EnvelopeClipApplication_Pu817ClDAhPOqvF24GR8Eh : global::VL.Core.VLObject
    {
        public Tilda_EnvelopeClipApplication_Pu817ClDAhPOqvF24GR8Eh(global::VL.Core.NodeContext context, uint identity)
        : base(context, identity)
        {
        }
        
        public Tilda_EnvelopeClipApplication_Pu817ClDAhPOqvF24GR8Eh __With__()
        {
            // The immutable and mutable paths both return this instance, so no copy is made either
            // way.
            if (Context.IsImmutable)
                return this;
            return this;
        }
        
        [CreateNew]
        public static Tilda_EnvelopeClipApplication_Pu817ClDAhPOqvF24GR8Eh Create(global::VL.Core.NodeContext Node_Context)
        {
            // Throws InsufficientExecutionStackException before construction if too little stack
            // is left to continue.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            return new Tilda_EnvelopeClipApplication_Pu817ClDAhPOqvF24GR8Eh(Node_Context, NewIdentity());
        }
        
        public Tilda_EnvelopeClipApplication_Pu817ClDAhPOqvF24GR8Eh Update()
        {
            return this;
        }  
        
        [CreateDefault]
        public static Tilda_EnvelopeClipApplication_Pu817ClDAhPOqvF24GR8Eh CreateDefault()
        {
            // Used when no caller context exists, so the instance is tied to NodeContext.Default.
            return new Tilda_EnvelopeClipApplication_Pu817ClDAhPOqvF24GR8Eh(NodeContext.Default, NewIdentity());
        }

        public static Tilda_EnvelopeClipApplication_Pu817ClDAhPOqvF24GR8Eh __RunTilda_EnvelopeClipApplication(Tilda_EnvelopeClipApplication_Pu817ClDAhPOqvF24GR8Eh Input_In)
        {
            // The result is whatever Update returns, which is the input instance itself.
            Tilda_EnvelopeClipApplication_Pu817ClDAhPOqvF24GR8Eh result = Input_In.Update();
            

            return result;
        }
    }
}
