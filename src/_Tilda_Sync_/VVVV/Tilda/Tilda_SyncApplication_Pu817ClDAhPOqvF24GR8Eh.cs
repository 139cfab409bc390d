/*
 * Defines an application object with no fields and no behaviour beyond returning itself. Update
 * and __With__ both return the same instance, and __RunTilda_SyncApplication just calls Update on
 * its input and hands that instance back. Create and CreateDefault differ only in where their node
 * context comes from.
 */
using System;
using System.Collections.Immutable;
using System.Dynamic;
using System.Runtime.CompilerServices;
using VL.Core;
using VL.Lib.Animation;
using VL.Lib.Collections;
using Xenko.Core.Mathematics;

namespace _Tilda_Sync_.VVVV.Tilda
{
    #pragma warning disable 1591

    [Serializable]
    [global::VL.Core.ElementAttribute(TracingId = 23219u, PersistentId = "Pu817ClDAhPOqvF24GR8Eh")]
    public class Tilda_SyncApplication_Pu817ClDAhPOqvF24GR8Eh : global::VL.Core.VLObject
    {
        /// <summary>
        /// The context is passed to the base unchanged, unlike the serializer, which forces it to
        /// be mutable.
        /// </summary>
        public Tilda_SyncApplication_Pu817ClDAhPOqvF24GR8Eh(global::VL.Core.NodeContext context, uint identity)
         : 
            base(context, identity)
        {
        }

        /// <summary>
        /// Both branches return this, so no copy is ever made.
        /// </summary>
        public Tilda_SyncApplication_Pu817ClDAhPOqvF24GR8Eh __With__()
        {
            if (this.Context.IsImmutable)
            {
                return this;
            }
            else
            {
                return this;
            }
        }

        [global::VL.Core.CompilerServices.CreateNewAttribute]
        public static _Tilda_Sync_.VVVV.Tilda.Tilda_SyncApplication_Pu817ClDAhPOqvF24GR8Eh Create(global::VL.Core.NodeContext Node_Context)
        {
            // Throws if the stack is nearly exhausted, before the object is allocated.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            return new _Tilda_Sync_.VVVV.Tilda.Tilda_SyncApplication_Pu817ClDAhPOqvF24GR8Eh(Node_Context, global::VL.Core.VLObject.NewIdentity());
        }

        // Update method
        public Tilda_SyncApplication_Pu817ClDAhPOqvF24GR8Eh Update()
        {
            return this;
        }

        [global::VL.Core.CompilerServices.CreateDefaultAttribute]
        public static _Tilda_Sync_.VVVV.Tilda.Tilda_SyncApplication_Pu817ClDAhPOqvF24GR8Eh CreateDefault()
        {
            // Uses NodeContext.Default and skips the stack check that Create performs.
            return new Tilda_SyncApplication_Pu817ClDAhPOqvF24GR8Eh(global::VL.Core.NodeContext.Default, global::VL.Core.VLObject.NewIdentity());
        }

        /// <summary>
        /// Returns the very instance it was given, since Update returns this.
        /// </summary>
        public static _Tilda_Sync_.VVVV.Tilda.Tilda_SyncApplication_Pu817ClDAhPOqvF24GR8Eh __RunTilda_SyncApplication(_Tilda_Sync_.VVVV.Tilda.Tilda_SyncApplication_Pu817ClDAhPOqvF24GR8Eh Input_In)
        {
            _Tilda_Sync_.VVVV.Tilda.Tilda_SyncApplication_Pu817ClDAhPOqvF24GR8Eh Instance_Out;
            Instance_Out = Input_In.Update();
            return Instance_Out;
        }
    }
}
