/*
 * Helpers for drawing a keyframe clip. CalcClipPosition asks the editor to turn a frame and a
 * track index into a drawing point. GetFrames takes a keyframe apart into its three frame numbers.
 * OffsetEaseHandles pairs ease positions with vertical offsets built from the shared clip editor
 * height. From each pair it gives a start point at the keyframe's x and a matching end point.
 */
using System;
using System.Collections.Generic;
using VL.Core;
using VL.Core.CompilerServices;
using VL.Lib.Collections;
using VL.Lib.Experimental;
using VL.Lib.Primitive;
using Xenko.Core.Mathematics;
using _Tilda_GUI_.VL.Tilda;
#pragma warning disable 1591

namespace _Tilda_KeyframesClip_.VL.Tilda.RenderKeyframeClip
{
    [Serializable]
    [global::VL.Core.ElementAttribute(TracingId = 36751u)]
    public static class _Operations_
    {
        public static global::Xenko.Core.Mathematics.Vector2 CalcClipPosition(
          float Frame_In,
          float Clip_Y_In,
          global::_Tilda_GUI_.VL.Tilda.Editor_R Editor_In)
        {
            // Only DrawingPositionX and Pitch are used. ClipHeight and NewHeight are dropped, so
            // the point marks the clip's origin and not its size.
            Editor_In.TCToDrawingX(Frame_In, out var DrawingPositionX);
            Editor_In.TrackIndexToDrawingY(Clip_Y_In, out var Pitch, out var ClipHeight, out var NewHeight);
            global::Xenko.Core.Mathematics.Vector2 global = new global::Xenko.Core.Mathematics.Vector2(DrawingPositionX, Pitch);
            return global;
        }

        public static Spread<int> GetFrames(Keyframe_R Input_In)
        {
            // The rebuilt keyframe and Custom_Data are not used here. Only the three integer frame
            // fields are read.
            var Keyframe_R = Input_In.Split(out var StartFrame, out var Offset, out var FrameLength, out var Custom_Data);
            // The order StartFrame, Offset, FrameLength fixes the layout of the result. For
            // example, start 10, offset 2 and length 30 give [10, 2, 30].
            CollectionBuilders.SpreadBuilder<int> builder = CollectionBuilders.GetBuilder<int>(_VL_Collections_.Collections.Spread._Operations_.CreateDefault<int>(), 3);
            builder.Add(StartFrame);
            builder.Add(Offset);
            builder.Add(FrameLength);
            return _VL_Collections_.Collections.Spread._Operations_.Cons<int>(builder.Commit());
        }

        public static Spread<global::Xenko.Core.Mathematics.Vector2> OffsetEaseHandles(
          float Keyframe_X_In,
          IEnumerable<global::Xenko.Core.Mathematics.Vector2> Ease_Frame_Positions_In,
          out Spread<global::Xenko.Core.Mathematics.Vector2> Handles_End_Out)
        {
            _Tilda_GUI_.VL.Tilda.EditorDrawingModel_C singleton = StaticPatches<_Tilda_GUI_.VL.Tilda.EditorDrawingModel_C>.Singleton;
            float ClipEditorHeight;
            singleton.GetGlobalClipEditorHeight(out ClipEditorHeight);
            float Factor = 2f;
            // The clip editor height is scaled by Factor 2 to set the span of the vertical
            // offsets.
            float num = ClipEditorHeight.Scale(Factor);
            int Length = 2;
            float StartValue = 0.0f;
            float EndValue = 1f;
            // Length is 2, so this spread holds exactly two offsets. Because of that, at most two
            // handle pairs are produced.
            Spread<float> Spread_ = _VL_Collections_.Collections.Spread.Advanced._Operations_.CreateLinearSpread(StartValue, num, EndValue, Length);
            IEnumerator<global::Xenko.Core.Mathematics.Vector2> enumerator1 = Ease_Frame_Positions_In.GetEnumerator();
            Span<float>.Enumerator enumerator2 = (Spread_).AsSpan<float>().GetEnumerator();
            CollectionBuilders.SpreadBuilder<global::Xenko.Core.Mathematics.Vector2> builder1 = CollectionBuilders.GetBuilder<global::Xenko.Core.Mathematics.Vector2>((Spread<global::Xenko.Core.Mathematics.Vector2>)null, 16);
            Spread<global::Xenko.Core.Mathematics.Vector2> spread1;
            CollectionBuilders.SpreadBuilder<global::Xenko.Core.Mathematics.Vector2> builder2 = CollectionBuilders.GetBuilder<global::Xenko.Core.Mathematics.Vector2>((Spread<global::Xenko.Core.Mathematics.Vector2>)null, 16);
            Spread<global::Xenko.Core.Mathematics.Vector2> spread2;
            float X = 0.0f;
            float Y = 0.0f;
            try
            {
                // The loop stops at the shorter input. With five ease positions, only the first
                // two are used.
                while (enumerator1.MoveNext() && enumerator2.MoveNext())
                {
                    Vector2 Vector2 = enumerator1.Current;
                    float num2 = enumerator2.Current;
                    global::VL.Lib.Mathematics.Vector2Nodes.Vector(ref Vector2, ref X, ref Y);
                    // The start point keeps the ease position's Y but moves by the offset. Its x
                    // is replaced by Keyframe_X_In, so every start point lines up on the keyframe.
                    float num3 = Y + num2;
                    global::Xenko.Core.Mathematics.Vector2 global1 = new global::Xenko.Core.Mathematics.Vector2(Keyframe_X_In, num3);
                    float num4 = 0.0f;
                    global::Xenko.Core.Mathematics.Vector2 global2 = new global::Xenko.Core.Mathematics.Vector2(num4, num2);
                    global::Xenko.Core.Mathematics.Vector2 global3;
                    // The end point is the ease position moved only vertically, by the same
                    // offset. Its own x stays unchanged.
                    Vector2.Add(ref Vector2, ref global2, out global3);
                    builder1.Add(global1);
                    builder2.Add(global3);
                }
            }
            finally
            {
                // Both builders are committed here, so the two output spreads always have the same
                // length.
                spread1 = builder1.Commit();
                spread2 = builder2.Commit();
            }
            Handles_End_Out = spread2;
            return spread1;
        }
    }
}
