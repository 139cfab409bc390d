/*
 * Applies configured scala and track heights to an editor value and derives zoom-dependent drawing
 * settings from that editor's view. Update reads the zoom from the incoming editor and writes
 * ScalaHeight, then TrackHeight, into it. While the static switch is on, it also replaces the
 * track height with that height plus the zoom. The zoom-adjusted height, a fixed text size and a
 * track spacing mapped from the zoom are chained onto the shared EditorDrawingModel_C singleton.
 * Each Update's derived values are kept through __With__, which mutates this node or returns a new
 * one depending on whether the node context is immutable.
 */
namespace _Tilda_GUI_.VL.Tilda
{
    /// <summary>
    /// Sets the height of the tracks and scala for the editor
    /// </summary>
    [global::System.Serializable]
    [global::VL.Core.ElementAttribute(TracingId = 85531u, PersistentId = "Qiw9mLHXly7PMIu428AyhG")]
    public class SetScalaAndTrackHeights_Qiw9mLHXly7PMIu428AyhG : global::VL.Core.VLObject
    {
        /// <summary>
        /// Factor applied to the zoom before the offset is added; with 1 the stored value follows
        /// the zoom directly. Being static, it is shared by every instance.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 85913u, PersistentId = "G83bWQI1CWPLtV5PZm6kns")]
        public static float __slot_G83bWQI1CWPLtV5PZm6kns = 1F;
        
        /// <summary>
        /// Offset added to the scaled zoom; for zoom 2 the stored value is 2 * 1 + 0.1 = 2.1.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 85906u, PersistentId = "TjnZDPOKhDeM8sb82QQS5e")]
        public static float __slot_TjnZDPOKhDeM8sb82QQS5e = 0.1F;
        
        /// <summary>
        /// Scale the text - elements.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 85923u, PersistentId = "PbNWqsJh6YFLASuES4AKKV")]
        public static float __slot_PbNWqsJh6YFLASuES4AKKV = 0.09999999F;
        
        /// <summary>
        /// Static switch: when true, Update hands out an editor whose track height is the set
        /// height plus the zoom; when false, the editor keeps the plain TrackHeight. The drawing
        /// model gets the zoom-adjusted height either way.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 85696u, PersistentId = "V0QmNzlB5d4Lr6QYOp9Lvi")]
        public static bool __slot_V0QmNzlB5d4Lr6QYOp9Lvi = true;
        
        /// <summary>
        /// Holds the scaled and offset zoom from the last Update; it is zero until the first
        /// Update.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 85920u, PersistentId = "JM4fAoM0l6KOnu3JIAgSOy")]
        public float __slot_JM4fAoM0l6KOnu3JIAgSOy;
        
        /// <summary>
        /// Holds the track spacing from the last Update, a rounded value in 1..5.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 85951u, PersistentId = "JQuE9eL0PB2OJ0Zak7MilS")]
        public int __slot_JQuE9eL0PB2OJ0Zak7MilS;
        
        /// <summary>
        /// Holds the zoom mapped into the spacing range before clamping, so it can lie outside
        /// 1..5.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 86026u, PersistentId = "RhbL97YMcFkN3hYMmPdirH")]
        public float __slot_RhbL97YMcFkN3hYMmPdirH;
        
        /// <summary>
        /// Written into the editor on each Update; set at creation and passed back unchanged
        /// through __With__.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 85607u, PersistentId = "Lr98GDyCQ1GNcXfth2nFxx")]
        public float ScalaHeight;
        
        [global::VL.Core.ElementAttribute(TracingId = 85613u, PersistentId = "MQOYwLnnQE8QDXLLFPGjG1")]
        public float TrackHeight;
        
