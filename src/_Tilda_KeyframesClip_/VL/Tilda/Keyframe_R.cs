/*
 * Represents one animation keyframe as an immutable record: a frame number, ease-in and ease-out
 * lengths, and a spread of float values. Every setter passes its new field values through
 * __With__. That method returns the same instance when nothing changed and otherwise builds a new
 * one that keeps the context and identity. Getters hand values out through out parameters and also
 * return this, so calls can be chained. Instances come from Create, from __Create__ with all-zero
 * fields, or from a default instance that is cached on first use.
 */
namespace _Tilda_KeyframesClip_.VL.Tilda
{
    using global::System;
    using global::System.Collections.Generic;
    
    using global::VL.Core;
    using global::VL.Core.CompilerServices;
    
    [System.SerializableAttribute()]
    [global::VL.Core.ElementAttribute(TracingId=(40677u), PersistentId="VHWtP7mxUh8MpLrAPILU1R", IsImmutable=true)]
    public class Keyframe_R : global::VL.Core.VLObject
    {
        
        [global::VL.Core.ElementAttribute(TracingId=(40687u), PersistentId="IaaLKCm4L0nMfpK4f15Wdz")]
        public int EaseIn;
        
        [global::VL.Core.ElementAttribute(TracingId=(40690u), PersistentId="S0016R5P7SHNCMorVvN0x9")]
        public int EaseOut;
        
        [global::VL.Core.ElementAttribute(TracingId=(40684u), PersistentId="MmTwMOrd3ihP6RH2hPeBNb")]
        public int Frame;
        
        [global::VL.Core.ElementAttribute(TracingId=(40745u), PersistentId="GhUd7i9ExspQGSVcD1QiHm")]
        public global::VL.Lib.Collections.Spread<float> Values;
        
        /// <summary>
        /// The context is always marked immutable here, whatever the caller passes, so __With__
        /// takes its copy-on-change branch for instances built by this constructor.
        /// </summary>
        public Keyframe_R(global::VL.Core.NodeContext context, uint identity, int EaseIn, int EaseOut, int Frame, global::VL.Lib.Collections.Spread<float> Values) : 
                base(context.WithIsImmutable(true), identity)
        {
            this.EaseIn = EaseIn;
            this.EaseOut = EaseOut;
            this.Frame = Frame;
            this.Values = Values;
        }
        
        public Keyframe_R __With__(int EaseIn, int EaseOut, int Frame, global::VL.Lib.Collections.Spread<float> Values)
        {
            // Immutable instances are copied on change; a mutable context has its fields
            // overwritten in place and the same object returned.
            if (this.Context.IsImmutable)
            {
                // Values is compared by reference, not by content, so passing an equal but
                // distinct spread still yields a new instance. Returning this when all four fields
                // match lets callers detect "no change" by reference equality.
                return (EaseIn == this.EaseIn 
                            && (EaseOut == this.EaseOut 
                            && (Frame == this.Frame 
                            && ((object)(Values) == (object)this.Values))))
                            ? this
                            : new Keyframe_R(this.Context, this.Identity, EaseIn, EaseOut, Frame, Values);
            }
            else
            {
                this.EaseIn = EaseIn;
                this.EaseOut = EaseOut;
                this.Frame = Frame;
                this.Values = Values;
                return this;
            }
        }
        
        public static Keyframe_R Create(global::VL.Core.NodeContext Node_Context, int Frame_In, int EaseIn_In, int EaseOut_In, global::VL.Lib.Collections.Spread<float> Values_In)
        {
            // Throws InsufficientExecutionStackException if the stack is nearly exhausted, instead
            // of overflowing during deep recursive creation.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            return new Keyframe_R(Node_Context, global::VL.Core.VLObject.NewIdentity(), EaseIn_In, EaseOut_In, Frame_In, Values_In);
        }
        
        public Keyframe_R Update()
        {
            return this;
        }
        
        /// <summary>
        /// Returns all four fields at once and returns this unchanged, for chaining.
        /// </summary>
        public Keyframe_R Split(out int Frame_Out, out int EaseIn_Out, out int EaseOut_Out, out global::VL.Lib.Collections.Spread<float> Values_Out)
        {
            int EaseOut0 = this.EaseOut;
            int Frame0 = this.Frame;
            global::VL.Lib.Collections.Spread<float> Values0 = this.Values;
            int EaseIn0 = this.EaseIn;
            Frame_Out = Frame0;
            EaseIn_Out = EaseIn0;
            EaseOut_Out = EaseOut0;
            Values_Out = Values0;
            return this;
        }
        
        public Keyframe_R SetFrame(int Frame_In)
        {
            return this.__With__(this.EaseIn, this.EaseOut, Frame_In, this.Values);
        }
        
        public Keyframe_R SetEaseIn(int EaseIn_In)
        {
            int EaseIn_min2 = 0;
            // Clamps negative ease lengths to zero: -3 becomes 0, 4 stays 4. The witness supplies
            // the > comparison that the generic Max needs.
            int EaseIn0 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Max<Keyframe_R.__WITNESS__, int>(EaseIn_In, EaseIn_min2);
            return this.__With__(EaseIn0, this.EaseOut, this.Frame, this.Values);
        }
        
