/*
 * Computes a 2D view matrix that fits a square region into the part of a client area left beside
 * an inspector panel, applies a user scale and shift, and returns the inverse of that view. The
 * object holds one Vector2 slot, which Update overwrites through __With__ with the scaled client
 * area. In an immutable context, __With__ yields a new instance only when that value changed.
 * Create and CreateDefault build instances with a default vector. __RunBezierEditorTransform
 * drives Update with static default inputs and a global scale factor of 0.01.
 */
namespace _Tilda_EnvelopeClip_.VL.Tilda
{
    using System;
    using System.Runtime.CompilerServices;
    using global::VL.Core;
    using global::VL.Core.CompilerServices;
    using global::VL.Lib.Animation;
    using global::VL.Lib.Basics.Resources;
    using global::VL.Lib.Collections;
    using global::VL.Lib.Control;
    using global::VL.Lib.IO;
    using global::VL.Lib.Mathematics;
    using VL = global::VL;
    
    
    /// <summary>
    /// Carries the last scaled client area between calls; every other input arrives through Update
    /// parameters or the static slots below.
    /// </summary>
    [System.SerializableAttribute()]
    [VL.Core.ElementAttribute(PersistentId="QOBi3LCpBARLLfLspPoI3k", TracingId=25626)]
    public class BezierEditorTransform_QOBi3LCpBARLLfLspPoI3k : VL.Core.VLObject
    {
        /// <summary>
        /// Holds ClientArea_In times GlobalScaleFactor_In from the most recent Update.
        /// </summary>
        [VL.Core.ElementAttribute(TracingId=26352, PersistentId="E8mYaJ2DOBtNsUQaVJu2Os")]
        public Xenko.Core.Mathematics.Vector2 __slot_E8mYaJ2DOBtNsUQaVJu2Os;
        
        public BezierEditorTransform_QOBi3LCpBARLLfLspPoI3k(VL.Core.NodeContext context, uint identity, Xenko.Core.Mathematics.Vector2 __slot_E8mYaJ2DOBtNsUQaVJu2Os) : 
                base(context, identity)
        {
            this.__slot_E8mYaJ2DOBtNsUQaVJu2Os = __slot_E8mYaJ2DOBtNsUQaVJu2Os;
        }
        
        /// <summary>
        /// Both branches keep the context and identity, so callers should use the returned instance
        /// rather than assume this was modified.
        /// </summary>
        public BezierEditorTransform_QOBi3LCpBARLLfLspPoI3k __With__(Xenko.Core.Mathematics.Vector2 __slot_E8mYaJ2DOBtNsUQaVJu2Os)
        {
            if (this.Context.IsImmutable)
            {
                // Vector2 inequality compares components, so an unchanged area returns this and
                // skips an allocation.
                return ((__slot_E8mYaJ2DOBtNsUQaVJu2Os != this.__slot_E8mYaJ2DOBtNsUQaVJu2Os)
                            ? new BezierEditorTransform_QOBi3LCpBARLLfLspPoI3k(this.Context, this.Identity, __slot_E8mYaJ2DOBtNsUQaVJu2Os) : this);
            }
            else
            {
                this.__slot_E8mYaJ2DOBtNsUQaVJu2Os = __slot_E8mYaJ2DOBtNsUQaVJu2Os;
                return this;
            }
        }
        
        [VL.Core.CompilerServices.CreateNewAttribute()]
        public static BezierEditorTransform_QOBi3LCpBARLLfLspPoI3k Create(VL.Core.NodeContext Node_Context)
        {
            // Throws InsufficientExecutionStackException when the stack is nearly exhausted,
            // before anything is allocated.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            return new BezierEditorTransform_QOBi3LCpBARLLfLspPoI3k(Node_Context, VL.Core.VLObject.NewIdentity(), global::_CoreLibBasics_._2D.Vector2._Operations_.CreateDefault());
        }
        
        /// <summary>
        /// Halves the chosen fit side; a side of 6 becomes a uniform scale of 3.
        /// </summary>
        [VL.Core.ElementAttribute(TracingId=25847, PersistentId="Cny6L2v6jO1N5AhqNNAvWB")]
        public static float __slot_Cny6L2v6jO1N5AhqNNAvWB = 0.5F;
        
        /// <summary>
        /// Used in Update as the offset along whichever axis is dominant.
        /// </summary>
        [VL.Core.ElementAttribute(TracingId=25954, PersistentId="GtkMsMCNGD5M6pa0grnR4n")]
        public static float __slot_GtkMsMCNGD5M6pa0grnR4n = 1F;
        
