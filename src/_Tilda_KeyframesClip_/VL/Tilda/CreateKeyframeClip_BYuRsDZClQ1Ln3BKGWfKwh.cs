/*
 * Adds a keyframe clip to a Tilda timeline and makes sure the clip's category exists on that
 * timeline. Update reads the timeline's category map, builds the clip in its own sub-context, adds
 * it with AddClip, and only if the category name was not a key in that map does it create a
 * category with a random color and add it. The instance keeps no state between calls, so Update
 * can be called any number of times on one object.
 */
namespace _Tilda_KeyframesClip_.VL.Tilda
{
    using System;
    using global::VL.Core;
    using global::VL.Core.CompilerServices;
    using _Tilda_Core_.VL.Tilda;
    
    
    [System.SerializableAttribute()]
    [ElementAttribute(TracingId = 56334, PersistentId = "BYuRsDZClQ1Ln3BKGWfKwh")]
    public class CreateKeyframeClip_BYuRsDZClQ1Ln3BKGWfKwh : VLObject
    {
        public CreateKeyframeClip_BYuRsDZClQ1Ln3BKGWfKwh(NodeContext context, uint identity) : 
                base(context, identity)
        {
        }
        
        public CreateKeyframeClip_BYuRsDZClQ1Ln3BKGWfKwh __With__()
        {
            if (this.Context.IsImmutable)
            {
                return this;
            }
            else
            {
                return this;
            }
        }
        
        [CreateNewAttribute()]
        public static CreateKeyframeClip_BYuRsDZClQ1Ln3BKGWfKwh Create(NodeContext Node_Context)
        {
            // Throws InsufficientExecutionStackException before construction if the stack is
            // nearly exhausted.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            return new CreateKeyframeClip_BYuRsDZClQ1Ln3BKGWfKwh(Node_Context, VLObject.NewIdentity());
        }
        
        public CreateKeyframeClip_BYuRsDZClQ1Ln3BKGWfKwh Update(TildaTimeline_C Timeline_In, string Name_In, int Startframe_In, int Y_In, int Duration_In, string Category_In)
        {
            var TimeLine_GetCategories_Timeline_In = Timeline_In;
            // The category map is captured before AddClip runs, so the missing-category test
            // reflects the timeline as it was on entry.
            var TimeLine_GetCategories_TimeLine_Out = TimeLine_GetCategories_Timeline_In.GetCategories(out var TimeLine_GetCategories_Categories_Out);
            var IndexOf_Value_In = Category_In;
            // True when the category name is already a key, so a name that is already present
            // never gets a second category.
            var IndexOf_Add_Out = TimeLine_GetCategories_Categories_Out.ContainsKey(IndexOf_Value_In);
            var KeyframesClip_Context = Context.CreateSubContext(56351);
            var Set_EndFrame_Out = 0;
            var Value_Out = 0;
            var Set_Color_Out = "";
            var Set_ImmutableDuration_Out = 0;
            // Duration_In is passed twice: once after Startframe_In and again as the last
            // argument, with the zero and empty-string values filling the remaining slots.
            var KeyframesClip_Create_Clip_Out = KeyframesClip_R.Create_(KeyframesClip_Context, Name_In, Y_In, Startframe_In, Duration_In, Set_EndFrame_Out, Value_Out, Set_Color_Out, Category_In, Set_ImmutableDuration_Out, Duration_In);
            IClip_I TimeLine_AddClip_Clip_In = KeyframesClip_Create_Clip_Out;
            var Not_IO = !IndexOf_Add_Out;
            var TimeLine_AddClip_Add_Out = Timeline_In.AddClip(TimeLine_AddClip_Clip_In);
            var CategoryMissing = Not_IO;            var Selection_AddCategory_In = (CategoryMissing);
            // Runs only for an unknown category name; a known name leaves the timeline's
            // categories unchanged.
            if (Selection_AddCategory_In)
            {
                var Noise_Max_In = 1F;
                var Noise_Random_Out = global::VL.Lib.Mathematics.Noise.Random(0F, Noise_Max_In);
                var Noise2_Max_In = 0.8F;
                var Noise2_Random_Out = global::VL.Lib.Mathematics.Noise.Random(0.6F, Noise2_Max_In);
                var HSL_From_A_In = 1F;
                // Hue is random in 0 to 1, saturation is 1 and lightness is random in 0.6 to 0.8,
                // so each new category gets a light, fully saturated color at full alpha.
                var HSL_From_Out = global::VL.Lib.ColorMath.ColorConversions.FromHSL(Noise_Random_Out, HSL_From_A_In, Noise2_Random_Out, 1F);
                var TildaCategory_R_Context = Context.CreateSubContext(56462);
                var TildaCategory_R_Create_Category_Out = TildaCategory_R.Create(TildaCategory_R_Context, Category_In, HSL_From_Out);
                var TimeLine_AddCategory_Add_In = TildaCategory_R_Create_Category_Out;
                var TimeLine_AddCategory_Add_Out = Timeline_In.AddCategory(TimeLine_AddCategory_Add_In);
            }
            else{
            }
            return this;
        }
        
        [CreateDefaultAttribute()]
        public static CreateKeyframeClip_BYuRsDZClQ1Ln3BKGWfKwh CreateDefault()
        {
            return new CreateKeyframeClip_BYuRsDZClQ1Ln3BKGWfKwh(NodeContext.Default, VLObject.NewIdentity());
        }
        
        public static CreateKeyframeClip_BYuRsDZClQ1Ln3BKGWfKwh __RunCreateKeyframeClip(CreateKeyframeClip_BYuRsDZClQ1Ln3BKGWfKwh Input_In)
        {
            var DefaultTimeline_Out = TildaTimeline_C.CreateDefault();
            var Input_Name_In = "New Keyframe Clip";
            var Input_Startframe_In = 0;
            var Input_Y_In = 0;
            var Input_Duration_In = 1000;
            var Input_Category_In = "Keyframe";
            // Runs one Update on a new default timeline: a clip "New Keyframe Clip" at frame 0,
            // row 0, lasting 1000 frames, in category "Keyframe", which a default timeline is then
            // given if it lacks it.
            var Input_Out = Input_In.Update(DefaultTimeline_Out, Input_Name_In, Input_Startframe_In, Input_Y_In, Input_Duration_In, Input_Category_In);
            return Input_Out;
        }
    }
}
