/*
 * Defines a VL node class with no fields of its own, and disables C# warning 1591 (missing XML doc
 * comments) for the class. Create and CreateDefault each build an instance with a fresh identity.
 * Update and __With__ hand back the same instance unchanged, and
 * __RunTilda_KeyframesClipApplication just calls Update on its input.
 */
#pragma warning disable 1591
namespace _Tilda_KeyframesClip_.VL.Tilda {
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Runtime.CompilerServices;
    using global::VL.Core;
    using global::VL.Core.CompilerServices;
    
    [ElementAttribute(TracingId=62004U, PersistentId="Pu817ClDAhPOqvF24GR8Eh")]
    [Serializable()]
    public class Tilda_KeyframesClipApplication_Pu817ClDAhPOqvF24GR8Eh : VLObject {
        
        public Tilda_KeyframesClipApplication_Pu817ClDAhPOqvF24GR8Eh(NodeContext context, uint identity) : 
                base(context, identity) {
        }
        
        public Tilda_KeyframesClipApplication_Pu817ClDAhPOqvF24GR8Eh __With__() {
            // Both branches return the same instance, since the class declares no fields that a
            // copy would need to carry over.
            if (this.Context.IsImmutable) {
                return this;
            }
            else {
                return this;
            }
        }
        
        [CreateNewAttribute()]
        public static Tilda_KeyframesClipApplication_Pu817ClDAhPOqvF24GR8Eh Create(NodeContext Node_Context) {
            // Throws InsufficientExecutionStackException before constructing if the call stack is
            // nearly exhausted.
            RuntimeHelpers.EnsureSufficientExecutionStack();
            return new Tilda_KeyframesClipApplication_Pu817ClDAhPOqvF24GR8Eh(Node_Context, NewIdentity());
        }
        
        public Tilda_KeyframesClipApplication_Pu817ClDAhPOqvF24GR8Eh Update() {
            return this;
        }
        
        [CreateDefaultAttribute()]
        public static Tilda_KeyframesClipApplication_Pu817ClDAhPOqvF24GR8Eh CreateDefault() {
            // Binds the instance to NodeContext.Default rather than to a caller-supplied context.
            return new Tilda_KeyframesClipApplication_Pu817ClDAhPOqvF24GR8Eh(NodeContext.Default, NewIdentity());
        }
        
        public static Tilda_KeyframesClipApplication_Pu817ClDAhPOqvF24GR8Eh __RunTilda_KeyframesClipApplication(Tilda_KeyframesClipApplication_Pu817ClDAhPOqvF24GR8Eh Input_In) {
            // The result is always Input_In itself, and a null input throws NullReferenceException
            // here.
            Tilda_KeyframesClipApplication_Pu817ClDAhPOqvF24GR8Eh result = Input_In.Update();
            return result;
        }
    }
}
#pragma warning restore 1591
