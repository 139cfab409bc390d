/*
 * Builds one labelled numeric up-down row for a clip form. Each Update call creates a
 * left-to-right flow panel docked to the top and asks the incoming form to add a numeric control
 * with the given name, value and bounds. It then adds a 150-pixel label showing the name. The
 * panel is attached to the form's parent control and made 30 pixels high. Alongside the form,
 * Update threads an immutable name-to-delegate dictionary, registering Delegate_In under Name_In,
 * and keeps the last name in the node's instance slot. int.MinValue and int.MaxValue mark a
 * minimum or maximum as not given.
 */
namespace _Tilda_Forms_.VL.Tilda
{
    #pragma warning disable 109
    #region usings
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using global::VL.Core;
    using global::VL.Core.CompilerServices;
    using global::VL.Lib.Collections;
    
    using global::Xenko.Core.Mathematics;
    using global::VL.Lib.Basics;
    using global::VL.Skia;
    using global::VL.Lib.Control;
    using _CoreLibBasics_.Primitive;
    using System.Drawing;
    using System.Collections.Immutable;
    
    using global::VL.Lib.Primitive;
    using _Tilda_Core_.VL.Tilda;
    using _Tilda_VideoClip_.VL.Tilda;
    #endregion usings
    
    #region NodeFactory
    [global::VL.Core.ElementAttribute(TracingId = 91864u, PersistentId = "CjpcLOrfPmaP9CYxvCB1Ei")]
    [Serializable]
    public class AddNumericUpDown_CjpcLOrfPmaP9CYxvCB1Ei : global::VL.Core.VLObject
    {
        /// <summary>
        /// Sentinel compared with Minimum_In: a caller passing int.MinValue means no lower bound
        /// was supplied.
        /// </summary>
        [ElementAttribute(TracingId = 92222u, PersistentId = "FurQFmJpeU0QXWMHuu8SX7")]
        public static int __slot_FurQFmJpeU0QXWMHuu8SX7 = int.MinValue;
        
        /// <summary>
        /// Panel height in pixels, applied in Update after the panel has been given its parent.
        /// </summary>
        [ElementAttribute(TracingId = 92052u, PersistentId = "JYA2VVpSDjbLrwGYQpm87h")]
        public static int __slot_JYA2VVpSDjbLrwGYQpm87h = 30;
        
        /// <summary>
        /// Text alignment for the label, deserialized once from its enum name.
        /// </summary>
        [ElementAttribute(TracingId = 92082u, PersistentId = "MTDyOlx7HpoOKSpxqda0ho")]
        public static global::System.Drawing.ContentAlignment __slot_MTDyOlx7HpoOKSpxqda0ho = CompilationHelper.Deserialize<global::System.Drawing.ContentAlignment>(@"MiddleLeft");
        
        private static global::System.Windows.Forms.DockStyle __Value4 = CompilationHelper.Deserialize<global::System.Windows.Forms.DockStyle>(@"Top");
        
        /// <summary>
        /// Factor the minimum is multiplied by; at 1 it leaves the value unchanged, so -5 stays
        /// -5m.
        /// </summary>
        private static decimal __Input_25 = CompilationHelper.Deserialize<decimal>(@"1");
        
        /// <summary>
        /// Default dictionary that __RunAddNumericUpDown passes in as Delegates_In.
        /// </summary>
        private static System.Collections.Immutable.ImmutableDictionary<string, global::System.Func<IClip_I, string, IClip_I>> __Delegates6 = _VL_Collections_.Collections.Dictionary._Operations_.CreateDefault<string, global::System.Func<IClip_I, string, IClip_I>>();
        
        /// <summary>
        /// Name from the latest Update, written through __With__.
        /// </summary>
        [ElementAttribute(TracingId = 91873u, PersistentId = "MoMRnIm8ghIOnaUARBDa6U")]
        public string __slot_MoMRnIm8ghIOnaUARBDa6U;
        
