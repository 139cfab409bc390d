/*
 * Computes a fade level for a frame counter inside a timed clip: a ramp up after the clip's start
 * frame, a ramp down before its end, and a constant full value in between. Update derives the two
 * boundary frames from the start, duration and fade lengths, picks a branch for each boundary, and
 * writes the result to Fade_Out. The private __WITNESS__ struct supplies float arithmetic to the
 * generic MapClamp helper, and the static FullFadeValue is the plateau level shared by every
 * instance.
 */
using System;
using VL.Core;
using VL.Core.CompilerServices;
using VL.Lib.Primitive;

namespace _Tilda_vvvv_.VVVV.Tilda
{
    
    [Serializable]
    [Element(TracingId=4612, PersistentId="R73rirqxAnZNbcXocL06ny")]
    public class CalculateFade_R73rirqxAnZNbcXocL06ny : VLObject
    {
        
        public CalculateFade_R73rirqxAnZNbcXocL06ny(NodeContext context, uint identity) : 
                base(context, identity)
        {
        }
        
        public CalculateFade_R73rirqxAnZNbcXocL06ny __With__()
        {
            if (Context.IsImmutable)
            {
                return this;
            }
            else
            {
                return this;
            }
        }
        
        [CreateNew]
        public static CalculateFade_R73rirqxAnZNbcXocL06ny Create(NodeContext Node_Context)
        {
            // Throws InsufficientExecutionStackException instead of overflowing the stack when
            // creation is reached through deep recursion.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            return new CalculateFade_R73rirqxAnZNbcXocL06ny(Node_Context, NewIdentity());
        }
        
        /// <summary>
        /// Static and writable, so changing it alters the plateau for every instance; it is also
        /// the value returned when the frame lies in neither fade zone.
        /// </summary>
        [Element(TracingId=4797, PersistentId="RWx4EeM18YxLtbCWBJTXoo")]
        public static float FullFadeValue = 1;
        
        /// <summary>
        /// Example with Startframe 100, Duration 50, FadeIn 10, FadeOut 20 and End_Fade_Value 0:
        /// frame 105 gives 0.5 on the fade-in, frame 120 gives FullFadeValue, and frame 140 gives
        /// 0.5 on the fade-out.
        /// </summary>
        public CalculateFade_R73rirqxAnZNbcXocL06ny Update(int TC_In, int Startframe_In, int Duration_In, int FadeIn_In, int FadeOut_In, float End_Fade_Value_In, out float Fade_Out)
        {
            float @__var_aggregate_1;
            float @__var_aggregate_2;
            {
                // End frame of the clip (100 + 50 = 150 in the example).
                var @local_4 = (int)((Startframe_In + Duration_In));
                
                // The fade-out starts FadeOut frames before the end (150 - 20 = 130). The test is
                // inclusive, so every frame from this point onward, including frames past the end,
                // takes the fade-out branch.
                var @local_5 = (int)((@local_4 - FadeOut_In));
                var @__var_T_5 = TC_In >= @local_5;
                // The fade-in ends FadeIn frames after the start (100 + 10 = 110). Every earlier
                // frame, including frames before Startframe, takes the fade-in branch.
                var @local_6 = (int)((Startframe_In + FadeIn_In));
                var @__var_T_6 = TC_In <= @local_6;
                var @local_1 = FullFadeValue;
                if (@__var_T_6)
                {
                    var @local_2 = VL.Lib.Primitive.IntegerConversions.ToFloat32(@local_6);var @local_3 = VL.Lib.Primitive.IntegerConversions.ToFloat32(TC_In);var @local_7 = VL.Lib.Primitive.IntegerConversions.ToFloat32(Startframe_In);
                    var @local_9 = 0f;
                    var @local_10 = 1f;
                    // Maps TC from Startframe..fade-in end onto 0..1, clamped, so frames before
                    // the start give 0 and frame 105 gives 0.5.
                    var @__var_T_8 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.MapClamp<__WITNESS__,float>(@local_3, @local_7, @local_2, @local_9, @local_10);
                    @__var_aggregate_1 = @__var_T_8;
                }
                else
                {
                    @__var_aggregate_1 = @local_1;
                }
                // The fade-out is checked second and replaces the fade-in result. When the two
                // zones overlap (short clips or long fades), the fade-out value wins.
                if (@__var_T_5)
                {
                    var @local_11 = VL.Lib.Primitive.IntegerConversions.ToFloat32(TC_In);
                    var @local_12 = VL.Lib.Primitive.IntegerConversions.ToFloat32(@local_5);
                    var @local_13 = VL.Lib.Primitive.IntegerConversions.ToFloat32(@local_4);
                    var @local_14 = 1f;
                    // Ramps from 1, not from the current fade-in value, down to End_Fade_Value,
                    // clamped, so frames past the end hold End_Fade_Value.
                    var @__var_T_12 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.MapClamp<__WITNESS__,float>(@local_11, @local_12, @local_13, @local_14, End_Fade_Value_In);
                    @__var_aggregate_2 = @__var_T_12;
                }
                else
                {
                    // Outside the fade-out zone, the fade-in result or FullFadeValue passes
                    // through unchanged.
                    @__var_aggregate_2 = @__var_aggregate_1;
                }
                Fade_Out = @__var_aggregate_2;
            }
            
            return this;
        }
        