        public Keyframe_R SetEaseOut(int EaseOut_In)
        {
            int EaseOut_min2 = 0;
            // Same zero floor as SetEaseIn, applied to EaseOut.
            int EaseOut0 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Max<Keyframe_R.__WITNESS__, int>(EaseOut_In, EaseOut_min2);
            return this.__With__(this.EaseIn, EaseOut0, this.Frame, this.Values);
        }
        
        public Keyframe_R GetEaseInFrame(out int EaseInFrames_Out)
        {
            int Frame0 = this.Frame;
            int EaseIn0 = this.EaseIn;
            int EaseInFrame;
            // Converts the relative ease-in length into an absolute frame: Frame 20 with EaseIn 5
            // gives 15.
            EaseInFrame = (Frame0 - EaseIn0);
            EaseInFrames_Out = EaseInFrame;
            return this;
        }
        
        public Keyframe_R GetEaseOutFrame(out int EaseOutFrames_Out)
        {
            int EaseOut0 = this.EaseOut;
            int Frame0 = this.Frame;
            int EaseOutFrame;
            // Absolute end of the ease-out: Frame 20 with EaseOut 5 gives 25.
            EaseOutFrame = (Frame0 + EaseOut0);
            EaseOutFrames_Out = EaseOutFrame;
            return this;
        }
        
        public Keyframe_R GetFrame(out int Frame_Out)
        {
            int Frame0 = this.Frame;
            Frame_Out = Frame0;
            return this;
        }
        
        public Keyframe_R Resize(int Size_In)
        {
            global::VL.Lib.Collections.Spread<float> Values0 = this.Values;
            global::System.Func<float> Values_default2;
            // Any slots the resize adds are filled with 0 from this factory.
            Values_default2 = () => 0f;
            global::VL.Lib.Collections.Spread<float> Values1;
            Values1 = global::VL.Lib.Collections.SpreadNodes.Resize<float>(Values0, Size_In, Values_default2);
            return this.__With__(this.EaseIn, this.EaseOut, this.Frame, Values1);
        }
        
        public Keyframe_R SetValues(global::VL.Lib.Collections.Spread<float> Values_In)
        {
            return this.__With__(this.EaseIn, this.EaseOut, this.Frame, Values_In);
        }
        
        public Keyframe_R GetValues(out global::VL.Lib.Collections.Spread<float> Values_Out)
        {
            global::VL.Lib.Collections.Spread<float> Values0 = this.Values;
            Values_Out = Values0;
            return this;
        }
        
        public Keyframe_R OffsetKeyframe(int Frame_Offset_In)
        {
            int EaseIn0 = this.EaseIn;
            int Frame0 = this.Frame;
            int EaseIn1 = (Frame0 - EaseIn0);
            int EaseIn2 = (EaseIn1 + Frame_Offset_In);
            int EaseOut0 = this.EaseOut;
            int EaseOut1 = (Frame0 + EaseOut0);
            int EaseOut2 = (EaseOut1 + Frame_Offset_In);
            // The keyframe's own frame moves by the offset: frame 10 with offset 5 becomes 15.
            int Frame1 = (Frame0 + Frame_Offset_In);
            return this.__With__(EaseIn2, EaseOut2, Frame1, this.Values);
        }
        
        [CreateDefault()]
        public static Keyframe_R CreateDefault()
        {
            // Builds the default on the first call and then returns that one shared instance on
            // every later call.
            return __DEFAULT__ ?? (__DEFAULT__ = CreateDefaultInstance());
        }
        
        private static Keyframe_R __DEFAULT__;
        
        [CreateNew()]
        public static Keyframe_R __Create__(global::VL.Core.NodeContext Node_Context_In)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            // A new keyframe starts at frame 0 with no easing.
            int Frame_In0 = 0;
            int EaseIn_In1 = 0;
            int EaseOut_In2 = 0;
            // Every instance made here shares the single static default spread instead of
            // allocating its own.
            global::VL.Lib.Collections.Spread<float> Values_In3 = Keyframe_R.__Values5;
            Keyframe_R @return = Keyframe_R.Create(Node_Context_In, Frame_In0, EaseIn_In1, EaseOut_In2, Values_In3);
            return @return;
        }
        
        private static global::VL.Lib.Collections.Spread<float> __Values5 = _VL_Collections_.Collections.Spread._Operations_.CreateDefault<float>();
        
        internal static Keyframe_R CreateDefaultInstance()
        {
            // Unlike __Create__, this uses the default node context and its own freshly created
            // default spread.
            return new Keyframe_R(global::VL.Core.NodeContext.Default, global::VL.Core.VLObject.NewIdentity(), 0, 0, 0, _VL_Collections_.Collections.Spread._Operations_.CreateDefault<float>());
        }
        
        /// <summary>
        /// Stateless comparison object passed as a type argument, so the generic Max can compare
        /// ints through it.
        /// </summary>
        private struct __WITNESS__ : _CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorGreater<int>
        {
            
            public bool OperatorGreater(int Input, int Input_2)
            {
                bool Result_ = (Input > Input_2);
                return Result_;
            }
        }
    }
}
