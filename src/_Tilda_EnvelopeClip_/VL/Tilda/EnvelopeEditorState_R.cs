/*
 * An immutable record holding the state of an envelope editor: a Bezier spline, the Bezier editor
 * state and controls data, Scale and Shift vectors, a clip duration and two flags. Create builds a
 * fresh spline and editor state, each in its own sub-context. CreateDefault builds one default
 * instance once and then returns that cached instance. __With__ and Set produce updated versions,
 * and Split reads every field back out. The private witness struct supplies default values to the
 * generic Create and CreateDefault calls on the Bezier record types.
 */
using System;

using VL.Core;
using VL.Lib.Collections;
using _VL_Editors_.Editors.Advanced;
using _VL_Bezier_Cubic_.Math.Advanced;
using _VL_Bezier_Cubic_.Math.Experimental;
using _CoreLibBasics_.Primitive.Advanced.Adaptive;
using Vector2 = Xenko.Core.Mathematics.Vector2;

namespace _Tilda_EnvelopeClip_.VL.Tilda
{
    //# Type : Record
    //# Private : false

    [Serializable]
    [Element(PersistentId = "Ep6jAk7wBdKQSwLJHFTGtk", TracingId = 35139, IsImmutable = true)]
    public class EnvelopeEditorState_R : VLObject
    {
        //# Field : Public
        [Element(PersistentId = "Cy75vbH0BjZNn4bCUAq6PI", TracingId = 35178)]
        public BezierEditorControlsData_R<PointEditorControlsData_R> BezierEditorControls;

        //# Field : Public
        [Element(PersistentId = "N580PKtG4yvMOxtxJkaH5e", TracingId = 35144)]
        public BezierEditorState_R<Vector2, float, Vector2, bool, bool, bool, Vector2, bool, bool> BezierEditorState;

        //# Field : Public
        [Element(PersistentId = "DaSCPPGnXUJNxKTXk8VPzv", TracingId = 35147)]
        public BezierSpline_R<Vector2> BezierSpline;

        //# Field : Public
        [Element(PersistentId = "BOUa1FDZNETN2lS8AamrCj", TracingId = 35164)]
        public Boolean EditorMode;

        //# Field : Public
        [Element(PersistentId = "UFZcCIp55hWQYQsGqDYRxo", TracingId = 35154)]
        public Int32 EnvelopeClipDuration;

        //# Field : Public
        [Element(PersistentId = "TCE7Jx8Boy0QUvhSgdiLs7", TracingId = 35156)]
        public Boolean Error;

        //# Field : Public
        [Element(PersistentId = "R4ikJQZmdqEOTOHCYj7s73", TracingId = 35150)]
        public Vector2 Scale;

        //# Field : Public
        [Element(PersistentId = "FBKw78joRspO2WKfj30sMz", TracingId = 35152)]
        public Vector2 Shift;

        /// <summary>
        /// Null until the first CreateDefault call, then holds the shared default instance returned
        /// by every later call.
        /// </summary>
        private static EnvelopeEditorState_R __DEFAULT__;



        //# Constructor
        public EnvelopeEditorState_R(NodeContext context, uint identity, BezierEditorControlsData_R<PointEditorControlsData_R> BezierEditorControls, BezierEditorState_R<Vector2, float, Vector2, bool, bool, bool, Vector2, bool, bool> BezierEditorState, BezierSpline_R<Vector2> BezierSpline, Boolean EditorMode, Int32 EnvelopeClipDuration, Boolean Error, Vector2 Scale, Vector2 Shift)
            : base(context.WithIsImmutable(true), identity)
        {

            this.BezierEditorControls = BezierEditorControls;

            this.BezierEditorState = BezierEditorState;

            this.BezierSpline = BezierSpline;

            this.EditorMode = EditorMode;

            this.EnvelopeClipDuration = EnvelopeClipDuration;

            this.Error = Error;

            this.Scale = Scale;

            this.Shift = Shift;

        }



