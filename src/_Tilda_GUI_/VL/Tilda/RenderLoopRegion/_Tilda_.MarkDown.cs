/*
 * Maps an integer TC to a float by multiplying it by one view value read from the editor and
 * adding another; only those two of GetView's outputs take part.
 */
using System;

namespace _Tilda_GUI_.VL.Tilda.RenderLoopRegion
{
    #region Operations
    [Serializable]
    [global::VL.Core.ElementAttribute(TracingId = 38997U)]
    public static class _Operations_
    {
        public static Single ApplyView(int TC_In, 
                                       Editor_R Input_In)
        {   
            var __single1 = global::VL.Lib.Primitive.IntegerConversions.ToFloat32(TC_In);
            var __editor_R1 = Input_In.GetView(out var __single6, 
                                               out var __single2, 
                                               out var __single3, 
                                               out var __int321, 
                                               out var __single4, 
                                               out var __single5, 
                                               out var __vector21, 
                                               out var __boolean1);
            
            // The result is TC times the fifth GetView output plus the first; TC 100 with a factor
            // of 2 and an offset of -50 gives 150. The int-to-float conversion is exact only up to
            // 16,777,216 in magnitude.
            var __float1 = __single1 * __single4;
            var __float2 = (float)__float1 + __single6;
            
            return __float2;
        }
    }
    #endregion Operations
}