        public SetScalaAndTrackHeights_Qiw9mLHXly7PMIu428AyhG(global::VL.Core.NodeContext context, uint identity, float __slot_JM4fAoM0l6KOnu3JIAgSOy, int __slot_JQuE9eL0PB2OJ0Zak7MilS, float __slot_RhbL97YMcFkN3hYMmPdirH, float ScalaHeight, float TrackHeight) : 
                base(context, identity)
        {
            this.__slot_JM4fAoM0l6KOnu3JIAgSOy = __slot_JM4fAoM0l6KOnu3JIAgSOy;
            this.__slot_JQuE9eL0PB2OJ0Zak7MilS = __slot_JQuE9eL0PB2OJ0Zak7MilS;
            this.__slot_RhbL97YMcFkN3hYMmPdirH = __slot_RhbL97YMcFkN3hYMmPdirH;
            this.ScalaHeight = ScalaHeight;
            this.TrackHeight = TrackHeight;
        }
        
        public SetScalaAndTrackHeights_Qiw9mLHXly7PMIu428AyhG __With__(float __slot_JM4fAoM0l6KOnu3JIAgSOy, int __slot_JQuE9eL0PB2OJ0Zak7MilS, float __slot_RhbL97YMcFkN3hYMmPdirH, float ScalaHeight, float TrackHeight)
        {
            // In an immutable context the node is never changed in place. Equal values return
            // this, and any difference produces a new node with the same context and identity.
            // Floats are compared with ==, so a NaN field never compares equal and always yields a
            // new node.
            if (this.Context.IsImmutable)
            {
                return !(((__slot_JM4fAoM0l6KOnu3JIAgSOy == this.__slot_JM4fAoM0l6KOnu3JIAgSOy) 
                            && ((__slot_JQuE9eL0PB2OJ0Zak7MilS == this.__slot_JQuE9eL0PB2OJ0Zak7MilS) 
                            && ((__slot_RhbL97YMcFkN3hYMmPdirH == this.__slot_RhbL97YMcFkN3hYMmPdirH) 
                            && ((ScalaHeight == this.ScalaHeight) 
                            && (TrackHeight == this.TrackHeight)))))) ? new SetScalaAndTrackHeights_Qiw9mLHXly7PMIu428AyhG(this.Context, this.Identity, __slot_JM4fAoM0l6KOnu3JIAgSOy, __slot_JQuE9eL0PB2OJ0Zak7MilS, __slot_RhbL97YMcFkN3hYMmPdirH, ScalaHeight, TrackHeight) : this;
            }
            else
            {
                // In a mutable context the fields are overwritten and the same instance is
                // returned, so every holder of this node sees the new values.
                this.__slot_JM4fAoM0l6KOnu3JIAgSOy = __slot_JM4fAoM0l6KOnu3JIAgSOy;
                this.__slot_JQuE9eL0PB2OJ0Zak7MilS = __slot_JQuE9eL0PB2OJ0Zak7MilS;
                this.__slot_RhbL97YMcFkN3hYMmPdirH = __slot_RhbL97YMcFkN3hYMmPdirH;
                this.ScalaHeight = ScalaHeight;
                this.TrackHeight = TrackHeight;
                return this;
            }
        }
        
        public static SetScalaAndTrackHeights_Qiw9mLHXly7PMIu428AyhG Create(global::VL.Core.NodeContext Node_Context, float ScalaHeight_In, float TrackHeight_In)
        {
            // Throws InsufficientExecutionStackException when the stack is nearly exhausted
            // instead of overflowing during deep creation.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            // The derived slots start at zero and get real values on the first Update.
            return new SetScalaAndTrackHeights_Qiw9mLHXly7PMIu428AyhG(Node_Context, global::VL.Core.VLObject.NewIdentity(), 0F, 0, 0F, ScalaHeight_In, TrackHeight_In);
        }
        