        #pragma warning disable 1591
        public AddNumericUpDown_CjpcLOrfPmaP9CYxvCB1Ei(global::VL.Core.NodeContext context, uint identity, string __slot_MoMRnIm8ghIOnaUARBDa6U) : 
                base(context, identity)
        {
            this.__slot_MoMRnIm8ghIOnaUARBDa6U = __slot_MoMRnIm8ghIOnaUARBDa6U;
        }
        #pragma warning restore 1591
        
        /// <summary>
        /// In an immutable context the object is never changed: a new instance with the same
        /// Context and Identity is returned when the name differs, otherwise this. In a mutable
        /// context the field is overwritten in place and this is returned.
        /// </summary>
        public AddNumericUpDown_CjpcLOrfPmaP9CYxvCB1Ei __With__(string __slot_MoMRnIm8ghIOnaUARBDa6U)
        {
            if (this.Context.IsImmutable)
            {
                return (__slot_MoMRnIm8ghIOnaUARBDa6U != this.__slot_MoMRnIm8ghIOnaUARBDa6U) ? new AddNumericUpDown_CjpcLOrfPmaP9CYxvCB1Ei(this.Context, this.Identity, __slot_MoMRnIm8ghIOnaUARBDa6U) : this;
            }
            else
            {
                this.__slot_MoMRnIm8ghIOnaUARBDa6U = __slot_MoMRnIm8ghIOnaUARBDa6U;
                return this;
            }
        }
        
        #region Create & Update Method
    
        /// <summary>
        /// Starts with an empty name. EnsureSufficientExecutionStack throws
        /// InsufficientExecutionStackException when the stack is nearly exhausted, instead of
        /// overflowing.
        /// </summary>
        [CreateNewAttribute()]
        public static AddNumericUpDown_CjpcLOrfPmaP9CYxvCB1Ei Create(global::VL.Core.NodeContext Node_Context)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            return new AddNumericUpDown_CjpcLOrfPmaP9CYxvCB1Ei(Node_Context, VLObject.NewIdentity(), "");
        }
        
