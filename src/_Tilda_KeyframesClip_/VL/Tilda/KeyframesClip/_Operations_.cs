/*
 * Resizes each keyframe in a sequence to one size and collects the results, in input order, into a
 * new spread.
 */
using System;
using System.Collections.Generic;
using VL.Core;
using VL.Core.CompilerServices;
using VL.Lib.Collections;
#pragma warning disable 1591
namespace _Tilda_KeyframesClip_.VL.Tilda.KeyframesClip
{
    [Serializable]
    [global::VL.Core.ElementAttribute(TracingId = 36751u)]
    public static class _Operations_
    {
        public static Spread<Keyframe_R> ResizeAll(
          IEnumerable<Keyframe_R> Input_In,
          int Size_In)
        {
            // The builder starts with no existing spread and room for 16 items. It grows as more
            // keyframes are added.
            CollectionBuilders.SpreadBuilder<Keyframe_R> builder = CollectionBuilders.GetBuilder<Keyframe_R>((Spread<Keyframe_R>)null, 16);
            Spread<Keyframe_R> spread;
            try
            {
                foreach (Keyframe_R input_R in Input_In)
                {
                    Keyframe_R keyframeR1 = input_R;
                    Keyframe_R keyframeR2 = keyframeR1.Resize(Size_In);
                    builder.Add(keyframeR2);
                }
            }
            finally
            {
                // Committing in finally means the builder is always released, even if enumeration
                // or a resize throws. The exception still reaches the caller.
                spread = builder.Commit();
            }
            return spread;
        }
    }
}