        public SetScalaAndTrackHeights_Qiw9mLHXly7PMIu428AyhG Update(global::_Tilda_GUI_.VL.Tilda.Editor_R Editor_In, out global::_Tilda_GUI_.VL.Tilda.Editor_R Editor_Out)
        {
            global::_Tilda_GUI_.VL.Tilda.Editor_R __0;
            float __Scala__1;
            float __Track__2;
            float __Offset__3;
            int __NumTracks__4;
            float __Speed__5;
            float __Zoom__6;
            global::Xenko.Core.Mathematics.Vector2 __Mouse__7;
            bool __Playing__8;
            // Of the view outputs, only the zoom is used below.
            __0 = Editor_In.GetView(out __Scala__1, out __Track__2, out __Offset__3, out __NumTracks__4, out __Speed__5, out __Zoom__6, out __Mouse__7, out __Playing__8);
            float H = (__Zoom__6 * __slot_G83bWQI1CWPLtV5PZm6kns);
            float H2 = (H + __slot_TjnZDPOKhDeM8sb82QQS5e);
            float H3 = this.ScalaHeight;
            // Heights are applied scala first, then track, each on the editor returned by the
            // previous call.
            global::_Tilda_GUI_.VL.Tilda.Editor_R H4 = Editor_In.SetScalaHeight(H3);
            float H5 = this.TrackHeight;
            global::_Tilda_GUI_.VL.Tilda.Editor_R H6 = H4.SetTrackHeight(H5);
            global::_Tilda_GUI_.VL.Tilda.EditorDrawingModel_C H7 = global::VL.Lib.Experimental.StaticPatches<global::_Tilda_GUI_.VL.Tilda.EditorDrawingModel_C>.Singleton;
            global::_Tilda_GUI_.VL.Tilda.Editor_R H8;
            float H9;
            // Reads the track height back from the editor that was just given TrackHeight; this is
            // the base for the zoom adjustment.
            H8 = H6.GetTrackHeight(out H9);
            bool H10 = __slot_V0QmNzlB5d4Lr6QYOp9Lvi;
            float H11 = -17F;
            float H12 = 0F;
            float H13 = 1F;
            float H14 = 5F;
            // Maps the zoom from the range -17..0 onto 1..5, so zoom -17 gives 1, zoom 0 gives 5
            // and zoom -8.5 gives 3.
            float H15 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Map<SetScalaAndTrackHeights_Qiw9mLHXly7PMIu428AyhG.__WITNESS__, float>(__Zoom__6, H11, H12, H13, H14);
            float H16 = 1F;
            float H17 = 5F;
            // Clamps to 1..5 so that a zoom outside -17..0 cannot push the spacing past that
            // range; zoom 10 maps above 5 and is cut to 5.
            float H18 = global::System.Math.Min(global::System.Math.Max(H15, H16), H17);
            // Rounds the clamped value to the integer spacing, so zoom -8.5 ends as 3.
            int H19 = global::VL.Lib.Primitive.Float32Extensions.Round(H18);
            float H20 = __slot_PbNWqsJh6YFLASuES4AKKV;
            // Zoom-adjusted track height: with a read-back height of 20 and zoom -8.5, this is
            // 11.5. A zoom below minus the height gives a negative value, which is passed on as
            // is.
            float H21 = H9 + __Zoom__6;
            global::_Tilda_GUI_.VL.Tilda.Editor_R H22;
            if (H10)
            {
                global::_Tilda_GUI_.VL.Tilda.Editor_R H23 = H6.SetTrackHeight(H21);
                H22 = H23;
            }
            else
            {
                H22 = H6;
            }
            // Drawing settings are chained starting from the shared singleton, each call made on
            // the model returned by the previous one.
            global::_Tilda_GUI_.VL.Tilda.EditorDrawingModel_C H24 = H7.SetTrackHeight(H21);
            global::_Tilda_GUI_.VL.Tilda.EditorDrawingModel_C H25 = H24.SetTextSize(H20);
            float H26 = 0F;
            // The text size is set twice and the second call, with the configured size, comes last.
            // Reordering these two calls changes which text size the model is left with.
            global::_Tilda_GUI_.VL.Tilda.EditorDrawingModel_C H27 = H25.SetTextSize(H20);
            global::_Tilda_GUI_.VL.Tilda.EditorDrawingModel_C H28 = H27.SetGlobalTrackSpacing(H19);
            // The caller receives the editor with the switch-dependent track height, not the one
            // with only TrackHeight applied.
            Editor_Out = H22;
            
            // Stores the scaled zoom, the clamped spacing and the unclamped mapped value; both
            // heights go back unchanged.
            return this.__With__(H2, H19, H15, H3, H5);
        }
        