        //# With-Constructor
        public EnvelopeEditorState_R __With__(BezierEditorControlsData_R<PointEditorControlsData_R> BezierEditorControls, BezierEditorState_R<Vector2, float, Vector2, bool, bool, bool, Vector2, bool, bool> BezierEditorState, BezierSpline_R<Vector2> BezierSpline, Boolean EditorMode, Int32 EnvelopeClipDuration, Boolean Error, Vector2 Scale, Vector2 Shift)
        {
            // In an immutable context the three record-typed fields are compared by reference and
            // the rest by value, with Scale and Shift compared through the Vector2 inequality
            // operator. If every argument matches the current field, the same instance is
            // returned, so a caller can detect "no change" by reference. Otherwise a new record is
            // built that keeps this Context and Identity.
            if (Context.IsImmutable)
                return (((object)BezierEditorControls == (object)this.BezierEditorControls) && ((object)BezierEditorState == (object)this.BezierEditorState) && ((object)BezierSpline == (object)this.BezierSpline) && EditorMode == this.EditorMode && EnvelopeClipDuration == this.EnvelopeClipDuration && Error == this.Error && !(Scale != this.Scale) && !(Shift != this.Shift)) ? this : new EnvelopeEditorState_R(Context, Identity, BezierEditorControls, BezierEditorState, BezierSpline, EditorMode, EnvelopeClipDuration, Error, Scale, Shift);
            else
            {

                // In a mutable context the fields are overwritten in place and the same object is
                // returned, so earlier holders of this reference see the new values.
                this.BezierEditorControls = BezierEditorControls;

                this.BezierEditorState = BezierEditorState;

                this.BezierSpline = BezierSpline;

                this.EditorMode = EditorMode;

                this.EnvelopeClipDuration = EnvelopeClipDuration;

                this.Error = Error;

                this.Scale = Scale;

                this.Shift = Shift;
                return this;
            }
        }


        //# Create-Function

        [global::VL.Core.CompilerServices.CreateNewAttribute]
        public static EnvelopeEditorState_R Create(NodeContext Node_Context)
        {
            // Throws if the remaining stack is too small, which stops deeply nested Create chains
            // before they overflow.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();

            NodeContext _;

            // The spline and the editor state each get their own sub-context derived from the node
            // context, keyed by a fixed number, rather than sharing the parent context.
            _ = Node_Context.CreateSubContext(35175);
            var BezierSpline = BezierSpline_R<Vector2>.Create<__WITNESS__>(_);

            _ = Node_Context.CreateSubContext(35173);
            var BezierEditorState = BezierEditorState_R<Vector2, float, Vector2, bool, bool, bool, Vector2, bool, bool>.Create<__WITNESS__>(_);

            // Unlike the spline and editor state, the controls data comes from CreateDefault
            // rather than Create. Both flags start false, the duration starts at 0, and Scale and
            // Shift start as default vectors.
            return new EnvelopeEditorState_R(Node_Context, global::VL.Core.VLObject.NewIdentity(), BezierEditorControlsData_R<PointEditorControlsData_R>.CreateDefault<__WITNESS__>(), BezierEditorState, BezierSpline, false, 0, false, _CoreLibBasics_._2D.Vector2._Operations_.CreateDefault(), _CoreLibBasics_._2D.Vector2._Operations_.CreateDefault());
        }
        //# Update-Function
        public EnvelopeEditorState_R Update()
        {
            // Nothing needs recomputing each frame, so the same instance is returned.
            return this;
        }
        //# SplitFunction
        public EnvelopeEditorState_R Split(out Boolean Error_Out, out BezierEditorState_R<Vector2, float, Vector2, bool, bool, bool, Vector2, bool, bool> BezierEditorState_Out, out BezierSpline_R<Vector2> BezierSpline_Out, out Vector2 Scale_Out, out Vector2 Shift_Out, out Int32 EnvelopeClipDuration_Out, out Boolean EditorMode_Out, out BezierEditorControlsData_R<PointEditorControlsData_R> BezierEditorControls_Out)
        {
            // Every field is copied to a local and then to its out parameter. Returning this lets
            // the record keep flowing to later nodes.
            var BezierEditorState_ = this.BezierEditorState;

            var Scale_ = this.Scale;

            var EnvelopeClipDuration_ = this.EnvelopeClipDuration;

            var BezierEditorControls_ = this.BezierEditorControls;
            var Shift_ = this.Shift;

            var EditorMode_ = this.EditorMode;
            var BezierSpline_ = this.BezierSpline;
            var Error_ = this.Error;
            {
                Error_Out = Error_;
                BezierEditorState_Out = BezierEditorState_;
                BezierSpline_Out = BezierSpline_;
                Scale_Out = Scale_;
                Shift_Out = Shift_;
                EnvelopeClipDuration_Out = EnvelopeClipDuration_;
                EditorMode_Out = EditorMode_;
                BezierEditorControls_Out = BezierEditorControls_;

                return this;
            }
        }
        //# With-Function
        public EnvelopeEditorState_R Set(Boolean Error_In, BezierEditorState_R<Vector2, float, Vector2, bool, bool, bool, Vector2, bool, bool> BezierEditorState_2_In, BezierSpline_R<Vector2> BezierSpline_In, Vector2 Scale_In, Vector2 Shift_In, Int32 EnvelopeClipDuration_In, Boolean EditorMode_In, BezierEditorControlsData_R<PointEditorControlsData_R> BezierEditorControls_In)
        {
            // Each parameter is mapped by name onto __With__, so the differing parameter order,
            // including BezierEditorState_2_In feeding BezierEditorState, cannot mix up fields.
            // Set inherits the same-instance result when nothing changes.
            return this.__With__(BezierEditorControls: BezierEditorControls_In, BezierEditorState: BezierEditorState_2_In, BezierSpline: BezierSpline_In, EditorMode: EditorMode_In, EnvelopeClipDuration: EnvelopeClipDuration_In, Error: Error_In, Scale: Scale_In, Shift: Shift_In);
        }
        //# CreateDefault
        [global::VL.Core.CompilerServices.CreateDefaultAttribute]
        public static EnvelopeEditorState_R CreateDefault() => __DEFAULT__ ?? (__DEFAULT__ = CreateDefault_1());

