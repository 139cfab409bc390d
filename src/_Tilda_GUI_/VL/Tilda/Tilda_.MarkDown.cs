/*
 * Top-level application node with no fields and no per-frame work: Create and CreateDefault only
 * make an instance with a fresh identity, and both Update and __With__ return the same instance,
 * so running it leaves its state unchanged.
 */
using System;
using VL.Lib.Basics.Resources;
using VL.Core;
using VL.Core.CompilerServices;

namespace _Tilda_GUI_.VL.Tilda
{
    #region PatchDescriptorAttribute
    [Serializable]
    [global::VL.Core.ElementAttribute(TracingId = 126291U, PersistentId = "Pu817ClDAhPOqvF24GR8Eh")]
    public class Tilda_GUIApplication_Pu817ClDAhPOqvF24GR8Eh: VLObject
    {
        #region C'Tor
        public Tilda_GUIApplication_Pu817ClDAhPOqvF24GR8Eh(global::VL.Core.NodeContext context, uint identity): base (context, identity)
        {
        }
        #endregion
        #region With
        /// <summary>
        /// With no slots there is nothing to compare or replace, so both branches hand back this.
        /// </summary>
        public Tilda_GUIApplication_Pu817ClDAhPOqvF24GR8Eh __With__()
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
        #endregion
        #region Factory
        [CreateNew]
        public static Tilda_GUIApplication_Pu817ClDAhPOqvF24GR8Eh Create(global::VL.Core.NodeContext Node_Context)
        {
            // EnsureSufficientExecutionStack throws InsufficientExecutionStackException when too
            // little stack remains, rather than letting deep creation overflow.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            
            return new Tilda_GUIApplication_Pu817ClDAhPOqvF24GR8Eh(Node_Context, 
                                                                   global::VL.Core.VLObject.NewIdentity());
        }
        #endregion
        #region Update
        public Tilda_GUIApplication_Pu817ClDAhPOqvF24GR8Eh Update()
        {
            return this;
        }
        #endregion
        #region Default
        [CreateDefault]
        public static Tilda_GUIApplication_Pu817ClDAhPOqvF24GR8Eh CreateDefault()
        {
            return new Tilda_GUIApplication_Pu817ClDAhPOqvF24GR8Eh(global::VL.Core.NodeContext.Default, 
                                                                   global::VL.Core.VLObject.NewIdentity());
        }
        #endregion
        #region RunMethod
        /// <summary>
        /// Entry point for one run; because Update returns this, the input instance comes back.
        /// </summary>
        public static Tilda_GUIApplication_Pu817ClDAhPOqvF24GR8Eh __RunTilda_GUIApplication(Tilda_GUIApplication_Pu817ClDAhPOqvF24GR8Eh Input_In)
        {   
            var __application1 = Input_In.Update();
            
            return __application1;
        }
        #endregion
    }
    #endregion PatchDescriptorAttribute
}
