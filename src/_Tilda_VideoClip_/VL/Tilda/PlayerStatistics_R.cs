/*
 * Holds a snapshot of playback figures and derives from them how many whole loops and how many
 * frames within the current loop remain, along with second-based versions of these figures. Create
 * fixes Framebase, the cache flag and the directory's frame total, and leaves the other figures at
 * zero. Update then takes the current frame, the remaining frames and the loop length, splits the
 * remainder into loops, and returns a record through __With__. __With__ reuses the instance when
 * nothing changed and copies it otherwise. Split reads the fields back as integers and
 * SplitInSeconds divides them by Framebase; both return the instance unchanged, so calls chain as
 * __RunPlayerStatistics shows.
 */
using System;
using VL.Core;
using VL.Core.CompilerServices;
using VL.Lib.Animation;
using VL.Lib.Basics.Resources;
using VL.Lib.Collections;
using VL.Lib.Control;
using VL.Lib.IO;
using VL.Lib.Mathematics;

namespace _Tilda_VideoClip_.VL.Tilda
{
    [System.Serializable]
    [Element(TracingId = 68992u, PersistentId = "TiDInQ8UBBtO3w3Uiy8Jnp", IsImmutable = true)]
    public class PlayerStatistics_R : VLObject
    {
        [Element(TracingId = 69003u, PersistentId = "LHHIJaW6gZqOUY7UjoaHlU")]
        public int Currentframe;
        
        [Element(TracingId = 69045u, PersistentId = "MCfZdCWVjOnQACjseFUh9W", Name = "Directory was cached")]
        public bool Directory_was_cached;
        
        [Element(TracingId = 69406u, PersistentId = "JdkifcMumAZQPfp9hvVmlj")]
        public int Framebase;
        
        [Element(TracingId = 69073u, PersistentId = "NjXrxeRe6JZNqemhlbu6ye", Name = "Loop Length")]
        public int Loop_Length;
        
        /// <summary>
        /// Stored as a float because Update computes it as a fraction times the loop length; Split
        /// converts it to an int on the way out.
        /// </summary>
        [Element(TracingId = 69253u, PersistentId = "F6IGAhVzjI1QM93s5rAA6K", Name = "Remaining Frames in Loop")]
        public float Remaining_Frames_in_Loop;
        
        [Element(TracingId = 69261u, PersistentId = "HTSX6iTXX8lMXcWSnJMuBW", Name = "Remaining Loops")]
        public int Remaining_Loops;
        
        /// <summary>
        /// Holds the value exactly as passed to Update, so the -1 marker for an unknown remainder
        /// is stored unchanged.
        /// </summary>
        [Element(TracingId = 69008u, PersistentId = "FBsm9tnfxzLP2bMmv0BAYt", Name = "Remaining Total Frames")]
        public int Remaining_Total_Frames;
        
        [Element(TracingId = 69063u, PersistentId = "QxKiqPkwivFNEl5KEMGdXM")]
        public int TotalFramesInDirectory;
        
        /// <summary>
        /// The base receives context.WithIsImmutable(true), so every instance is built with an
        /// immutable context, whatever context the caller supplies.
        /// </summary>
        public PlayerStatistics_R(NodeContext context,
                                  uint identity,
                                  int Currentframe,
                                  bool Directory_was_cached,
                                  int Framebase,
                                  int Loop_Length,
                                  float Remaining_Frames_in_Loop,
                                  int Remaining_Loops,
                                  int Remaining_Total_Frames,
                                  int TotalFramesInDirectory) : base(context.WithIsImmutable(true), identity)
        {
            this.Currentframe = Currentframe;
            this.Directory_was_cached = Directory_was_cached;
            this.Framebase = Framebase;
            this.Loop_Length = Loop_Length;
            this.Remaining_Frames_in_Loop = Remaining_Frames_in_Loop;
            this.Remaining_Loops = Remaining_Loops;
            this.Remaining_Total_Frames = Remaining_Total_Frames;
            this.TotalFramesInDirectory = TotalFramesInDirectory;
        }
        
