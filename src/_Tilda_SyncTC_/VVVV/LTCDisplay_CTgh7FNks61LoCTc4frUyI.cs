/*
 * Turns an incoming LTC string into a display plugin object for a node. Update builds a plugin
 * from a child context with the text "No Input", passes the string to SetLTC and returns that
 * result through Plugin_Out, while returning the unchanged wrapper. The wrapper holds no state, so
 * calls need no order; __RunLTCDisplay runs one Update with an empty string.
 */
namespace _Tilda_SyncTC_.VVVV
{
    #region usings
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Numerics;

    using System.Collections.Immutable;
    using System.Reactive.Subjects;
    using System.Reactive.Linq;
    using _CoreLibBasics_.Primitive.Advanced.Adaptive;
    using _VL_Reactive_;
    using VL.Lib.IO;
    using VL.Lib.Reactive;
    #endregion usings

    [System.Serializable]
    [VL.Core.ElementAttribute(TracingId = 5485U, PersistentId = "CTgh7FNks61LoCTc4frUyI")]
    public class LTCDisplay_CTgh7FNks61LoCTc4frUyI : VL.Core.VLObject
    {
        public LTCDisplay_CTgh7FNks61LoCTc4frUyI(VL.Core.NodeContext context, uint identity) : base(context, identity)
        {
        }

        /// <summary>
        /// Both branches return the same instance, so whether the context is immutable makes no
        /// difference to the result.
        /// </summary>
        public LTCDisplay_CTgh7FNks61LoCTc4frUyI __With__()
        {
            if (Context.IsImmutable)
                return this;
            else
            {
                return this;
            }
        }

        [VL.Core.CompilerServices.CreateNewAttribute]
        public static LTCDisplay_CTgh7FNks61LoCTc4frUyI Create(VL.Core.NodeContext Node_Context)
        {
            // Throws InsufficientExecutionStackException before construction if the thread's stack
            // is close to exhaustion.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            return new LTCDisplay_CTgh7FNks61LoCTc4frUyI(Node_Context, VL.Core.VLObject.NewIdentity());
        }
        
        public LTCDisplay_CTgh7FNks61LoCTc4frUyI Update(System.String LTC_In, out global::_Tilda_SyncTC_.Main.LTCDisplay_C Plugin_Out)
        {
            VL.Core.NodeContext C = Context.CreateSubContext(5494U);
            System.String normally_empty = "No Input";
            // A new plugin is created on every Update, so nothing set by an earlier call carries
            // over into it.
            _Tilda_SyncTC_.Main.LTCDisplay_C LTCDisplayPlugin = _Tilda_SyncTC_.Main.LTCDisplay_C.Create(C, normally_empty);
            // Plugin_Out receives whatever SetLTC returns, which need not be LTCDisplayPlugin
            // itself.
            _Tilda_SyncTC_.Main.LTCDisplay_C Plugin_Out0_T_20 = LTCDisplayPlugin.SetLTC(LTC_In);
            Plugin_Out = Plugin_Out0_T_20;
            return this;
        }

        [VL.Core.CompilerServices.CreateDefaultAttribute]
        public static LTCDisplay_CTgh7FNks61LoCTc4frUyI CreateDefault()
        {
            return new LTCDisplay_CTgh7FNks61LoCTc4frUyI(VL.Core.NodeContext.Default, VL.Core.VLObject.NewIdentity());
        }
        
        public static LTCDisplay_CTgh7FNks61LoCTc4frUyI __RunLTCDisplay(LTCDisplay_CTgh7FNks61LoCTc4frUyI Input_In)
        {
            // Update gets an empty string here, and its Plugin_Out result is dropped; only the
            // wrapper is returned.
            System.String LTC_In = "";
            _Tilda_SyncTC_.VVVV.LTCDisplay_CTgh7FNks61LoCTc4frUyI T_9; global::_Tilda_SyncTC_.Main.LTCDisplay_C Plugin_Out; T_9 = Input_In.Update(LTC_In, out Plugin_Out);
            
            return T_9;
        }
    }
}