        /// <summary>
        /// Delegates_In is not modified; Delegates_Out is a new dictionary. IClipForm_Out is
        /// whatever AddNumericUpDown returns, and the return value is this node updated with
        /// Name_In.
        /// </summary>
        public AddNumericUpDown_CjpcLOrfPmaP9CYxvCB1Ei Update(IClipForm_C IClipForm_In, int Minimum_In, int Maximum_In, string Name_In, int Value_In, System.Collections.Immutable.ImmutableDictionary<string, global::System.Func<IClip_I, string, IClip_I>> Delegates_In, global::System.Func<IClip_I, string, IClip_I> Delegate_In, out IClipForm_C IClipForm_Out, out System.Collections.Immutable.ImmutableDictionary<string, global::System.Func<IClip_I, string, IClip_I>> Delegates_Out) 
        {
            var Height_28_12_Required_61 = __slot_JYA2VVpSDjbLrwGYQpm87h;
            // Converted up front but used only when Maximum_In is not the int.MaxValue sentinel.
            var Convert_From_Datatype_int_To_Datatype_decimal_24_156_Point_Maximum_In_27_137 = (decimal)(Maximum_In);
            var New_Flow_Layout_Panel_ = new global::System.Windows.Forms.FlowLayoutPanel();
            var Flow_Direction_29_31_Default = global::System.Windows.Forms.FlowDirection.LeftToRight;
            var Required_30_15 = Flow_Direction_29_31_Default;
            var FlowLayoutPanel_Add_FlowDirection_via_30_15_As_FlowDirection_38 = Required_30_15;
            New_Flow_Layout_Panel_.FlowDirection = FlowLayoutPanel_Add_FlowDirection_via_30_15_As_FlowDirection_38;
            var Dock_Style_511_13_Value_Top_Default = __Value4;
            var Required_33_45 = Dock_Style_511_13_Value_Top_Default;
            var Add_Dock_Style_via_33_45_As_DockStyle_Add_39 = Required_33_45;
            New_Flow_Layout_Panel_.Dock = Add_Dock_Style_via_33_45_As_DockStyle_Add_39;
            var Minimum_In_Add_9 = __slot_FurQFmJpeU0QXWMHuu8SX7;
            // For example, Minimum_In = int.MinValue makes this true, so the negated flag below is
            // false.
            var Is_UnknownArg_In_Minimum_In_34_169_Base__123 = Minimum_In_Add_9 == Minimum_In;
            var Is_Not_UnknownArg_In_Minimum_In_34_169_Base__123 = !(Is_UnknownArg_In_Minimum_In_34_169_Base__123);
            var Convert_From_Datatype_int_To_Datatype_decimal_25_51_Point_Little_positive_Maximum_In_25_52_Mul_Datatype_decimal__ = __Input_25;
            // For example, Minimum_In = -10 gives -10m * 1m = -10m.
            var Multiply_Minimum_In_via_25_52_and_25_20_Base__124 = (decimal)(Minimum_In) * Convert_From_Datatype_int_To_Datatype_decimal_25_51_Point_Little_positive_Maximum_In_25_52_Mul_Datatype_decimal__;
            // new decimal(-1,-1,-1,true,0) sets all 96 mantissa bits with a negative sign and
            // scale 0, which is decimal.MinValue. Switch chooses between that value and the
            // converted minimum according to the flag, so the sentinel yields the widest lower
            // limit.
            var From_Value_Minimum_In_via_24_69_Convert_34_89_Switch_Base_Minimum_Out_130_Base__13 = global::VL.Lib.Control.SwitchNodes.Switch<decimal>(Is_Not_UnknownArg_In_Minimum_In_34_169_Base__123, new decimal(-1,-1,-1,true,0), Multiply_Minimum_In_via_25_52_and_25_20_Base__124);
            // Unlike the minimum, the maximum sentinel is the literal int.MaxValue rather than a
            // static slot.
            var Maximum_In_Add_11 = int.MaxValue;
            var Is_UnknownArg_In_Maximum_In_34_206_Base__125 = Maximum_In_Add_11 == Maximum_In;
            var Is_Not_UnknownArg_In_Maximum_In_34_206_Base__125 = !(Is_UnknownArg_In_Maximum_In_34_206_Base__125);
            // The positive counterpart, decimal.MaxValue, is chosen for the sentinel; Maximum_In =
            // 100 instead yields 100m.
            var From_Value_Maximum_In_via_24_109_Switch_Base_Maximum_Out_130_Base__13 = global::VL.Lib.Control.SwitchNodes.Switch<decimal>(Is_Not_UnknownArg_In_Maximum_In_34_206_Base__125, new decimal(-1,-1,-1,false,0), Convert_From_Datatype_int_To_Datatype_decimal_24_156_Point_Maximum_In_27_137);
            // The form receives the new panel, the name, the value and both decimal bounds. The
            // control it reports through the out parameter is not used here.
            var IClipForm_AddNumericUpDown_26_10 = IClipForm_In.AddNumericUpDown(New_Flow_Layout_Panel_, Name_In, Value_In, From_Value_Minimum_In_via_24_69_Convert_34_89_Switch_Base_Minimum_Out_130_Base__13, From_Value_Maximum_In_via_24_109_Switch_Base_Maximum_Out_130_Base__13, out var ControlOut_Out_20_11);
            // ImmutableDictionary.Add returns a new dictionary. It throws ArgumentException if
            // Name_In already maps to a different delegate, and returns the dictionary unchanged
            // if it maps to the same one.
            var Delegate_Add_StringKey_16_15_via_tfs_Delegates_In_16_18_As_SetDelegate_Add_19_10 = Delegates_In.Add(Name_In, Delegate_In);
            var New_Label_ = new global::System.Windows.Forms.Label();
            var Text_Alignment_44_30_MiddleLeft_Default = __slot_MTDyOlx7HpoOKSpxqda0ho;
            var Required_42_20 = Text_Alignment_44_30_MiddleLeft_Default;
            var Add_ContentAlignment_As_Enum_Point_Register_24_16_via_42_20_As_Enum_Add_28 = Required_42_20;
            New_Label_.TextAlign = Add_ContentAlignment_As_Enum_Point_Register_24_16_via_42_20_As_Enum_Add_28;
            New_Label_.Text = Name_In;
            // Fixed width of 150 pixels, independent of the length of the text.
            var Width_28_12_Required_212 = 150;
            var Add_Point_Width_29_12_via_28_12_24_28 = Width_28_12_Required_212;
            New_Label_.Width = Add_Point_Width_29_12_via_28_12_24_28;
            // Only the parent control from the out parameter is used; the returned value is
            // ignored.
            var IClipForm_GetParent_31_16 = IClipForm_In.GetParent(out var ParentControl_Optional__Out_29_12);
            var Add_Point_307_23_via_changeControl_Parent_31_16_via_154_22_As_Boolean_Add_305_9__Point_Register_12_16_via_307_23_As_Object_Add_19_16_Change_To_ContainerControl_Multireference_23_17_23 = ParentControl_Optional__Out_29_12;
            // Setting Parent adds the panel to that control's Controls collection; a null parent
            // leaves the panel unattached.
            New_Flow_Layout_Panel_.Parent = Add_Point_307_23_via_changeControl_Parent_31_16_via_154_22_As_Boolean_Add_305_9__Point_Register_12_16_via_307_23_As_Object_Add_19_16_Change_To_ContainerControl_Multireference_23_17_23;
            var Change_Point_Height_28_12_as_22_9_To_UnknownType_Multireference_23_17 = Height_28_12_Required_61;
            // Height is set to the 30-pixel slot value after the panel is attached.
            New_Flow_Layout_Panel_.Height = Change_Point_Height_28_12_as_22_9_To_UnknownType_Multireference_23_17;
            var Add_Point_Parent_via_84_16_Multireference_23_17_via_205_58_To_IControl_Multireference_23_17_20 = New_Flow_Layout_Panel_;
            // Making the label a child of the panel places it in the panel's left-to-right flow.
            New_Label_.Parent = Add_Point_Parent_via_84_16_Multireference_23_17_via_205_58_To_IControl_Multireference_23_17_20;
            IClipForm_Out = IClipForm_AddNumericUpDown_26_10;
            Delegates_Out = Delegate_Add_StringKey_16_15_via_tfs_Delegates_In_16_18_As_SetDelegate_Add_19_10;
            // Stores Name_In in the instance slot, honouring immutability as __With__ describes.
            return __With__(Name_In);
        }
        