        /// <summary>
        /// With an immutable context, this compares all eight values and returns this when they all
        /// match; otherwise it builds a copy that keeps the same Context and Identity. The mutable
        /// branch overwrites the fields in place. Remaining_Frames_in_Loop is compared with float
        /// ==, and NaN never equals itself, so a NaN there always produces a new instance.
        /// </summary>
        public PlayerStatistics_R __With__(int Currentframe,
                                           bool Directory_was_cached,
                                           int Framebase,
                                           int Loop_Length,
                                           float Remaining_Frames_in_Loop,
                                           int Remaining_Loops,
                                           int Remaining_Total_Frames,
                                           int TotalFramesInDirectory)
        {
            if (Context.IsImmutable)
            {
                return (Currentframe == this.Currentframe &&
                        Directory_was_cached == this.Directory_was_cached &&
                        Framebase == this.Framebase &&
                        Loop_Length == this.Loop_Length &&
                        Remaining_Frames_in_Loop == this.Remaining_Frames_in_Loop &&
                        Remaining_Loops == this.Remaining_Loops &&
                        Remaining_Total_Frames == this.Remaining_Total_Frames &&
                        TotalFramesInDirectory == this.TotalFramesInDirectory ? this : 
                            new PlayerStatistics_R(Context,
                                                   Identity,
                                                   Currentframe,
                                                   Directory_was_cached,
                                                   Framebase,
                                                   Loop_Length,
                                                   Remaining_Frames_in_Loop,
                                                   Remaining_Loops,
                                                   Remaining_Total_Frames,
                                                   TotalFramesInDirectory));
            }
            else
            {
                this.Currentframe = Currentframe;
                this.Directory_was_cached = Directory_was_cached;
                this.Framebase = Framebase;
                this.Loop_Length = Loop_Length;
                this.Remaining_Frames_in_Loop = Remaining_Frames_in_Loop;
                this.Remaining_Loops = Remaining_Loops;
                this.Remaining_Total_Frames = Remaining_Total_Frames;
                this.TotalFramesInDirectory = TotalFramesInDirectory;
                return this;
            }
        }
        
        /// <summary>
        /// Loop and remaining figures start at zero and only get real values once Update runs.
        /// </summary>
        public static PlayerStatistics_R Create(NodeContext Node_Context, 
                                                int Framebase_In,  
                                                bool Directory_was_cached_In, 
                                                int TotalFramesInDirectory_In)
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            return new PlayerStatistics_R(Node_Context,
                                          NewIdentity(),
                                          0,
                                          Directory_was_cached_In,
                                          Framebase_In,
                                          0,
                                          0F,
                                          0,
                                          0,
                                          TotalFramesInDirectory_In);
        }
        
        public PlayerStatistics_R Update(int Currentframe_In,
                                         int Remaining_Total_Frames_In,
                                         int Loop_Length_In)
        {
            // A remaining total of -1 means it is unknown; in that case only the frames left in
            // the current loop are derived from the position.
            int unknownRemaining = -1;
            bool remainingIsUnknown = Remaining_Total_Frames_In == unknownRemaining;
            int remainingFrames;
            if (remainingIsUnknown)
            {
                int minLoopLength = 1;
                // Clamping to at least 1 keeps the integer modulo below from dividing by zero when
                // the loop length is 0 or negative. __WITNESS__ supplies the greater-than
                // comparison that Max needs.
                int safeLoopLength = global::_CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Max<PlayerStatistics_R.__WITNESS__, int>(Loop_Length_In, minLoopLength);
                int positionInLoop = Currentframe_In % safeLoopLength;
                // Example: Loop_Length_In 100 and Currentframe_In 250 give 250 % 100 = 50, so 100
                // - 50 = 50 frames are left.
                int framesLeftInLoop = Loop_Length_In - positionInLoop;
                remainingFrames = framesLeftInLoop;
            }
            else
            {
                remainingFrames = Remaining_Total_Frames_In;
            }
            float remainingFloat = global::VL.Lib.Primitive.IntegerConversions.ToFloat32(remainingFrames);
            float loopLengthFloat = global::VL.Lib.Primitive.IntegerConversions.ToFloat32(Loop_Length_In);
            // This is a float division, so a loop length of 0 yields infinity or NaN instead of
            // throwing.
            float loopsRatio = (remainingFloat / loopLengthFloat);
            int wholeLoops;
            float loopFraction;
            // Frac splits the ratio into a whole part and a fractional part. Example: 250
            // remaining frames with a loop of 100 give 2.5, so wholeLoops is 2 and loopFraction is
            // 0.5; the next steps turn that into 0.5 * 100 = 50 frames left in the loop.
            global::VL.Lib.Primitive.Float32Extensions.Frac(loopsRatio, out wholeLoops, out loopFraction);
            float loopLength = Loop_Length_In;
            float remainingInLoop = (loopFraction * loopLength);
            // Directory_was_cached, Framebase and TotalFramesInDirectory carry over from this
            // record. The raw Remaining_Total_Frames_In is stored, not the derived
            // remainingFrames.
            return __With__(Currentframe_In, Directory_was_cached, Framebase, Loop_Length_In, remainingInLoop, wholeLoops, Remaining_Total_Frames_In, TotalFramesInDirectory);
        }
        
