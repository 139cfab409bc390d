/*
 * Recategorises timeline clips that lie strictly inside a frame window and carry a given category,
 * and remembers which clips were matched. Update reads the clips and a TC value from the timeline,
 * filters and recategorises clips only when Change_In is true, and otherwise reports the clips
 * remembered from the last change. The remembered spread lives in Clips and is replaced through
 * __With__, which copies the node in an immutable context and mutates it otherwise. Create and
 * CreateDefault both start with an empty spread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VL.Core;
using VL.Lib.Basics.Resources;
using VL.Lib.Collections;
using _Tilda_Core_.VL.Tilda;
using VL.Lib.Primitive;

namespace _Tilda_vvvv_.VVVV.Tilda
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using System.Linq;
    using System.Reactive;
    using System.Windows.Forms;

    [System.Serializable]
    [Element(TracingId = 1350u, PersistentId = "CFNsZ40Om4KORGH1W3yizn")]
    public class ChangeCategoryForSelectedClips_CFNsZ40Om4KORGH1W3yizn : VLObject
    {
        /// <summary>
        /// Holds the clips matched by the most recent Update with Change_In true; it is empty until
        /// then and is reported again by every Update that makes no change.
        /// </summary>
        [Element(TracingId = 1920u, PersistentId = "J49lxTppIKOM6cLj1uqPPu")]
        public global::VL.Lib.Collections.Spread<global::_Tilda_Core_.VL.Tilda.IClip_I> Clips;

        public ChangeCategoryForSelectedClips_CFNsZ40Om4KORGH1W3yizn(NodeContext context, uint identity, global::VL.Lib.Collections.Spread<global::_Tilda_Core_.VL.Tilda.IClip_I> Clips) : base(context, identity)
        {
            this.Clips = Clips;
        }

        public ChangeCategoryForSelectedClips_CFNsZ40Om4KORGH1W3yizn __With__(global::VL.Lib.Collections.Spread<global::_Tilda_Core_.VL.Tilda.IClip_I> Clips)
        {
            // In an immutable context, passing the same spread reference returns this instance
            // unchanged, while a different reference yields a new node with the same context and
            // identity.
            if (Context.IsImmutable)
                return ((object)Clips == (object)(this.Clips)) ? this : new ChangeCategoryForSelectedClips_CFNsZ40Om4KORGH1W3yizn(Context, Identity, Clips);
            else
            {
                this.Clips = Clips;
                return this;
            }
        }

        [VL.Core.CompilerServices.CreateNew]
        public static ChangeCategoryForSelectedClips_CFNsZ40Om4KORGH1W3yizn Create(NodeContext Node_Context)
        {
            // Throws InsufficientExecutionStackException when the stack is nearly exhausted,
            // before any node is built.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            return new ChangeCategoryForSelectedClips_CFNsZ40Om4KORGH1W3yizn(Node_Context, VLObject.NewIdentity(), global::VL.Lib.Collections.Spread<global::_Tilda_Core_.VL.Tilda.IClip_I>.Empty);
        }

        public ChangeCategoryForSelectedClips_CFNsZ40Om4KORGH1W3yizn Update(
            global::_Tilda_Core_.VL.Tilda.TildaTimeline_C Timeline_In,
            string Category_In,
            int StartFrame_In,
            int EndFrame_In,
            string NewCategory_In,
            bool Change_In,
            out int Count_Out,
            out int TC_Out)
        {

            var SPLIT_1_I_3 = Timeline_In;
            // Element_3 is the timeline that SetClip is later called on, and SPREAD_1 is the clip
            // spread that the filter reads.
            var Element_3 = SPLIT_1_I_3.GetClips(out var Clips_1, out var SPREAD_1);
            var SPREAD_2 = Clips;
            VL.Lib.Collections.Spread<global::_Tilda_Core_.VL.Tilda.IClip_I> LET_1_I;
            if (Change_In)
            {
                var SELECT_5_I_1 = global::VL.Lib.Collections.SpreadNodes.Where<global::_Tilda_Core_.VL.Tilda.IClip_I>(SPREAD_1, (Arg_1_In, Arg_2_In) =>
                {
                    string Name_0 = default;
                    System.Guid ID_0 = default;
                    int Layer_0 = default, StartFrame_0 = default, Duration_0 = default, Trim_In_0 = default, Trim_Out_0 = default;
                    string FXKernel_0 = default, Category_0 = default;
                    int Endframe_0 = default, Absolute_Endframe_0 = default;
                    Arg_1_In.Split(out Name_0, out ID_0, out Layer_0, out StartFrame_0, out Duration_0, out Trim_In_0, out Trim_Out_0, out FXKernel_0, out Category_0, out Endframe_0, out Absolute_Endframe_0);
                    // Both bounds are strict. With StartFrame_In 0 and EndFrame_In 100, a clip
                    // starting at 20 with duration 30 ends at 50 and matches, while a clip
                    // starting at 0 or ending at 100 does not. The category comparison is ordinal
                    // and case-sensitive.
                    return StartFrame_In < StartFrame_0 && EndFrame_In > (StartFrame_0 + Duration_0) && Category_0 == Category_In;
                });

                LET_1_I = SELECT_5_I_1;

                // Iterates over the matched clips as an array; each one gets NewCategory_In and is
                // passed to SetClip on the timeline.
                foreach (var CLIP_4 in global::VL.Core.CompilerServices.CollectionExtensions.AsArray<global::_Tilda_Core_.VL.Tilda.IClip_I>(SELECT_5_I_1))
                {
                    _Tilda_Core_.VL.Tilda.IClip_I Output = CLIP_4.SetCategory(NewCategory_In);

                    _Tilda_Core_.VL.Tilda.TildaTimeline_C SPREAD_3 = Element_3.SetClip(Output);
                }

            }
            else
            {
                // Without Change_In, no clip is recategorised and the previously stored matches
                // are kept.
                LET_1_I = SPREAD_2;
            }

            // Count_Out is the number of matched clips, so between changes it keeps reporting the
            // count from the last change.
            var Element_4 = LET_1_I.Count;
            // TC comes from the timeline returned by GetClips and is read after any SetClip calls.
            var Element_6 = Element_3.GetTC(out var TC_1);
            Count_Out = Element_4;
            TC_Out = TC_1;

            // Stores the chosen spread so that later updates without a change report it.
            return __With__(
                 LET_1_I
                );
        }

        // Create with default value
        [VL.Core.CompilerServices.CreateDefault]
        public static global::_Tilda_vvvv_.VVVV.Tilda.ChangeCategoryForSelectedClips_CFNsZ40Om4KORGH1W3yizn CreateDefault()
        {
            // Uses NodeContext.Default rather than a caller's context, with a fresh identity and
            // no clips.
            return new global::_Tilda_vvvv_.VVVV.Tilda.ChangeCategoryForSelectedClips_CFNsZ40Om4KORGH1W3yizn(
                global::VL.Core.NodeContext.Default,
                global::VL.Core.VLObject.NewIdentity(),
                 global::VL.Lib.Collections.Spread<global::_Tilda_Core_.VL.Tilda.IClip_I>.Empty);

        }

        public static global::_Tilda_vvvv_.VVVV.Tilda.ChangeCategoryForSelectedClips_CFNsZ40Om4KORGH1W3yizn __RunChangeCategoryForSelectedClips(global::_Tilda_vvvv_.VVVV.Tilda.ChangeCategoryForSelectedClips_CFNsZ40Om4KORGH1W3yizn Input_In)
        {
            var ResultX_0 = Input_In;
            var __Input0 = _Tilda_Core_.VL.Tilda.TildaTimeline_C.CreateDefault();
            var __Input1 = "";
            var __Input2 = 0;
            var __Input3 = 0;
            var __Input4 = "";
            // With Change_In false and a default timeline, this run only reports the stored clips,
            // and both out values are discarded.
            var __Input5 = false;

            var Result = ResultX_0.Update(__Input0, __Input1, __Input2, __Input3, __Input4, __Input5, out int Count_Out, out int TC_Out);

            return Result;
        }
    }
}