        /// <summary>
        /// Default instance with NodeContext.Default and an empty name.
        /// </summary>
        [CreateDefaultAttribute()]
        public static AddNumericUpDown_CjpcLOrfPmaP9CYxvCB1Ei CreateDefault()
        {
            return new AddNumericUpDown_CjpcLOrfPmaP9CYxvCB1Ei(global::VL.Core.NodeContext.Default, VLObject.NewIdentity(), "");
        }
        #endregion
        
        #region Zero-NodeBrowser Support
                
        /// <summary>
        /// Runs Update once with fixed sample inputs. Both bounds are at their sentinels, so the
        /// control gets the widest decimal range; the name is "startFrame", the value is 0 and the
        /// delegate returns null. The form and dictionary outputs are discarded and only the
        /// updated node is returned.
        /// </summary>
        public static AddNumericUpDown_CjpcLOrfPmaP9CYxvCB1Ei __RunAddNumericUpDown(AddNumericUpDown_CjpcLOrfPmaP9CYxvCB1Ei Input_In)
        {
            // A fresh default form is created on each call, so no form state carries over between
            // runs.
            var IClipForm_In = IClipForm_C.CreateDefault();
            var Minimum_In = int.MinValue;
            var Maximum_In = int.MaxValue;
            var Name_In = "startFrame";
            var Value_In = 0;
            var Delegates_In = __Delegates6;
            var Delegate_In = new global::System.Func<IClip_I, string, IClip_I>((IClip_I Clip_In, string Text_In) => null);
            
            var __Input1 = Input_In.Update(IClipForm_In, Minimum_In, Maximum_In, Name_In, Value_In, Delegates_In, Delegate_In, out var IClipForm_Out, out var Delegates_Out);
            
            return __Input1;
        }
        
        #endregion Zero-NodeBrowser Support
        
        #pragma warning restore 109
    	#pragma warning restore 1591
    }
    #endregion NodeFactory
}
