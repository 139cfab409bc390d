/*
 * Holds one immutable record describing a clip's playback: directory and audio file paths, in and
 * out frames, loop count, preroll, preload count and a blend window. Create turns raw node inputs
 * into these fields, deriving the blend window and a minimum out frame. __With__ returns the same
 * instance or a copy with the same identity, depending on whether any field changed. Split,
 * SplitBlendFrames and CalcBlend each return this while handing values back through out
 * parameters, so calls can be chained as __RunPlaybackInstruction does. The nested witness struct
 * supplies the int and float operators that the generic range helpers need.
 */
using System;
using _CoreLibBasics_.Math.Adaptive;
using _CoreLibBasics_.Math.Ranges.Adaptive;
using VL.Core;
using VL.Core.CompilerServices;
using VL.Lib.IO;
using VL.Lib.Primitive;
using PathOps = _CoreLibBasics_.IO.Path._Operations_;
using Ranges = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_;

namespace _Tilda_VideoClip_.VL.Tilda
{
    /// <summary>
    /// Marked immutable for the host, and the constructor forces an immutable context, so changes
    /// go through __With__ rather than field writes.
    /// </summary>
    [Serializable]
    [Element(TracingId = 67922u, PersistentId = "QMkv5hgCrtmQCxII5BsbDK", IsImmutable = true)]
    public class PlaybackInstruction_R : VLObject
    {
        /// <summary>
        /// Filled by Create from the playback directory string, not from any computed result.
        /// </summary>
        [Element(TracingId = 68044u, PersistentId = "DCi4GoGBKeFMlgkocYGtKD")]
        public Path Result;
        [Element(TracingId = 68479u, PersistentId = "FvNjJMBivaAPW9gnQ74xzO")]
        public Path AudioFile;
        [Element(TracingId = 67983u, PersistentId = "KPjTkddA5TZNlkMyHIb3gM")]
        public int In;
        /// <summary>
        /// Set by Create to TC_In + Preroll_In, the frame where the blend window opens.
        /// </summary>
        [Element(TracingId = 68287u, PersistentId = "C3WqUndV1I9PLiCh7YaKAG")]
        public int BlendStartFrame;
        /// <summary>
        /// Set by Create to BlendStartFrame plus the non-negative blend length.
        /// </summary>
        [Element(TracingId = 68294u, PersistentId = "A3o95NGtH12MLfXBcfBOUc")]
        public int BlendEndFrame;
        /// <summary>
        /// When built by Create this is at least In + 1, so the clip spans at least one frame.
        /// </summary>
        [Element(TracingId = 67996u, PersistentId = "NdhphukakRxNmoiaiIWu1n")]
        public int Out;
        [Element(TracingId = 68006u, PersistentId = "Rce7Z0iVedWP312bQXduXl")]
        public int LoopCount;
        [Element(TracingId = 68020u, PersistentId = "OEyQtREVKODNHrDKptVfGr")]
        public int Preroll;
        /// <summary>
        /// The Name attribute gives the node a display name with a space, while the field keeps the
        /// underscore.
        /// </summary>
        [Element(TracingId = 68035u, PersistentId = "QoSaESb2WNGMTgQdI0CreX", Name = "Preload Count")]
        public int Preload_Count;
        /// <summary>
        /// Copies TC_In unchanged, whereas BlendStartFrame adds the preroll to it.
        /// </summary>
        [Element(TracingId = 68074u, PersistentId = "OQIh1apwVebP6257lsbDqu")]
        public int CreationTC;
        /// <summary>
        /// Create clamps this to zero or more, so BlendEndFrame is never before BlendStartFrame.
        /// </summary>
        [Element(TracingId = 68054u, PersistentId = "Qmw8Jo78z3eLmMOd0PbY1D")]
        public int BlendFrames;

        /// <summary>
        /// Lazily filled cache returned by CreateDefault, shared by every caller.
        /// </summary>
        private static PlaybackInstruction_R DefaultInstance;

        /// <summary>
        /// Stores every argument as given; all clamping and derivation happen in Create, not here.
        /// </summary>
        public PlaybackInstruction_R(NodeContext context,
                                     uint identity,
                                     Path AudioFile,
                                     int BlendEndFrame,
                                     int BlendFrames,
                                     int BlendStartFrame,
                                     int CreationTC,
                                     int In,
                                     int LoopCount,
                                     int Out,
                                     int Preload_Count,
                                     int Preroll,
                                     Path Result) : base(context.WithIsImmutable(true), identity)
        {
            this.AudioFile = AudioFile;
            this.BlendEndFrame = BlendEndFrame;
            this.BlendFrames = BlendFrames;
            this.BlendStartFrame = BlendStartFrame;
            this.CreationTC = CreationTC;
            this.In = In;
            this.LoopCount = LoopCount;
            this.Out = Out;
            this.Preload_Count = Preload_Count;
            this.Preroll = Preroll;
            this.Result = Result;
        }

