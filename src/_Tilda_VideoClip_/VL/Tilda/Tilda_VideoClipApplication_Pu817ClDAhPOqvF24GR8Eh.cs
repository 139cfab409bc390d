/*
 * Runs a stateless application object: the run entry point passes an instance through Update,
 * which hands back that same instance, so repeated runs keep one object; instances come from
 * Create with a caller's context or from CreateDefault with the default context.
 */
using System;
using VL.Core;
using VL.Core.CompilerServices;
using System.Runtime.CompilerServices;

namespace _Tilda_VideoClip_.VL.Tilda
{
    [Serializable]
    [ElementAttribute(TracingId = 0x14524, PersistentId = "Pu817ClDAhPOqvF24GR8Eh")]
    public class Tilda_VideoClipApplication_Pu817ClDAhPOqvF24GR8Eh : VLObject
    {
        public Tilda_VideoClipApplication_Pu817ClDAhPOqvF24GR8Eh(NodeContext context, uint identity) : base(context, identity)
        {
        }
        public Tilda_VideoClipApplication_Pu817ClDAhPOqvF24GR8Eh __With__()
        {
            // Both branches return the current instance, so the result is the same object whether
            // or not the context is immutable.
            if (Context.IsImmutable)
            {
                return this;
            }
            else
            {
                return this;
            }
        }
        [CreateNewAttribute]
        public static Tilda_VideoClipApplication_Pu817ClDAhPOqvF24GR8Eh Create(NodeContext Node_Context)
        {
            // Throws InsufficientExecutionStackException when too little stack remains, before any
            // instance is built.
            RuntimeHelpers.EnsureSufficientExecutionStack();
            return new Tilda_VideoClipApplication_Pu817ClDAhPOqvF24GR8Eh(Node_Context, NewIdentity());
        }
        public Tilda_VideoClipApplication_Pu817ClDAhPOqvF24GR8Eh Update()
        {

            var return_1 = __With__();
            return return_1;
        }

        [CreateDefaultAttribute]
        public static Tilda_VideoClipApplication_Pu817ClDAhPOqvF24GR8Eh CreateDefault()
        {
            // Uses NodeContext.Default in place of a context supplied by the caller.
            return new Tilda_VideoClipApplication_Pu817ClDAhPOqvF24GR8Eh(NodeContext.Default, NewIdentity());
        }
        public static Tilda_VideoClipApplication_Pu817ClDAhPOqvF24GR8Eh __RunTilda_VideoClipApplication(Tilda_VideoClipApplication_Pu817ClDAhPOqvF24GR8Eh Input_In)
        {
            // Input_In must not be null; since Update returns its receiver, the result is Input_In
            // itself.
            var tmp_1 = Input_In.Update();
            return tmp_1;
        }
    }
}
