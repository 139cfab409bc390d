/*
 * Adds a new envelope clip to a Tilda timeline and gives the clip's category a colour if the
 * timeline does not have that category yet. Create or CreateDefault builds the node, and Update
 * does all the work on each call. Update reads the timeline's categories, builds the clip and
 * registers any missing category before adding the clip. The class declares no fields, so nothing
 * carries over between calls.
 */
using System;
using System.Runtime.CompilerServices;
using VL.Core;
using VL.Core.CompilerServices;
using VL.Lib.Mathematics;
using VL.Lib.ColorMath;
using _Tilda_Core_.VL.Tilda;


namespace _Tilda_EnvelopeClip_.VL.Tilda
{
    [Serializable]
    [Element(TracingId = 35928u, PersistentId = "Ku7ztSHDcY1NDPpoBG29Qj")]
    public class CreateEnvelopeClip_Ku7ztSHDcY1NDPpoBG29Qj : VLObject
    { 
        public CreateEnvelopeClip_Ku7ztSHDcY1NDPpoBG29Qj(NodeContext context, 
                uint identity)
            : base(context, identity)
        {
        }
        /// <summary>
        /// Both branches return the same instance, since this class declares no fields of its own
        /// that would need copying.
        /// </summary>
        public CreateEnvelopeClip_Ku7ztSHDcY1NDPpoBG29Qj __With__()
        {
            if (Context.IsImmutable)
            {
                return this;
            }
            
            {
                return this;
            }
        }
        
        [CreateNew]
        public static CreateEnvelopeClip_Ku7ztSHDcY1NDPpoBG29Qj Create(NodeContext Node_Context)
        {
            RuntimeHelpers.EnsureSufficientExecutionStack();
            return new CreateEnvelopeClip_Ku7ztSHDcY1NDPpoBG29Qj(Node_Context, NewIdentity());
        }
        public CreateEnvelopeClip_Ku7ztSHDcY1NDPpoBG29Qj Update(TildaTimeline_C Timeline_In,
    string Name_In,
    int Startframe_In,
    int Y_In,
    int Duration_In,
    string Category_In)
        {
            ((TildaTimeline_C)Timeline_In).GetCategories(out var categories_Out);
            // Each created object gets its own sub-context, keyed by a fixed id.
            var node_35946 = Context.CreateSubContext(35946u);
            var clip_EnvelopeClip_Create = EnvelopeClip_R.Create_(node_35946,
                Name_In,
                Y_In,
                Startframe_In,
                Duration_In,
                0,
                0,
                "",
                Category_In,
                0,
                Duration_In);

            IClip_I clip_Out = clip_EnvelopeClip_Create;
            // Categories are read before the clip is built, and this check stops a second category
            // with the same name being added.
            if (!(categories_Out.ContainsKey(Category_In)))
            {
                
                // The random hue is anywhere on the wheel, and lightness is held between 0.6 and
                // 0.8 at full saturation and alpha.
                var noise_Random_FP_75048890 = Noise.Random(0f, 1f);
                var noise_Random_FP_1365273963 = Noise.Random(0.6f, 0.8f);
                
                var colorConversions_FromHSL_0_0_1_1_196406084 = ColorConversions.FromHSL((float)noise_Random_FP_75048890, 1f, (float)noise_Random_FP_1365273963, 1f);
                var node_36012 = Context.CreateSubContext(36012u);
                var category_TildaCategory_Create = TildaCategory_R.Create(node_36012,
                    Category_In,
                    colorConversions_FromHSL_0_0_1_1_196406084);

                var addCategory_TildaCategory_Out = ((TildaTimeline_C)Timeline_In).AddCategory((TildaCategory_R)category_TildaCategory_Create);
            }
            // The category is already registered at this point, so the clip is added under a
            // category that exists.
            var addClip_Clip_1_Out = ((TildaTimeline_C)Timeline_In).AddClip((IClip_I)clip_Out);
            return this;
        }
        
        [CreateDefault]
        public static CreateEnvelopeClip_Ku7ztSHDcY1NDPpoBG29Qj CreateDefault()
        {
            return new CreateEnvelopeClip_Ku7ztSHDcY1NDPpoBG29Qj(NodeContext.Default, NewIdentity());
        }

        /// <summary>
        /// Runs Update once on a fresh default timeline, adding a 1000-frame clip at frame 0 in the
        /// "Envelope" category.
        /// </summary>
        public static CreateEnvelopeClip_Ku7ztSHDcY1NDPpoBG29Qj __RunCreateEnvelopeClip(CreateEnvelopeClip_Ku7ztSHDcY1NDPpoBG29Qj Input_In)
        {
            var timeline_Create = TildaTimeline_C.CreateDefault();
            var input_Name = "New Envelope Clip";
            var input_Startframe = 0;
            var input_Y = 0;
            var input_Duration = 1000;
            var input_Category = "Envelope";
            var updateResult = Input_In.Update(timeline_Create,input_Name,input_Startframe,input_Y,input_Duration,input_Category);
            return updateResult;
        }
    }
}