        /// <summary>
        /// Compares all eleven values on the immutable path, so a caller that changes nothing gets
        /// back the same reference and can detect "no change" cheaply.
        /// </summary>
        public PlaybackInstruction_R __With__(Path AudioFile,
                                              int BlendEndFrame,
                                              int BlendFrames,
                                              int BlendStartFrame,
                                              int CreationTC,
                                              int In,
                                              int LoopCount,
                                              int Out,
                                              int Preload_Count,
                                              int Preroll,
                                              Path Result)
        {
            if (Context.IsImmutable)
            {
                // Path values are compared with the != operator, negated, rather than with Equals.
                var unchanged = !(AudioFile != this.AudioFile)
                    && BlendEndFrame == this.BlendEndFrame
                    && BlendFrames == this.BlendFrames
                    && BlendStartFrame == this.BlendStartFrame
                    && CreationTC == this.CreationTC
                    && In == this.In
                    && LoopCount == this.LoopCount
                    && Out == this.Out
                    && Preload_Count == this.Preload_Count
                    && Preroll == this.Preroll
                    && !(Result != this.Result);

                if (unchanged)
                    return this;

                // The copy keeps this instance's Context and Identity, so the host sees an updated
                // version of the same object rather than a new one.
                return new PlaybackInstruction_R(Context, Identity, AudioFile, BlendEndFrame, BlendFrames, BlendStartFrame, CreationTC, In, LoopCount, Out, Preload_Count, Preroll, Result);
            }

            // Mutable-context path: fields are overwritten in place and this is returned.
            this.AudioFile = AudioFile;
            this.BlendEndFrame = BlendEndFrame;
            this.BlendFrames = BlendFrames;
            this.BlendStartFrame = BlendStartFrame;
            this.CreationTC = CreationTC;
            this.In = In;
            this.LoopCount = LoopCount;
            this.Out = Out;
            this.Preload_Count = Preload_Count;
            this.Preroll = Preroll;
            this.Result = Result;
            return this;
        }

        /// <summary>
        /// Normalises raw inputs before construction. Example: In 10, Out 5, TC 100, Preroll 25,
        /// BlendFrames 10 gives Out 11, BlendStartFrame 125, BlendEndFrame 135, CreationTC 100.
        /// </summary>
        public static PlaybackInstruction_R Create(NodeContext Node_Context,
                                                   string PlaybackDirectory_In, 
                                                   string AudioFile_In, 
                                                   int In_In, 
                                                   int Out_In, 
                                                   int LoopCount_In, 
                                                   int TC_In, 
                                                   int Preroll_In, 
                                                   int Preload_Count_In, 
                                                   int BlendFrames_In) 
        {
            // Throws InsufficientExecutionStackException instead of letting a deep call chain
            // overflow the stack.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();

            var _0int32 = 1;
            var maxOut = In_In + _0int32;
            // Raises Out to In + 1 when it is lower, e.g. In 10 and Out 10 become Out 11.
            var out__out = Ranges.Max<__WITNESS__, int>(maxOut, Out_In);

            var _0int32_0 = 0;
            // A negative blend length such as -5 becomes 0, giving an empty blend window.
            var maxBF = Ranges.Max<__WITNESS__, int>(BlendFrames_In, _0int32_0);

            // The blend starts after the preroll, counted from the supplied timecode.
            var OneInOffset = TC_In + Preroll_In;
            var maxBlendEndFrame = OneInOffset + maxBF;

            var create_from = PathExtension.ToPath(PlaybackDirectory_In);
            var audioFile_ = PathExtension.ToPath(AudioFile_In);

            return new PlaybackInstruction_R(Node_Context, VLObject.NewIdentity(), audioFile_, maxBlendEndFrame, maxBF, OneInOffset, TC_In, In_In, LoopCount_In, out__out, Preload_Count_In, Preroll_In, create_from);
        }

        public PlaybackInstruction_R Update()
        {
            return this;
        }

        /// <summary>
        /// Hands out every field except CreationTC and the two blend frames; those come from
        /// SplitBlendFrames.
        /// </summary>
        public PlaybackInstruction_R Split(out Path Result_Out,
                                           out Path AudioFile_Out, 
                                           out int In_Out,
                                           out int Out_Out, 
                                           out int LoopCount_Out,
                                           out int Preroll_Out,
                                           out int Preload_Count_Out, 
                                           out int BlendFrames_Out) 
        {
            var IN = In;
            var AUDIOFILE = AudioFile;
            var COUNT = Preload_Count;
            var PRE_ROLL = Preroll;
            var LOOPCOUNT = LoopCount;
            var OUT = Out;
            var RESULT = Result;
            var FRAMES = BlendFrames;

            Result_Out = RESULT;
            AudioFile_Out = AUDIOFILE;
            In_Out = IN;
            Out_Out = OUT;
            LoopCount_Out = LOOPCOUNT;
            Preroll_Out = PRE_ROLL;
            Preload_Count_Out = COUNT;
            BlendFrames_Out = FRAMES;

            return this;
        }

