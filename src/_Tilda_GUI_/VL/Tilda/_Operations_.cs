/*
 * Converts a mouse Y coordinate into a track index using global layout metrics from the shared
 * EditorDrawingModel_C singleton. It subtracts a scaled top offset, snaps the remainder to the
 * scaled track pitch, divides by that pitch and floors the result. The private witness struct
 * supplies the float operations the generic Quantize needs. Nothing is stored; every call reads
 * the singleton's current metrics.
 */
using System;

namespace _Tilda_GUI_.VL.Tilda
{
    #region Operations
    [Serializable]
    [global::VL.Core.ElementAttribute(TracingId = 38997U)]
    public static class _Operations_
    {
        public static int MouseYToTrackY(float Mouse_Y_In)
        {
            var __editorDrawingModel_C0 = global::VL.Lib.Experimental.StaticPatches<EditorDrawingModel_C>.Singleton;
            var __editorDrawingModel_C1 = __editorDrawingModel_C0.GetGlobalMetrics(out var __single1, 
                                                                                   out var __single2, 
                                                                                   out var __single3);
            
            // The first and third metrics add up to the offset above the first track, scaled
            // below; the second metric plus the track spacing gives the pitch of one track.
            var __float1 = __single1 + __single3;
            var __editorDrawingModel_C2 = __editorDrawingModel_C0.GetGlobalTrackSpacing(out var __int321);
            var __editorDrawingModel_C3 = __editorDrawingModel_C2.GetGlobalScaleFactor(out var __single4);
            
            var __float2 = __float1 * __single4;
            // Mouse Y relative to the first track: metrics of 20 and 10 at scale 2 give an offset
            // of 60, so a mouse Y of 260 becomes 200.
            var __float3 = Mouse_Y_In - __float2;
            var __int322 = __int321;
            var __single6 = __single2;
            var __float4 = (float)__single6 + __int322;
            // Scaled pitch: a second metric of 40 and a spacing of 10 at scale 2 give 100.
            var __float5 = __float4 * __single4;
            var __float6 = _CoreLibBasics_.Math.Generic.Advanced._Operations_.Quantize<__witness1__, float>(__float3, 
                                                                                                           __float5);
            // Snapping, then dividing, gives the track count from the top: 200 over a pitch of 100
            // gives 2, and after adding 0.01, 2.01 floors to 2.
            var __float7 = global::VL.Lib.Primitive.Float32Extensions.DivideScale(__float6, 
                                                                                  __float5);
            // bc of float imprecision, 7 was sometimes 6
            var __single7 = 0.01f;
            // Values within 0.01 below a whole number are lifted past it, so 6.995 becomes 7.005
            // and floors to 7.
            var __float8 = (float)__float7 + __single7;
            var __int323 = global::VL.Lib.Primitive.Float32Extensions.Floor(__float8);
            
            return __int323;
        }
        /// <summary>
        /// Float operations handed to Quantize: default value, floor, divide, multiply and
        /// greater-than, each a plain float operation.
        /// </summary>
        private struct __witness1__ : _CoreLibBasics_.Primitive.Advanced.Adaptive.IAdaptiveCreateDefault<System.Single>, _CoreLibBasics_.Math.Adaptive.IAdaptiveFloor_Float<System.Single>, _CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorDivide<System.Single>, _CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorMulitply<System.Single>, _CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorGreater<System.Single>
        {
            public void CreateDefault(out float Output)
            {
                var __single1 = global::VL.Core.CompilationHelper.DEFAULT<System.Single>();
                Output = __single1;
            }
            public Single Floor_Float(Single Input)
            {
                var __single1 = global::VL.Lib.Primitive.Float32Extensions.FloorFloat(Input);
                
                return __single1;
            }
            /// <summary>
            /// Float division, so a zero divisor yields infinity or NaN rather than an exception.
            /// </summary>
            public Single OperatorDivide(Single Input, Single Input_2)
            {
                var __single1 = (float)Input / Input_2;
                
                return __single1;
            }
            public Single OperatorMulitply(Single Input, Single Input_2)
            {
                var __single1 = Input * Input_2;
                
                return __single1;
            }
            public bool OperatorGreater(Single Input, Single Input_2)
            {
                var __boolean1 = Input > Input_2;
                
                return __boolean1;
            }
        }
    }
    #endregion Operations
}