        /// <summary>
        /// Returns the stored values unchanged, apart from the in-loop remainder, which is
        /// converted from float to int.
        /// </summary>
        public PlayerStatistics_R Split(out int Currentframe_Out,
                                        out int Remaining_Total_Frames_Out,
                                        out int Remaining_Loops_Out,
                                        out int Remaining_Frames_in_Loop_Out,
                                        out int Loop_Length_Out,
                                        out bool Directory_was_cached_Out,
                                        out int Total_Frames_In_Directory_Out)
        {
            bool directory_was_cached = Directory_was_cached;
            int totalFramesInDirectory = TotalFramesInDirectory;
            int loop_Length = Loop_Length;
            int currentframe = Currentframe;
            int remaining_Total_Frames = Remaining_Total_Frames;
            float remaining_Frames_in_Loop = Remaining_Frames_in_Loop;
            // This is the only field that changes type on output; the fractional frames left in
            // the loop become an int through ToInt32.
            int remaining_Frames_in_Loop_Int = global::VL.Lib.Primitive.IntegerConversions.ToInt32(remaining_Frames_in_Loop);
            int remaining_Loops = Remaining_Loops;
            Currentframe_Out = currentframe;
            Remaining_Total_Frames_Out = remaining_Total_Frames;
            Remaining_Loops_Out = remaining_Loops;
            Remaining_Frames_in_Loop_Out = remaining_Frames_in_Loop_Int;
            Loop_Length_Out = loop_Length;
            Directory_was_cached_Out = directory_was_cached;
            Total_Frames_In_Directory_Out = totalFramesInDirectory;
            return this;
        }
        
        /// <summary>
        /// Each output is the matching frame count divided by Framebase as a float. Example:
        /// Framebase 50 and Currentframe 125 give 2.5 progress seconds. A Framebase of 0 makes
        /// every output infinity or NaN. Remaining seconds use the stored Remaining_Total_Frames,
        /// so a stored -1 comes out as -1 / Framebase.
        /// </summary>
        public PlayerStatistics_R SplitInSeconds(out float Progress_Seconds_Out,
                                                 out float Remainig_Seconds_Out,
                                                 out float Remaining_Seconds_in_Loop_Out,
                                                 out float Loop_Length_In_Seconds_Out,
                                                 out float Total_Seconds_In_Directory_Out)
        {
            int framebase = Framebase;
            float framebaseFloat = global::VL.Lib.Primitive.IntegerConversions.ToFloat32(framebase);
            int totalFramesInDirectory = TotalFramesInDirectory;
            int currentframe = Currentframe;
            float totalFramesFloat = global::VL.Lib.Primitive.IntegerConversions.ToFloat32(totalFramesInDirectory);
            float currentframeFloat = global::VL.Lib.Primitive.IntegerConversions.ToFloat32(currentframe);
            float progressSeconds = (currentframeFloat / framebaseFloat);
            int loop_Length = Loop_Length;
            float loopLengthFloat = global::VL.Lib.Primitive.IntegerConversions.ToFloat32(loop_Length);
            float loopLengthSeconds = (loopLengthFloat / framebaseFloat);
            float totalSeconds = (totalFramesFloat / framebaseFloat);
            int remaining_Total_Frames = Remaining_Total_Frames;
            float remainingTotalFloat = global::VL.Lib.Primitive.IntegerConversions.ToFloat32(remaining_Total_Frames);
            float remaining_Frames_in_Loop = Remaining_Frames_in_Loop;
            float remainingSecondsInLoop = (remaining_Frames_in_Loop / framebaseFloat);
            float remainingSeconds = (remainingTotalFloat / framebaseFloat);
            Progress_Seconds_Out = progressSeconds;
            Remainig_Seconds_Out = remainingSeconds;
            Remaining_Seconds_in_Loop_Out = remainingSecondsInLoop;
            Loop_Length_In_Seconds_Out = loopLengthSeconds;
            Total_Seconds_In_Directory_Out = totalSeconds;
            return this;
        }
        

