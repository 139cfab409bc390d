#pragma warning disable
namespace _Tilda_KeyframesClip_.VL.Tilda
{
    /// <summary>
    /// Node that cleans a keyframe list: sorts it by frame, keeps one keyframe per frame (the
    /// first one after sorting) and clamps each ease so that it stays between the neighbouring
    /// keyframes (ease-in not before the previous keyframe, or before frame 0 for the first;
    /// ease-out not past the next keyframe; neither below 0). Like the envelope's Sanitizer, the
    /// curve then always runs left to right.
    /// </summary>
    [global::VL.Core.ElementAttribute(PersistentId = "OGib7nnfTdXPnWg3b30MLt")]
    [global::System.Serializable]
    public class SanitizeKeyframes_OGib7nnfTdXPnWg3b30MLt : global::VL.Core.VLObject
    {
        /// <summary>
        /// Keyframes produced on the last Update; handed to GetBuilder as the buffer for the next
        /// Update's output.
        /// </summary>
        public global::VL.Lib.Collections.Spread<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R> __splicer__Keyframes;

        public SanitizeKeyframes_OGib7nnfTdXPnWg3b30MLt(global::VL.Core.NodeContext context, uint identity, global::VL.Lib.Collections.Spread<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R> __splicer__Keyframes) : base(context, identity)
        {
            this.__splicer__Keyframes = __splicer__Keyframes;
        }

        public SanitizeKeyframes_OGib7nnfTdXPnWg3b30MLt __With__(global::VL.Lib.Collections.Spread<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R> __splicer__Keyframes)
        {
            if (Context.IsImmutable)
                return
                    __splicer__Keyframes != this.__splicer__Keyframes ?
                        new SanitizeKeyframes_OGib7nnfTdXPnWg3b30MLt(Context, Identity, __splicer__Keyframes) :
                        this;
            this.__splicer__Keyframes = __splicer__Keyframes;
            return this;
        }

        [global::VL.Core.CompilerServices.CreateNewAttribute]
        public static SanitizeKeyframes_OGib7nnfTdXPnWg3b30MLt Create(global::VL.Core.NodeContext Node_Context)
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            return new SanitizeKeyframes_OGib7nnfTdXPnWg3b30MLt(Node_Context, global::VL.Core.VLObject.NewIdentity(), _VL_Collections_.Collections.Spread._Operations_.CreateDefault<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R>());
        }

        public SanitizeKeyframes_OGib7nnfTdXPnWg3b30MLt Update(global::VL.Lib.Collections.Spread<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R> Keyframe_In, out global::VL.Lib.Collections.Spread<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R> Keyframe_Out)
        {
            // Ascending sort keyed on the keyframe's frame; equal frames keep their input order.
            global::VL.Lib.Collections.Spread<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R> lSorted = global::VL.Lib.Collections.SpreadNodes.OrderBy<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R, int>(Keyframe_In, false, (global::System.Func<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R, int>)((global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R Arg_In) =>
            {
                Arg_In.GetFrame(out int lFrame);
                return lFrame;
            }));
            var lArray = lSorted.AsArray();
            global::VL.Core.CompilerServices.CollectionBuilders.SpreadBuilder<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R> lBuilder = global::VL.Core.CompilerServices.CollectionBuilders.GetBuilder<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R>(__splicer__Keyframes, 16);
            global::VL.Lib.Collections.Spread<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R> lResult;
            try
            {
                // Frame of the previous kept keyframe. It starts at 0, so the first keyframe's
                // ease-in does not reach before the clip start.
                int lPreviousFrame = 0;
                bool lHasPrevious = false;
                for (int i = 0; i < lArray.Length; i++)
                {
                    global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R lThis = lArray[i];
                    lThis.Split(out int lFrame, out int lEaseIn, out int lEaseOut, out global::VL.Lib.Collections.Spread<float> lValues);
                    // A second keyframe on an already kept frame is dropped.
                    if (lHasPrevious && lFrame == lPreviousFrame)
                        continue;

                    // The next keyframe with a different frame bounds the ease-out.
                    int lNextIndex = i + 1;
                    while (lNextIndex < lArray.Length)
                    {
                        lArray[lNextIndex].GetFrame(out int lCandidate);
                        if (lCandidate != lFrame)
                            break;
                        lNextIndex++;
                    }

                    // Ease-in between 0 and the distance to the previous keyframe. With the
                    // previous keyframe at 10, this one at 30 and an ease-in of 50, it becomes 20.
                    int lMaxEaseIn = global::System.Math.Max(lFrame - lPreviousFrame, 0);
                    int lNewEaseIn = global::System.Math.Min(global::System.Math.Max(lEaseIn, 0), lMaxEaseIn);
                    // Ease-out between 0 and the distance to the next keyframe; the last keyframe
                    // only gets the lower bound.
                    int lNewEaseOut = global::System.Math.Max(lEaseOut, 0);
                    if (lNextIndex < lArray.Length)
                    {
                        lArray[lNextIndex].GetFrame(out int lNextFrame);
                        lNewEaseOut = global::System.Math.Min(lNewEaseOut, lNextFrame - lFrame);
                    }

                    lBuilder.Add(lThis.__With__(lNewEaseIn, lNewEaseOut, lFrame, lValues));
                    lPreviousFrame = lFrame;
                    lHasPrevious = true;
                }
            }
            finally
            {
                lResult = lBuilder.Commit();
            }
            Keyframe_Out = lResult;
            // The committed keyframes are kept as state so the next Update can reuse their buffer.
            return this.__With__(lResult);
        }

        [global::VL.Core.CompilerServices.CreateDefaultAttribute]
        public static SanitizeKeyframes_OGib7nnfTdXPnWg3b30MLt CreateDefault()
        {
            return new SanitizeKeyframes_OGib7nnfTdXPnWg3b30MLt(global::VL.Core.NodeContext.Default, global::VL.Core.VLObject.NewIdentity(), _VL_Collections_.Collections.Spread._Operations_.CreateDefault<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R>());
        }
    }
}