        [CreateDefault]
        public new static CalculateFade_R73rirqxAnZNbcXocL06ny CreateDefault()
        {
            return new CalculateFade_R73rirqxAnZNbcXocL06ny(NodeContext.Default, NewIdentity());
        }
        
        public static CalculateFade_R73rirqxAnZNbcXocL06ny __RunCalculateFade(CalculateFade_R73rirqxAnZNbcXocL06ny Input_In)
        {
            var @__slot_Input_TC_In = 0;
            var @__slot_Input_Startframe_In = 0;
            var @__slot_Input_Duration_In = 0;
            var @__slot_Input_FadeIn_In = 0;
            var @__slot_Input_FadeOut_In = 0;
            // Runs a single Update with all frame inputs at 0 and an end fade of 2, and discards
            // the computed fade.
            var @__slot_Input_End_Fade_Value_In = 2f;
            var @__slot_Input_Fade_Out_Out = default(float);
            {
                Input_In.Update(@__slot_Input_TC_In, @__slot_Input_Startframe_In, @__slot_Input_Duration_In, @__slot_Input_FadeIn_In, @__slot_Input_FadeOut_In, @__slot_Input_End_Fade_Value_In, out @__slot_Input_Fade_Out_Out);
            }
            
            return Input_In;
        }
        
        /// <summary>
        /// Implements the operator interfaces that the generic range helpers require, so MapClamp
        /// and Clamp_UnitRange can work on float values.
        /// </summary>
        private struct __WITNESS__ : _CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorMinus<float>, _CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorMulitply<float>, _CoreLibBasics_.Math.Ranges.Adaptive.IAdaptiveClamp_UnitRange<float>, _CoreLibBasics_.Math.Adaptive.IAdaptiveOne<float>, _CoreLibBasics_.Math.Adaptive.IAdaptiveZero<float>, _CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorLess<float>, _CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorPlus<float>, _CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorDivide<float>
        {
            public float OperatorMinus(float Input, float Input_2)
            {
                var Minus_Out = Input - Input_2;
                return Minus_Out;
            }
            
            public float OperatorMulitply(float Input, float Input_2)
            {
                var Bang_Out = Input * Input_2;
                return Bang_Out;
            }
            
            public float Clamp_UnitRange(float Input)
            {
                // Delegates to the generic clamp and passes this struct as its own witness, so the
                // generic code reaches Zero, One and OperatorLess defined below.
                var Clamp_Float_Unit_Out = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Clamp_UnitRange<__WITNESS__,float>(Input);
                return Clamp_Float_Unit_Out;
            }
            
            public void One(out float One)
            {
                var One_Out = Float32Extensions.One;
                One = One_Out;
            }
            
            public void Zero(out float Zero)
            {
                var Zero_Out = Float32Extensions.Zero;
                Zero = Zero_Out;
            }
            
            public bool OperatorLess(float Input, float Input_2)
            {
                var Less_Out = Input < Input_2;
                return Less_Out;
            }
            
            public float OperatorPlus(float Input, float Input_2)
            {
                var Plus_Out = Input + Input_2;
                return Plus_Out;
            }
            
            public float OperatorDivide(float Input, float Input_2)
            {
                var Divide_Out = Input / Input_2;
                return Divide_Out;
            }
        }
    }
}