        /// <summary>
        /// Numerator for the component-wise reciprocal of Scale_In.
        /// </summary>
        [VL.Core.ElementAttribute(TracingId=26271, PersistentId="HbMACKS0BnMP6H6Q4h6j07")]
        public static Xenko.Core.Mathematics.Vector2 __slot_HbMACKS0BnMP6H6Q4h6j07 = VL.Core.CompilationHelper.Deserialize<Xenko.Core.Mathematics.Vector2>("1, 1");
        
        /// <summary>
        /// Negates the X of Shift_In and keeps Y.
        /// </summary>
        [VL.Core.ElementAttribute(TracingId=26188, PersistentId="PHl292tKjwjLdC4mhqs6CU")]
        public static Xenko.Core.Mathematics.Vector2 __slot_PHl292tKjwjLdC4mhqs6CU = VL.Core.CompilationHelper.Deserialize<Xenko.Core.Mathematics.Vector2>("-1, 1");
        
        /// <summary>
        /// Base matrix the fit scale is applied to; nothing here reassigns it, so every Update
        /// starts from the same value.
        /// </summary>
        private static Xenko.Core.Mathematics.Matrix __Input5 = global::_CoreLibBasics_._3D.Matrix._Operations_.CreateDefault();
        
        /// <summary>
        /// Default input read by __RunBezierEditorTransform; like the fields that follow, nothing
        /// in this class writes it.
        /// </summary>
        private static Xenko.Core.Mathematics.Vector2 __ClientArea6 = global::_CoreLibBasics_._2D.Vector2._Operations_.CreateDefault();
        
        private static Xenko.Core.Mathematics.Vector2 __Scale7 = global::_CoreLibBasics_._2D.Vector2._Operations_.CreateDefault();
        
        private static Xenko.Core.Mathematics.Vector2 __Shift8 = global::_CoreLibBasics_._2D.Vector2._Operations_.CreateDefault();
        
        private static Xenko.Core.Mathematics.RectangleF __Inspector_Panel9 = global::_CoreLibBasics_._2D.Rectangle._Operations_.CreateDefault();
        