        /// <summary>
        /// The local names are crossed, but the two swaps cancel, so BlendStartFrame_Out still
        /// receives BlendStartFrame and BlendEndFrame_Out receives BlendEndFrame.
        /// </summary>
        public PlaybackInstruction_R SplitBlendFrames(out int BlendStartFrame_Out, out int BlendEndFrame_Out) {
            var BSF = BlendEndFrame;
            var BEF = BlendStartFrame;

            BlendStartFrame_Out = BEF;
            BlendEndFrame_Out = BSF;
            return this;
        }

        /// <summary>
        /// Maps a timecode inside the blend window onto Min..Max, converting the integer frames and
        /// bounds to float first. With a window of 125 to 135 and bounds 0 to 1, a linear map sends
        /// 130 to 0.5.
        /// </summary>
        public PlaybackInstruction_R CalcBlend(float BlendTC_In, int Min_In, int Max_In, out float BlendValue_Out)
        {
            var BSF = BlendStartFrame;
            var BSF2Float = IntegerConversions.ToFloat32(BSF);

            var BEF = BlendEndFrame;
            var BEF2Float = IntegerConversions.ToFloat32(BEF);

            var MIN = IntegerConversions.ToFloat32(Min_In);
            var MAX = IntegerConversions.ToFloat32(Max_In);

            // The witness supplies the float arithmetic, comparisons and unit-range clamp that
            // MapClamp is generic over.
            var BlendValueMapped = Ranges.MapClamp<__WITNESS__, float>(BlendTC_In, BSF2Float, BEF2Float, MIN, MAX);
            BlendValue_Out = BlendValueMapped;

            return this;
        }

        [CreateDefault]
        public static PlaybackInstruction_R CreateDefault()
        {
            // The first call builds the instance, and later calls reuse the cached one.
            return DefaultInstance ?? (DefaultInstance = CreateDefaultInstance());
        }

        [CreateNew]
        public static PlaybackInstruction_R __Create__(NodeContext Node_Context_In)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();

            var playbackDirectory = "";
            var audioFile = "";
            var in_ = 0;
            var out_ = 0;
            var loopCount = 1;
            var tc = 0;
            var preroll = 0;
            var preloadCount = 4;
            var blendFrames = 0;

            return Create(Node_Context_In, playbackDirectory, audioFile, in_, out_, loopCount, tc, preroll, preloadCount, blendFrames);
        }

        /// <summary>
        /// Chains the accessors in order; each returns the same instance, so the result is Input_In
        /// itself. The blend calculation runs with timecode and bounds of zero, and none of the out
        /// values are passed on.
        /// </summary>
        public static PlaybackInstruction_R __RunPlaybackInstruction(PlaybackInstruction_R Input_In)
        {
            var updated = Input_In.Update();
            var split = updated.Split(out var result, out var audioFile, out var in_, out var out_, out var loopCount, out var preroll, out var preloadCount, out var blendFrames);
            var blendSplit = split.SplitBlendFrames(out var blendStartFrame, out var blendEndFrame);

            var blendTC = 0f;
            var min = 0;
            var max = 0;

            return blendSplit.CalcBlend(blendTC, min, max, out var blendValue);
        }

        /// <summary>
        /// Bypasses Create, so unlike __Create__ every integer is 0, including LoopCount,
        /// Preload_Count and Out, and both paths use the library default.
        /// </summary>
        internal static PlaybackInstruction_R CreateDefaultInstance()
        {
            return new PlaybackInstruction_R(NodeContext.Default, VLObject.NewIdentity(), PathOps.CreateDefault(), 0, 0, 0, 0, 0, 0, 0, 0, 0, PathOps.CreateDefault());
        }

        /// <summary>
        /// Stateless struct passed as a type argument so the generic range operations resolve int
        /// and float operators at compile time.
        /// </summary>
        private struct __WITNESS__ : IAdaptiveOperatorGreater<int>, IAdaptiveOperatorDivide<float>, IAdaptiveOperatorMinus<float>, IAdaptiveOperatorMulitply<float>, IAdaptiveOperatorPlus<float>, IAdaptiveClamp_UnitRange<float>, IAdaptiveOne<float>, IAdaptiveOperatorLess<float>, IAdaptiveZero<float>
        {
            public bool OperatorGreater(int Input, int Input_2)
            {
                return Input > Input_2;
            }

            public float OperatorDivide(float Input, float Input_2)
            {
                return Input / Input_2;
            }

            public float OperatorMinus(float Input, float Input_2)
            {
                return Input - Input_2;
            }

            public float OperatorMulitply(float Input, float Input_2)
            {
                return Input * Input_2;
            }

            public float OperatorPlus(float Input, float Input_2)
            {
                return Input + Input_2;
            }

            public float Clamp_UnitRange(float Input)
            {
                // Delegates back to the generic helper, using this same struct for the operators
                // it needs.
                return Ranges.Clamp_UnitRange<__WITNESS__, float>(Input);
            }

            public void One(out float One)
            {
                One = Float32Extensions.One;
            }

            public bool OperatorLess(float Input, float Input_2)
            {
                return Input < Input_2;
            }

            public void Zero(out float Zero)
            {
                Zero = Float32Extensions.Zero;
            }
        }
    }
}