        [global::VL.Core.CompilerServices.CreateDefaultAttribute()]
        public static SetScalaAndTrackHeights_Qiw9mLHXly7PMIu428AyhG CreateDefault()
        {
            // The default node uses the default context and zero for every value, including both
            // heights.
            return new SetScalaAndTrackHeights_Qiw9mLHXly7PMIu428AyhG(global::VL.Core.NodeContext.Default, global::VL.Core.VLObject.NewIdentity(), 0F, 0, 0F, 0F, 0F);
        }
        
        [global::VL.Core.CompilerServices.CreateNewAttribute()]
        public static SetScalaAndTrackHeights_Qiw9mLHXly7PMIu428AyhG __Create__(global::VL.Core.NodeContext Node_Context_In)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            float scalaHeight = 0F;
            float trackHeight = 0F;
            // Creates the node with zero scala and track heights.
            return Create(Node_Context_In, scalaHeight, trackHeight);
        }
        
        /// <summary>
        /// Supplies float arithmetic and comparisons to the generic Map, Min and Max helpers, which
        /// receive the operations through this type parameter.
        /// </summary>
        private struct __WITNESS__ : _CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorPlus<float>, _CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorMulitply<float>, _CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorMinus<float>, _CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorDivide<float>, _CoreLibBasics_.Math.Adaptive.IAdaptiveMin<float>, _CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorLess<float>, _CoreLibBasics_.Math.Adaptive.IAdaptiveMax<float>, _CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorGreater<float>
        {
            float _CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorPlus<float>.OperatorPlus(float Input, float Input_2)
            {
                return (Input + Input_2);
            }
            float _CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorMulitply<float>.OperatorMulitply(float Input, float Input_2)
            {
                return (Input * Input_2);
            }
            float _CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorMinus<float>.OperatorMinus(float Input, float Input_2)
            {
                return (Input - Input_2);
            }
            float _CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorDivide<float>.OperatorDivide(float Input, float Input_2)
            {
                return (Input / Input_2);
            }
            float _CoreLibBasics_.Math.Adaptive.IAdaptiveMin<float>.Min(float Input, float Input_2)
            {
                // Min and Max go through the generic helpers with this same type instead of
                // comparing directly.
                return _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Min<SetScalaAndTrackHeights_Qiw9mLHXly7PMIu428AyhG.__WITNESS__, float>(Input, Input_2);
            }
            bool _CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorLess<float>.OperatorLess(float Input, float Input_2)
            {
                return (Input < Input_2);
            }
            float _CoreLibBasics_.Math.Adaptive.IAdaptiveMax<float>.Max(float Input, float Input_2)
            {
                return _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Max<SetScalaAndTrackHeights_Qiw9mLHXly7PMIu428AyhG.__WITNESS__, float>(Input, Input_2);
            }
            bool _CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorGreater<float>.OperatorGreater(float Input, float Input_2)
            {
                return (Input > Input_2);
            }
        }
        
        /// <summary>
        /// One default editor is shared by every call to __RunSetScalaAndTrackHeights; the field is
        /// not reassigned here, so each run starts from the same editor.
        /// </summary>
        private static global::_Tilda_GUI_.VL.Tilda.Editor_R __Editor9 = global::_Tilda_GUI_.VL.Tilda.Editor_R.CreateDefault();
        
        public static SetScalaAndTrackHeights_Qiw9mLHXly7PMIu428AyhG __RunSetScalaAndTrackHeights(SetScalaAndTrackHeights_Qiw9mLHXly7PMIu428AyhG Input_In)
        {
            SetScalaAndTrackHeights_Qiw9mLHXly7PMIu428AyhG __0;
            global::_Tilda_GUI_.VL.Tilda.Editor_R __1;
            // The editor output is discarded, and only the updated node is returned.
            __0 = Input_In.Update(__Editor9, out __1);
            return __0;
        }
    }
}