        /// <summary>
        /// Uses NodeContext.Default and a new identity. The spline and editor state both come from
        /// their own CreateDefault methods instead of Create, so no sub-contexts are created here.
        /// </summary>
        internal static EnvelopeEditorState_R CreateDefault_1()
        {
            return new EnvelopeEditorState_R(NodeContext.Default, VLObject.NewIdentity(), BezierEditorControlsData_R<PointEditorControlsData_R>.CreateDefault<__WITNESS__>(), BezierEditorState_R<Vector2, float, Vector2, bool, bool, bool, Vector2, bool, bool>.CreateDefault<__WITNESS__>(), BezierSpline_R<Vector2>.CreateDefault<__WITNESS__>(), false, 0, false, _CoreLibBasics_._2D.Vector2._Operations_.CreateDefault(), _CoreLibBasics_._2D.Vector2._Operations_.CreateDefault());
        }

        /// <summary>
        /// Passed as a type argument to the generic Create and CreateDefault calls on the Bezier
        /// record types. Those calls use it to obtain default values for their element types: knot
        /// spreads, floats, vectors, booleans and point editor controls data.
        /// </summary>
        private struct __WITNESS__ : IAdaptiveCreateDefault<Spread<BezierKnot_R<Vector2>>>, IAdaptiveCreateDefault<float>, IAdaptiveCreateDefault<Spread<EditableBezierKnot_R<Vector2>>>, IAdaptiveCreateDefault<Vector2>, IAdaptiveCreateDefault<Boolean>, IAdaptiveCreateDefault<PointEditorControlsData_R>
        {
            /// <summary>
            /// Provides the default spread of plain Bezier knots through the library's Spread
            /// CreateDefault.
            /// </summary>
            void IAdaptiveCreateDefault<Spread<BezierKnot_R<Vector2>>>.CreateDefault(out Spread<BezierKnot_R<Vector2>> Output)
            {
                var _0 = _VL_Collections_.Collections.Spread._Operations_.CreateDefault<BezierKnot_R<Vector2>>();
                Output = _VL_Collections_.Collections.Spread._Operations_.CreateDefault<BezierKnot_R<Vector2>>();
            }



            /// <summary>
            /// Provides the default float through CompilationHelper.DEFAULT.
            /// </summary>
            void IAdaptiveCreateDefault<float>.CreateDefault(out float Output)
            {
                var _0 = CompilationHelper.DEFAULT<float>();
                Output = _0;
            }



            /// <summary>
            /// Provides the default spread of editable knots, built the same way as the plain knot
            /// spread above.
            /// </summary>
            void IAdaptiveCreateDefault<Spread<EditableBezierKnot_R<Vector2>>>.CreateDefault(out Spread<EditableBezierKnot_R<Vector2>> Output)
            {
                var _0 = _VL_Collections_.Collections.Spread._Operations_.CreateDefault<EditableBezierKnot_R<Vector2>>();
                Output = _VL_Collections_.Collections.Spread._Operations_.CreateDefault<EditableBezierKnot_R<Vector2>>();
            }



            /// <summary>
            /// Provides the default Vector2 through the same operation that gives Scale and Shift
            /// their starting values.
            /// </summary>
            void IAdaptiveCreateDefault<Vector2>.CreateDefault(out Vector2 Output)
            {
                var _0 = _CoreLibBasics_._2D.Vector2._Operations_.CreateDefault();
                Output = _CoreLibBasics_._2D.Vector2._Operations_.CreateDefault();
            }



            /// <summary>
            /// Provides the default boolean, which the editor state type uses for its flag
            /// parameters.
            /// </summary>
            void IAdaptiveCreateDefault<Boolean>.CreateDefault(out Boolean Output)
            {
                var _0 = CompilationHelper.DEFAULT<Boolean>();
                Output = _0;
            }



            /// <summary>
            /// Delegates to PointEditorControlsData_R.CreateDefault, which is how
            /// BezierEditorControlsData_R gets default per-point controls data.
            /// </summary>
            void IAdaptiveCreateDefault<PointEditorControlsData_R>.CreateDefault(out PointEditorControlsData_R Output)
            {
                var _0 = PointEditorControlsData_R.CreateDefault();
                Output = _0;
            }
        }
    }
}
