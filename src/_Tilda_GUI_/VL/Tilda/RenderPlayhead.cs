/*
 * Draws the timeline playhead as a filled Skia rectangle layer. Each Update reads the playhead
 * position from the timeline and the offset and zoom from the editor view, and places the
 * rectangle at that position scaled by the zoom. The Fill and Rectangle child nodes keep their
 * state in the two fields, which With replaces. A node is built with Create or CreateDefault
 * before Update is called, and RunRenderPlayhead runs it once against default inputs.
 */
using System;
using System.Runtime.CompilerServices;

using VL.Core;
using VL.Core.CompilerServices;
using VL.Lib.Mathematics;
using VL.Lib.Primitive;
using VL.Skia;

using SkiaSharp;
using Xenko.Core.Mathematics;

using _VL_Skia_.Graphics.Skia.Layers;
using _VL_Skia_.Graphics.Skia.Paint;
using _Tilda_Core_.VL.Tilda;

namespace _Tilda_GUI_.VL.Tilda
{
    [Serializable]
    public class RenderPlayhead : VLObject
    {
        /// <summary>
        /// Child node state kept between updates; Update swaps in the instance returned by the
        /// child's own Update.
        /// </summary>
        public Fill_UsNlhFP5Z8VOaaHSrZXiyC PlayheadFill;
        public Rectangle_NZLp4ZR1FSRMM0lOmkBdfL PlayheadRectangle;

        public RenderPlayhead(NodeContext context, uint identity, Fill_UsNlhFP5Z8VOaaHSrZXiyC playheadFill, Rectangle_NZLp4ZR1FSRMM0lOmkBdfL playheadRectangle) : base(context, identity)
        {
            PlayheadFill = playheadFill;
            PlayheadRectangle = playheadRectangle;
        }

        /// <summary>
        /// In an immutable context the node is never changed in place: it returns itself when both
        /// children are the same references, and otherwise a copy with the same context and
        /// identity.
        /// </summary>
        public RenderPlayhead With(Fill_UsNlhFP5Z8VOaaHSrZXiyC playheadFill, Rectangle_NZLp4ZR1FSRMM0lOmkBdfL playheadRectangle)
        {
            if (Context.IsImmutable)
            {
                if (ReferenceEquals(playheadFill, PlayheadFill) && ReferenceEquals(playheadRectangle, PlayheadRectangle))
                    return this;
                return new RenderPlayhead(Context, Identity, playheadFill, playheadRectangle);
            }
            // In a mutable context the fields are overwritten, so existing holders of this
            // instance see the new children.
            PlayheadFill = playheadFill;
            PlayheadRectangle = playheadRectangle;
            return this;
        }

        [CreateNew]
        public static RenderPlayhead Create(NodeContext Node_Context)
        {
            // Guards against stack overflow before the nested child nodes are built.
            RuntimeHelpers.EnsureSufficientExecutionStack();
            // Each child node gets its own sub-context of this node's context.
            var fillContext = Node_Context.CreateSubContext(94038u);
            var fill = Fill_UsNlhFP5Z8VOaaHSrZXiyC.Create(fillContext);
            var rectangleContext = Node_Context.CreateSubContext(94128u);
            var rectangle = Rectangle_NZLp4ZR1FSRMM0lOmkBdfL.Create(rectangleContext);
            return new RenderPlayhead(Node_Context, VLObject.NewIdentity(), fill, rectangle);
        }

        /// <summary>
        /// Playhead_Out is the rectangle layer to draw, and the returned node carries the updated
        /// children.
        /// </summary>
        public RenderPlayhead Update(TildaTimeline_C Timeline_In, Editor_R Editor_In, out ILayer Playhead_Out)
        {

            // Only the integer playhead position is used; the returned timeline is ignored.
            var timeline = Timeline_In.GetTC(out Int32 playhead);
            Single Value = IntegerConversions.ToFloat32(playhead);
            // Of the view values, only Offset_In and Zoom_Value_In affect the result.
            Editor_R csPeak_view = Editor_In.GetView(out Single Offset_In, out Single Zoom_In, out Single height_In, out Int32 Zoom_Exponent_In, out Single Zoom_Value_In, out Single Scaled_Zoom_In, out Vector2 Scroll_In, out Boolean AudioView_Editor_In);
            Single Offset = Offset_In;


            // Position maps to pixels linearly: playhead 100 at Zoom_Value 2 with Offset 10 gives
            // X = 100 * 2 + 10 = 210.
            Single tiScale = Value * Zoom_Value_In;
            Single X = tiScale + Offset;

            var FillColor_Fill = PlayheadFill.Update(DefaultPaint, PlayheadColor, (SKShader)null, out VaryingSKPaint Fill_Output);
            // The width is the larger of Zoom_Value and MinimumPlayheadWidth, so at zoom 2 it is 2
            // wide, and at zoom 0.01 it stays 0.015. The top edge is at y 0 and the height is
            // PlayheadHeight.
            var Playhead_Rectangle = PlayheadRectangle.Update(new Vector2(X, 0f), new Vector2(_CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Max<GreaterWitness, Single>(MinimumPlayheadWidth, Zoom_Value_In), PlayheadHeight), PlayheadAnchor, Fill_Output, true, out ILayer Playhead_Output);


            Playhead_Out = Playhead_Output;
            return With(FillColor_Fill, Playhead_Rectangle);
        }

        [CreateDefault]
        public static RenderPlayhead CreateDefault()
        {
            return new RenderPlayhead(NodeContext.Default, VLObject.NewIdentity(), Fill_UsNlhFP5Z8VOaaHSrZXiyC.CreateDefault(), Rectangle_NZLp4ZR1FSRMM0lOmkBdfL.CreateDefault());
        }

        /// <summary>
        /// Runs one Update with a fresh default timeline and the shared DefaultEditor, discarding
        /// the produced layer.
        /// </summary>
        public static RenderPlayhead RunRenderPlayhead(RenderPlayhead Input_In)
        {

            var csTimeline = TildaTimeline_C.CreateDefault();

            return Input_In.Update(csTimeline, DefaultEditor, out ILayer playheadLayer);
        }

        /// <summary>
        /// Public static fields, so a change affects every playhead drawn afterwards.
        /// </summary>
        public static Single PlayheadHeight = 30f;
        public static Single MinimumPlayheadWidth = 0.015f;

        private static VaryingSKPaint DefaultPaint = _VL_Skia_.Graphics.Skia.SkiaPaint.Advanced._Operations_.CreateDefault();
        private static Color4 PlayheadColor = new Color4(0.3199999f, 1f, 0f, 0.8f);
        private static RectangleAnchor PlayheadAnchor = RectangleAnchor.TopLeft;
        private static Editor_R DefaultEditor = Editor_R.CreateDefault();

        /// <summary>
        /// Supplies the float comparison that the generic Max uses to pick the larger width.
        /// </summary>
        private struct GreaterWitness : _CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorGreater<float>
        {
            public bool OperatorGreater(float Input, float Input_2)
            {
                return Input > Input_2;
            }
        }
    }
}