        /// <summary>
        /// This is one shared default record: CreateDefault builds it on the first call and returns
        /// the same instance afterwards.
        /// </summary>
        static PlayerStatistics_R __DEFAULT__;
        [CreateDefaultAttribute()]
        public static PlayerStatistics_R CreateDefault()
        {
            return __DEFAULT__ ?? ( __DEFAULT__ = CreateDefaultValue());
        }
        
        [CreateNewAttribute()]
        public static PlayerStatistics_R __Create__(NodeContext Node_Context_In)
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            // New nodes start with a Framebase of 50, so second-based outputs divide by 50 until
            // another Framebase is used.
            int framebase_In = 50;
            bool directory_was_cached_In = false;
            int totalFramesInDirectory_In = 0;
            PlayerStatistics_R result = Create(Node_Context_In, framebase_In, directory_was_cached_In, totalFramesInDirectory_In);
            return result;
        }
        
        /// <summary>
        /// Chains Update, Split and SplitInSeconds with zero inputs. Each step receives the record
        /// returned by the previous one. All outputs are discarded and only the last record is
        /// returned.
        /// </summary>
        public static PlayerStatistics_R __RunPlayerStatistics(PlayerStatistics_R Input_In)
        {
            int currentframe_In = 0;
            int remaining_Total_Frames_In = 0;
            int loop_Length_In = 0;
            PlayerStatistics_R result = Input_In.Update(currentframe_In, remaining_Total_Frames_In, loop_Length_In);
            PlayerStatistics_R result2;
            int currentframe_Out;
            int remaining_Total_Frames_Out;
            int remaining_Loops_Out;
            int remaining_Frames_in_Loop_Out;
            int loop_Length_Out;
            bool directory_was_cached_Out;
            int total_Frames_In_Directory_Out;
            result2 = result.Split(out currentframe_Out, out remaining_Total_Frames_Out, out remaining_Loops_Out, out remaining_Frames_in_Loop_Out, out loop_Length_Out, out directory_was_cached_Out, out total_Frames_In_Directory_Out);
            PlayerStatistics_R result3;
            float progress_Seconds_Out;
            float remainig_Seconds_Out;
            float remaining_Seconds_in_Loop_Out;
            float loop_Length_In_Seconds_Out;
            float total_Seconds_In_Directory_Out;
            result3 = result2.SplitInSeconds(out progress_Seconds_Out, out remainig_Seconds_Out, out remaining_Seconds_in_Loop_Out, out loop_Length_In_Seconds_Out, out total_Seconds_In_Directory_Out);
            return result3;
        }
        
        internal static PlayerStatistics_R CreateDefaultValue()
        {
            // Every figure is zero here, including Framebase, unlike __Create__, which uses 50.
            PlayerStatistics_R result = new PlayerStatistics_R(global::VL.Core.NodeContext.Default, NewIdentity(), 0, false, 0, 0, 0f, 0, 0, 0);
            
            return result;
        }
        
        /// <summary>
        /// Supplies the int greater-than comparison that the generic Max call in Update uses to
        /// clamp the loop length.
        /// </summary>
        private struct __WITNESS__ : global::_CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorGreater<int>
        {
            public bool OperatorGreater(int Input ,int Input_2)
            {
                bool result = Input > Input_2;
                return result;
            }
        }
    }
}