        public BezierEditorTransform_QOBi3LCpBARLLfLspPoI3k Update(Xenko.Core.Mathematics.Vector2 ClientArea_In, float GlobalScaleFactor_In, Xenko.Core.Mathematics.Vector2 Scale_In, Xenko.Core.Mathematics.Vector2 Shift_In, Xenko.Core.Mathematics.RectangleF Inspector_Panel_In, out Xenko.Core.Mathematics.Matrix Transform_Out)
        {
            Xenko.Core.Mathematics.Vector2 scaledArea = new Xenko.Core.Mathematics.Vector2();
            global::VL.Lib.Mathematics.Vector2Nodes.Scale(ref ClientArea_In, ref scaledArea, GlobalScaleFactor_In);
            float areaHeight = default(float);
            float areaWidth = default(float);
            global::VL.Lib.Mathematics.Vector2Nodes.Vector(ref scaledArea, ref areaWidth, ref areaHeight);
            Xenko.Core.Mathematics.RectangleF inspectorPanel = Inspector_Panel_In;
            float panelWidth = inspectorPanel.Width;
            float availableWidth = (areaWidth-panelWidth);
            float availableHeight = areaHeight;
            // Ties go to the width branch. ClientArea (800, 600) at factor 0.01 gives (8, 6); a
            // panel of width 2 leaves 6 by 6, so isWider is true and the fit side is 6.
            var isWider = (availableWidth>=availableHeight);
            float widthSide = availableWidth;
            // Picks the larger available extent; a panel wider than the area makes availableWidth
            // negative, which selects the height.
            float fitSize = global::VL.Lib.Control.SwitchNodes.Switch<float>(isWider, widthSide, availableHeight);
            float half = __slot_Cny6L2v6jO1N5AhqNNAvWB;
            float fitScale = (fitSize*half);
            Xenko.Core.Mathematics.Vector2 fitScaleVector = new Xenko.Core.Mathematics.Vector2(fitScale, fitScale);
            Xenko.Core.Mathematics.Matrix input = __Input5;
            Xenko.Core.Mathematics.Matrix fitTransform = global::_CoreLibBasics_._2D.Transform._Operations_.Scale(input, fitScaleVector);
            Xenko.Core.Mathematics.Vector2 unitScale = __slot_HbMACKS0BnMP6H6Q4h6j07;
            Xenko.Core.Mathematics.Vector2 userScale = Scale_In;
            // Component-wise float division; a zero component in Scale_In gives an infinite factor
            // instead of throwing.
            Xenko.Core.Mathematics.Vector2 inverseScale = (unitScale/userScale);
            Xenko.Core.Mathematics.Matrix scaledTransform = global::_CoreLibBasics_._2D.Transform._Operations_.Scale(fitTransform, inverseScale);
            float one = __slot_GtkMsMCNGD5M6pa0grnR4n;
            // Only one ratio of each pair survives the switches. With 8 by 6 and no panel, isWider
            // gives offsetX 1 and heightOffset 6/8, so the offset is (1, -0.75).
            float widthRatio = ((float)(availableWidth)/availableHeight);
            float offsetX = global::VL.Lib.Control.SwitchNodes.Switch<float>(isWider, one, widthRatio);
            float heightRatio = ((float)(availableHeight)/availableWidth);
            float heightOffset = global::VL.Lib.Control.SwitchNodes.Switch<float>(isWider, heightRatio, one);
            float flip = -1F;
            float offsetY = (heightOffset*flip);
            Xenko.Core.Mathematics.Vector2 offset = new Xenko.Core.Mathematics.Vector2(offsetX, offsetY);
            Xenko.Core.Mathematics.Matrix offsetTransform = global::_CoreLibBasics_._2D.Transform._Operations_.Translate(scaledTransform, offset);
            Xenko.Core.Mathematics.Vector2 shiftFlip = __slot_PHl292tKjwjLdC4mhqs6CU;
            Xenko.Core.Mathematics.Vector2 flippedShift = new Xenko.Core.Mathematics.Vector2();
            // A shift of (2, 3) becomes (-2, 3) after multiplying by the flip vector.
            global::VL.Lib.Mathematics.Vector2Nodes.Multiply(ref Shift_In, ref shiftFlip, out flippedShift);
            Xenko.Core.Mathematics.Vector2 shift = flippedShift;
            Xenko.Core.Mathematics.Matrix inverseFitResult;
            // Maps the shift through the inverse of the fit scale alone, so it is expressed in the
            // units that exist before fitting rather than in fitted units. The user scale is not
            // part of this inverse.
            Xenko.Core.Mathematics.Matrix.Invert(ref fitTransform, out inverseFitResult);
            Xenko.Core.Mathematics.Matrix inverseFit = inverseFitResult;
            Xenko.Core.Mathematics.Vector2 localShiftResult;
            Xenko.Core.Mathematics.Vector2.TransformCoordinate(ref shift, ref inverseFit, out localShiftResult);
            Xenko.Core.Mathematics.Vector2 localShift = localShiftResult;
            Xenko.Core.Mathematics.Matrix viewTransform = global::_CoreLibBasics_._2D.Transform._Operations_.Translate(offsetTransform, localShift);
            Xenko.Core.Mathematics.Matrix inverseViewResult;
            // Transform_Out is the inverse of the composed fit, user scale, offset and shift
            // chain, so applying it undoes that whole chain.
            Xenko.Core.Mathematics.Matrix.Invert(ref viewTransform, out inverseViewResult);
            Xenko.Core.Mathematics.Matrix inverseView = inverseViewResult;
            Transform_Out = inverseView;
            
            // Stores the scaled area, not the area left after the panel, and returns the possibly
            // new instance.
            return this.__With__(scaledArea);
        }
        
        [VL.Core.CompilerServices.CreateDefaultAttribute()]
        public static BezierEditorTransform_QOBi3LCpBARLLfLspPoI3k CreateDefault()
        {
            return new BezierEditorTransform_QOBi3LCpBARLLfLspPoI3k(VL.Core.NodeContext.Default, VL.Core.VLObject.NewIdentity(), global::_CoreLibBasics_._2D.Vector2._Operations_.CreateDefault());
        }
        
        public static BezierEditorTransform_QOBi3LCpBARLLfLspPoI3k __RunBezierEditorTransform(BezierEditorTransform_QOBi3LCpBARLLfLspPoI3k Input_In)
        {
            Xenko.Core.Mathematics.Vector2 clientArea = __ClientArea6;
            float globalScaleFactor = 0.01F;
            Xenko.Core.Mathematics.Vector2 scale = __Scale7;
            Xenko.Core.Mathematics.Vector2 shift = __Shift8;
            Xenko.Core.Mathematics.RectangleF inspectorPanel = __Inspector_Panel9;
            BezierEditorTransform_QOBi3LCpBARLLfLspPoI3k result;
            Xenko.Core.Mathematics.Matrix transform;
            // Only the returned instance is passed on; the computed transform stays local to this
            // method.
            result = Input_In.Update(clientArea, globalScaleFactor, scale, shift, inspectorPanel, out transform);
            return result;
        }
    }
}
