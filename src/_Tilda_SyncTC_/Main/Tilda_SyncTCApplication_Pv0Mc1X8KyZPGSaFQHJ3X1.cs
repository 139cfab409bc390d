/*
 * Defines a stateless VL application object for Tilda_SyncTC whose Update does nothing but return
 * the instance it is called on.
 */
using System;
using VL.Core;
using VL.Core.CompilerServices;
using System.Runtime.CompilerServices;
namespace _Tilda_SyncTC_.Main
{
    [System.Serializable]
    [VL.Core.ElementAttribute(PersistentId = "Pv0Mc1X8KyZPGSaFQHJ3X1", TracingId = 5579u)]
    public class Tilda_SyncTCApplication_Pv0Mc1X8KyZPGSaFQHJ3X1: VLObject
    {
        
        
        public Tilda_SyncTCApplication_Pv0Mc1X8KyZPGSaFQHJ3X1(NodeContext context, uint identity):base(context,identity)
        {
        }
        
        /// <summary>
        /// Both branches return the current instance unchanged, because the type has no fields that
        /// could differ between copies.
        /// </summary>
        public Tilda_SyncTCApplication_Pv0Mc1X8KyZPGSaFQHJ3X1 __With__()
        {
            if (this.Context.IsImmutable)
            {
                var node = this;
                
                return node;
            }
            else
            {
                
                return this;
            }
            
        }
        
        [global::VL.Core.CompilerServices.CreateNewAttribute()]
        public static Tilda_SyncTCApplication_Pv0Mc1X8KyZPGSaFQHJ3X1 Create(NodeContext Node_Context)
        {
            // Throws InsufficientExecutionStackException before construction if too little stack
            // remains.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            return new Tilda_SyncTCApplication_Pv0Mc1X8KyZPGSaFQHJ3X1(Node_Context, VLObject.NewIdentity());
        }
        
        public Tilda_SyncTCApplication_Pv0Mc1X8KyZPGSaFQHJ3X1 Update()
        {
            return this;
        }
        
        [global::VL.Core.CompilerServices.CreateDefaultAttribute()]
        public static Tilda_SyncTCApplication_Pv0Mc1X8KyZPGSaFQHJ3X1 CreateDefault()
        {
            // Uses NodeContext.Default instead of a caller-supplied context, and gets a fresh
            // identity just as Create does.
            return new Tilda_SyncTCApplication_Pv0Mc1X8KyZPGSaFQHJ3X1(NodeContext.Default, VLObject.NewIdentity());
        }
        
        public static Tilda_SyncTCApplication_Pv0Mc1X8KyZPGSaFQHJ3X1 __RunTilda_SyncTCApplication(Tilda_SyncTCApplication_Pv0Mc1X8KyZPGSaFQHJ3X1 Input_In)
        {
            // One run step is a single Update call, so the result is the same object that was
            // passed in.
            var __ch_row1_0 = Input_In.Update(
            );
            return __ch_row1_0;
        }
    }
}
