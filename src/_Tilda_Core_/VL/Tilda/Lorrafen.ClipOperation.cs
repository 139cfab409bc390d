/*
 * Turns a drag on a timeline clip into an edited clip value. Create copies a clip's position,
 * length, fades, in point and source duration into fields. UpdateParameters then stores the drag's
 * frame offset in Move and its vertical offset in MoveY. Each Move_ or Trim method recomputes the
 * clip from that snapshot plus the current offset, chains the clip's Set methods, and hands the
 * result back through an out parameter, so repeated calls during one drag do not compound. Some of
 * these methods also record derived values such as NewTrack, NewStartframe or IsVideoClip, and
 * each returns the operation itself.
 */
using System;
using System.Linq;
using VL.Lib.Collections;

namespace _Tilda_Core_.VL.Tilda
{
    /// <summary>
    /// A mutable VL object: the constructor forces IsImmutable to false on its context, and the
    /// operation methods write their results straight into the public fields.
    /// </summary>
    [System.Serializable]
    public class ClipOperation_C : global::VL.Core.VLObject
    {
        /// <summary>
        /// Number of Y units per track step; Move_ multiplies the track count derived from the
        /// vertical drag by this value.
        /// </summary>
        static public float YScale = 100f;
        /// <summary>
        /// TrimStart compares this with the string form of the clip's runtime type to set
        /// IsVideoClip.
        /// </summary>
        static public string VideoClipTypeName = "VL.Tilda.VideoClip";

        /// <summary>
        /// Fields up to TrackOffset are outputs: Move_ fills StartY, DeltaY, NewY, NewTrack and
        /// TrackOffset, TrimStart fills IsVideoClip, and TrimStartAndKeepMediaInPlace fills
        /// NewStartframe.
        /// </summary>
        public float StartY;
        public bool IsVideoClip;
        public float NewY;
        public float DeltaY;
        public int NewTrack;
        public int NewStartframe;
        public float TrackOffset;

        /// <summary>
        /// Fields from Clip onward hold the snapshot taken by Create, plus the drag offsets Move
        /// (in frames) and MoveY set by UpdateParameters. The operations compute from these fields
        /// rather than reading values back from Clip.
        /// </summary>
        public VL.Tilda.IClip_I Clip;
        public int Duration;
        public int Endframe;
        public int FadeIn;
        public int FadeOut;
        public int InPoint;
        public int Move;
        public float MoveY;
        /// <summary>
        /// Create always sets this to 0.
        /// </summary>
        public int OutPoint;
        public int SourceDuration;
        public int Startframe;
        /// <summary>
        /// Vertical position in Y units, where one track step is YScale.
        /// </summary>
        public int Y;

        /// <summary>
        /// Copies every argument into the field of the same name; nothing is checked or derived
        /// here.
        /// </summary>
        public ClipOperation_C(
        global::VL.Core.NodeContext context
        , uint identity
        , float StartY
        , bool IsVideoClip
        , float NewY
        , float DeltaY
        , int NewTrack
        , int NewStartframe
        , float TrackOffset

        , VL.Tilda.IClip_I Clip
        , int Duration
        , int Endframe
        , int FadeIn
        , int FadeOut
        , int InPoint
        , int Move
        , float MoveY
        , int OutPoint
        , int SourceDuration
        , int Startframe
        , int Y
        )
        : base(context.WithIsImmutable(false), identity)
        {
            this.StartY = StartY;
            this.IsVideoClip = IsVideoClip;
            this.NewY = NewY;
            this.DeltaY = DeltaY;
            this.NewTrack = NewTrack;
            this.NewStartframe = NewStartframe;
            this.TrackOffset = TrackOffset;

            this.Clip = Clip;
            this.Duration = Duration;
            this.Endframe = Endframe;
            this.FadeIn = FadeIn;
            this.FadeOut = FadeOut;
            this.InPoint = InPoint;
            this.Move = Move;
            this.MoveY = MoveY;
            this.OutPoint = OutPoint;
            this.SourceDuration = SourceDuration;
            this.Startframe = Startframe;
            this.Y = Y;
        }


        /// <summary>
        /// In an immutable context this returns itself when every argument equals its field (Clip
        /// compared by reference), and otherwise returns a new object that shares Identity. In a
        /// mutable context it overwrites all fields and returns itself.
        /// </summary>
        public VL.Tilda.ClipOperation_C __With__(float StartY, bool IsVideoClip, float NewY, float DeltaY, int NewTrack, int NewStartframe, float TrackOffset, VL.Tilda.IClip_I Clip, int Duration, int Endframe, int FadeIn, int FadeOut, int InPoint, int Move, float MoveY, int OutPoint, int SourceDuration, int Startframe, int Y)
        {
            if (Context.IsImmutable)
            {
                return !(StartY == this.StartY && IsVideoClip == this.IsVideoClip && NewY == this.NewY && DeltaY == this.DeltaY && NewTrack == this.NewTrack && NewStartframe == this.NewStartframe && TrackOffset == this.TrackOffset && Object.ReferenceEquals(Clip, this.Clip) && Duration == this.Duration && Endframe == this.Endframe && FadeIn == this.FadeIn && FadeOut == this.FadeOut && InPoint == this.InPoint && Move == this.Move && MoveY == this.MoveY && OutPoint == this.OutPoint && SourceDuration == this.SourceDuration && Startframe == this.Startframe && Y == this.Y) ? new VL.Tilda.ClipOperation_C(Context, Identity, StartY, IsVideoClip, NewY, DeltaY, NewTrack, NewStartframe, TrackOffset, Clip, Duration, Endframe, FadeIn, FadeOut, InPoint, Move, MoveY, OutPoint, SourceDuration, Startframe, Y) : this;
            }
            else
            {
                this.StartY = StartY;
                this.IsVideoClip = IsVideoClip;
                this.NewY = NewY;
                this.DeltaY = DeltaY;
                this.NewTrack = NewTrack;
                this.NewStartframe = NewStartframe;
                this.TrackOffset = TrackOffset;

                this.Clip = Clip;
                this.Duration = Duration;
                this.Endframe = Endframe;
                this.FadeIn = FadeIn;
                this.FadeOut = FadeOut;
                this.InPoint = InPoint;
                this.Move = Move;
                this.MoveY = MoveY;
                this.OutPoint = OutPoint;
                this.SourceDuration = SourceDuration;
                this.Startframe = Startframe;
                this.Y = Y;

                return this;
            }
        }




        public static ClipOperation_C Create
            (
                 global::VL.Core.NodeContext Node_Context
               , VL.Tilda.IClip_I Clip_In

            )
        {

            // Throws InsufficientExecutionStackException instead of overflowing when the stack is
            // nearly exhausted.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();


            bool Assigned, Static_out;
            // Assigned is false for a null clip, which sends it to the zeroed branch below.
            global::VL.Lib.Primitive.Object.ObjectHelpers.IsAssigned(Clip_In, out Assigned, out Static_out);

            int YPos, Endframe, Duration_, FadeOut_, InPoint_, SourceDuration_;
            VL.Tilda.IClip_I Clip;
            int FadeIn_;
            int Startframe;

            if (Assigned)
            {
                // Split unpacks the clip into its parts; Label, Key and both Source outputs are
                // not kept.
                Clip = Clip_In.Split
                (
                       out String Label
                     , out Guid Key
                     , out Int32 Y
                     , out Int32 Startframe_
                     , out Int32 Duration_Out
                     , out Int32 FadeIn_Out
                     , out Int32 FadeOut_Out
                     , out String Source_, out String Source_Out
                     , out Int32 InPoint_Out
                     , out Int32 SourceDuration_Out
                );


                InPoint_ = InPoint_Out;
                FadeIn_ = FadeIn_Out;
                // The end frame is derived rather than read: Startframe 100 with Duration 50 gives
                // 150.
                Endframe = Startframe_ + Duration_Out;
                FadeOut_ = FadeOut_Out;
                YPos = Y;
                Startframe = Startframe_;
                SourceDuration_ = SourceDuration_Out;
                Duration_ = Duration_Out;

            }
            else
            {
                // A null input leaves Clip null and every snapshot value zero; the operation
                // methods call Clip's setters, so they need a clip assigned here or later through
                // __With__.
                YPos = 0;
                Startframe = 0;
                Duration_ = 0;
                Endframe = 0;
                FadeIn_ = 0;
                FadeOut_ = 0;
                Clip = null;
                InPoint_ = 0;
                SourceDuration_ = 0;

            }
            // Output fields start at zero, and Move, MoveY and OutPoint stay 0 until
            // UpdateParameters or __With__ sets them.
            return new VL.Tilda.ClipOperation_C(
                     Node_Context
                    , global::VL.Core.VLObject.NewIdentity()
                   , 0f // StartY
                   , false // IsVideoClip

                   , 0f // NewY

                   , 0f // DeltaY
                   , 0 // NewTrack
                   , 0 // NewStartframe
                   , 0f // TrackOffset
                   
                   , Clip
                   , Duration_
                   , Endframe
                   , FadeIn_
                   , FadeOut_
                   , InPoint_
                   , 0
                   , 0f
                   , 0
                   , SourceDuration_
                   , Startframe
                   , YPos
                    
                   );
        }


        /// <summary>
        /// Reads both drag offsets in one call: the int output becomes Move and the float dy
        /// becomes MoveY. This must run before the Move_ or Trim methods, or they use the offsets
        /// from Create (zero) or from the previous update.
        /// </summary>
        public VL.Tilda.ClipOperation_C UpdateParameters
            (VL.Tilda.Dragging_C Input_In)
        {
            VL.Tilda.Dragging_C Static_out = Input_In.GetDragOffsets(out int Int32_, out float dy);
            MoveY = dy;
            Move = Int32_;
            return this;
        }



        /// <summary>
        /// Moves the clip in time by Move frames and across tracks by MoveY, and records the
        /// intermediate vertical values.
        /// </summary>
        public VL.Tilda.ClipOperation_C Move_
         (out VL.Tilda.IClip_I Clip_Out)
        {

            var y_from_reference_track = Y;

            var X = global::VL.Lib.Primitive.IntegerConversions.ToFloat32(y_from_reference_track);
           
            var dy = MoveY;
           
            var Singleton = global::VL.Lib.Experimental.StaticPatches<_Tilda_GUI_.VL.Tilda.EditorDrawingModel_C>.Singleton;


            // Only the second metric is used: it plus the track spacing gives the height of one
            // track step, which divides MoveY below.
            var Static_out = Singleton.GetGlobalMetrics(out float Static_out_26, out float Static_out_27, out float Static_out_28);
           

            var Static_out_30 = Singleton.GetGlobalTrackSpacing(out int Static_out_31);

            var Static_out_33 = global::VL.Lib.Primitive.IntegerConversions.ToFloat32(Static_out_31);

            var Static_out_35 = Static_out_27 + Static_out_33;

            // Converts the vertical drag into tracks, then into Y units. With metric 20, spacing
            // 10 and dy 60, 60 / 30 = 2 tracks, times YScale 100 gives 200, so Y 200 becomes yNew
            // 400.
            var Static_out_36 = dy / Static_out_35;

            var Float32_ = YScale;

            float Static_out_40 = Static_out_36 * Float32_;

            float yNew = X + Static_out_40;

            // Round yields an integer, so the Frac call below receives a whole number and its
            // integer output equals that rounded value.
            var Static_out_44 = global::VL.Lib.Primitive.Float32Extensions.Round(yNew);

            var Int32_ = Startframe;

            var Static_out_48 = global::VL.Lib.Primitive.IntegerConversions.ToFloat32(Static_out_44);

            global::VL.Lib.Primitive.Float32Extensions.Frac(Static_out_48, out int Static_out_51, out float Static_out_52);

            var Input = Clip;

            var Input_2 = Move;

            var Static_out_61 = Input_2;

            // Horizontal move: Startframe 100 with Move -20 gives 80; unlike the Y position, no
            // lower bound is applied.
            int startframeNew = Int32_ + Static_out_61;

            var Static_out_65 = Input.SetStartframe(startframeNew);

            int Int32_2 = 0;

            // Clamps at 0, so the Y position passed to SetYPos is never negative; NewTrack below
            // keeps the unclamped value, which can be negative.
            var Static_out_68 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Max<_Tilda_Core_.VL.Tilda.ClipOperation_C.__WITNESS__, int>(Static_out_51, Int32_2);

            Clip_Out = Static_out_65.SetYPos(Static_out_68);

            NewTrack = Static_out_51;


            DeltaY = dy;

            StartY = X;

            NewY = yNew;

            // TrackOffset holds the vertical shift in Y units before rounding.
            TrackOffset = Static_out_40;


            return this;

        }




        /// <summary>
        /// Moves the clip's end by Move. Duration changes by Move, and SourceDuration changes by
        /// the same amount but never drops below SourceDuration minus the core length (Duration
        /// minus both fades).
        /// </summary>
        public VL.Tilda.ClipOperation_C TrimEnd
            (out VL.Tilda.IClip_I TildaClip_Out)
        {
            int FadeIn = this.FadeIn;

            var SourceDuration = this.SourceDuration;

            var Move = this.Move;

            var Static_out = SourceDuration + Move;

            var Input = Clip;


            var duration = Duration;

            int FadeOut = this.FadeOut;

            var Static_out_16 = FadeIn + FadeOut;

            var Static_out_18 = duration - Static_out_16;

            var Static_out_22 = SourceDuration - Static_out_18;

            // Example: SourceDuration 100, Duration 50 and fades of 5 and 5 give a floor of 100 -
            // 40 = 60. Move 10 gives 110, while Move -50 gives 50, which is lifted to 60.
            var Static_out_26 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Max<_Tilda_Core_.VL.Tilda.ClipOperation_C.__WITNESS__, int>(Static_out, Static_out_22);

            var Static_out_27 = Input.SetSourceDuration(Static_out_26);

           

            var Static_out_29 = duration;

            var Static_out_30 = Static_out_29 + Move;

            var Static_out_32 = Static_out_27.SetDuration(Static_out_30);

            TildaClip_Out = Static_out_32;

            return this;
        }



        /// <summary>
        /// Moves the clip's start by Move while keeping its end frame. The start cannot pass the
        /// fade-out's start, Duration shrinks by Move, and SourceDuration follows within a floor.
        /// </summary>
        public VL.Tilda.ClipOperation_C TrimStart
            (out VL.Tilda.IClip_I TildaClip_Out)
        {
            int Int32_ = Startframe;

            int Int32_3 = Duration;

            int Static_out_10 = Int32_ + Int32_3;

            int Int32_6 = FadeIn;

            int Int32_8 = FadeOut;

            int Static_out_19 = Int32_6 + Int32_8;

            // Upper bound for the new start, the frame where the fade-out begins: 100 + 50 - (5 +
            // 5) = 140.
            int Static_out_20 = Static_out_10 - Static_out_19;

            var Input = this.Move;

            var Static_out_23 = Int32_ + Input;

           
            var Input_4 = Clip;

            var Static_out_26 = Input_4.GetType();

            // String form of the clip's runtime type, compared with VideoClipTypeName at the end.
            var tracktypegeneric = global::VL.Lib.Primitive.Object.ObjectHelpers.ToString(Static_out_26);

            // The new start is Startframe + Move capped at that bound: Move 20 gives 120, and Move
            // 60 gives 160, which is cut to 140.
            var Static_out_28 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Min<_Tilda_Core_.VL.Tilda.ClipOperation_C.__WITNESS__, int>(Static_out_20, Static_out_23);

            var Static_out_29 = Input_4.SetStartframe(Static_out_28);

            int Static_out_30 = Int32_3;

            int Int32_4 = -1;

            int Static_out_35 = Input * Int32_4;

            var Static_out_37 = Static_out_30 + Static_out_35;

            int Int32_5 = SourceDuration;

          

 
            var Static_out_38 = Int32_5 + Static_out_35;

            var Static_out_39 = Int32_5;

            var Static_out_41 = Int32_3 - Static_out_19;

            var Static_out_42 = Static_out_39 - Static_out_41;

            // SourceDuration drops by Move but not below SourceDuration minus the core length.
            // With SourceDuration 100, Duration 50 and fades totalling 10, Move 20 gives max(80,
            // 60) = 80.
            var Static_out_44 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Max<_Tilda_Core_.VL.Tilda.ClipOperation_C.__WITNESS__, int>(Static_out_38, Static_out_42);

            var Static_out_45 = Static_out_29.SetSourceDuration(Static_out_44);

            var Static_out_46 = VideoClipTypeName;

            var Static_out_48 = tracktypegeneric == Static_out_46;

            var Static_out_50 = Static_out_45.SetDuration(Static_out_37);

            TildaClip_Out = Static_out_50;

            // The type check is only stored here; the returned clip does not depend on it.
            IsVideoClip = Static_out_48;

          

            return this;
        }





        /// <summary>
        /// Lengthens or shortens the fade-in by Move, keeping it between 0 and Duration - FadeOut
        /// so it never overlaps the fade-out.
        /// </summary>
        public VL.Tilda.ClipOperation_C TrimFadeIn
            (out VL.Tilda.IClip_I TildaClip_Out)
        {
            var FadeOut = this.FadeOut;

            int FadeIn = this.FadeIn;

            var Move = this.Move;

            var Static_out = FadeIn + Move;

            int Int32_ = 0;

            var Static_out_8 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Max<_Tilda_Core_.VL.Tilda.ClipOperation_C.__WITNESS__, int>(Static_out, Int32_);

            var Input = Clip;



            var duration = Duration;

            var Static_out_18 = duration - FadeOut;

            // Example: FadeIn 10, Duration 50, FadeOut 10. Move -15 gives 0, and Move 45 gives 55,
            // which is cut to 40.
            var Static_out_20 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Min<_Tilda_Core_.VL.Tilda.ClipOperation_C.__WITNESS__, int>(Static_out_8, Static_out_18);

            var Static_out_23 = Input.SetFadeIn(Static_out_20);

            TildaClip_Out = Static_out_23;



          

            return this;
        }





        /// <summary>
        /// Mirror of TrimFadeIn for the end. The offset is subtracted, so a drag of +5 shortens a
        /// fade-out of 10 to 5; the result stays between 0 and Duration - FadeIn.
        /// </summary>
        public VL.Tilda.ClipOperation_C TrimFadeOut
            (out VL.Tilda.IClip_I TildaClip_Out)
        {
            int FadeIn = this.FadeIn;

            var FadeOut = this.FadeOut;

            var Move = this.Move;

            var Static_out = FadeOut - Move;

            var duration = Duration;

            var Static_out_18 = duration - FadeIn;

            var Input_24 = Clip;



            int Int32_ = 0;

            var Static_out_29 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Max<_Tilda_Core_.VL.Tilda.ClipOperation_C.__WITNESS__, int>(Static_out, Int32_);

            var Static_out_31 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Min<_Tilda_Core_.VL.Tilda.ClipOperation_C.__WITNESS__, int>(Static_out_29, Static_out_18);

            var Static_out_34 = Input_24.SetFadeOut(Static_out_31);

            TildaClip_Out = Static_out_34;



          

            return this;
        }





        /// <summary>
        /// Trims the start like TrimStart but also shortens FadeIn by Move, so the fade-in still
        /// ends on the same timeline frame: Startframe 100, FadeIn 10 and Move 4 give start 104 and
        /// FadeIn 6, both ending at 110.
        /// </summary>
        public VL.Tilda.ClipOperation_C TrimStartAndKeepFadeIn
            (out VL.Tilda.IClip_I TildaClip_Out)
        {
            int Sourceduration = SourceDuration;

            int Int32_ = Move;

            int Int32_3 = -1;

            int Static_out_10 = Int32_ * Int32_3;

            // Static_out_10 is -Move; adding it shrinks SourceDuration, and later Duration and
            // FadeIn, as the start moves right.
            int Static_out_11 = Sourceduration + Static_out_10;
           

            int Int32_4 = Duration;

            int FadeIn = this.FadeIn;

            int FadeOut = this.FadeOut;

            int Static_out_16 = FadeIn + FadeOut;

            int Int32_5 = Int32_4 - Static_out_16;

            int Static_out_17 = Sourceduration - Int32_5;

            // sourcedurationNew

            int Static_out_18 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Max<_Tilda_Core_.VL.Tilda.ClipOperation_C.__WITNESS__, int>(Static_out_11, Static_out_17);

            int Int32_7 = FadeIn;

            int Static_out_12 = Static_out_10 + Int32_7;

            // Fadein
          

            int Int32_8 = 0;

            // The fade-in cannot go below 0; once Move exceeds FadeIn the fade is gone, and its
            // end no longer stays fixed.
            int Static_out_19 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Max<_Tilda_Core_.VL.Tilda.ClipOperation_C.__WITNESS__, int>(Static_out_12, Int32_8);

            int Int32_9 = Startframe;

            // startframe

            int Static_out_20 = Int32_9 + Int32_4; // duration

            int Static_out_21 = Static_out_20 - Static_out_16;

            var Input_27 = Clip;

            int Int32_10 = Int32_9;


            // delta_x

            int Static_out_23 = Int32_10 + Int32_;

    

            // The start is capped at the fade-out's start, as in TrimStart.
            int Static_out_24 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Min<_Tilda_Core_.VL.Tilda.ClipOperation_C.__WITNESS__, int>(Static_out_21, Static_out_23);

           

            // The setters run in the order start, fade-in, source duration, duration, each on the
            // clip the previous call returned.
            var Static_out_27 = Input_27.SetStartframe(Static_out_24);

            var Static_out_29 = Static_out_27.SetFadeIn(Static_out_19);

            var Static_out_32 = Static_out_29.SetSourceDuration(Static_out_18);

            // durationnew

            int Int32_12 = Int32_4;

            int Int32_13 = Int32_12 + Static_out_10;

            int Static_out_24a = Int32_13;

            var Static_out_34 = Static_out_32.SetDuration(Static_out_24a);



            TildaClip_Out = Static_out_34;

            return this;
        }






        /// <summary>
        /// Trims the end by Move while growing FadeOut by the same amount, so the fade-out still
        /// starts on the same frame. Both values are limited by the media left after InPoint.
        /// </summary>
        public VL.Tilda.ClipOperation_C TrimEndAndKeepFadeOut
            (out VL.Tilda.IClip_I TildaClip_Out)
        {
            int Duration = this.Duration;

            int FadeOut = this.FadeOut;

            int Int32_3 = SourceDuration;

            int Static_out_10 = Duration - FadeOut;

            int Int32_4 = InPoint;

            int Static_out_14 = Static_out_10 + Int32_4;

            // Largest fade-out the media allows: SourceDuration - (Duration - FadeOut + InPoint).
            // With SourceDuration 100, InPoint 10, Duration 50 and FadeOut 5, this is 45.
            int Static_out_15 = Int32_3 - Static_out_14;

            int Int32_5 = Move;

            int Static_out_17 = Int32_5 + FadeOut;

            int Int32_6 = 0;

            var Static_out_21 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Max<_Tilda_Core_.VL.Tilda.ClipOperation_C.__WITNESS__, int>(Static_out_17, Int32_6);

            int Int32_7 = Duration;

            int Static_out_18 = Int32_7 + Int32_5;

            int Static_out_19 = Int32_3 - Int32_4;

            var Input_20 = Clip;

            var Static_out_22 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Min<_Tilda_Core_.VL.Tilda.ClipOperation_C.__WITNESS__, int>(Static_out_21, Static_out_15);

            // Duration cannot run past the media's end: Duration + Move is capped at
            // SourceDuration - InPoint. With the same numbers and Move 50, duration is min(100,
            // 90) = 90 and fade-out is min(55, 45) = 45, so the fade still starts 45 frames in.
            var Static_out_24 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Min<_Tilda_Core_.VL.Tilda.ClipOperation_C.__WITNESS__, int>(Static_out_18, Static_out_19);

            var Static_out_25 = Input_20.SetDuration(Static_out_24);

            var Static_out_29 = Static_out_25.SetFadeOut(Static_out_22);

            TildaClip_Out = Static_out_29;



          

            return this;
        }


        /// <summary>
        /// Returns the operation unchanged; no state is touched.
        /// </summary>
        public VL.Tilda.ClipOperation_C Update()
        {
            return this;
        }


      

        /// <summary>
        /// Returns the operation unchanged; no value is adjusted.
        /// </summary>
        public VL.Tilda.ClipOperation_C Snapping()
        {
            return this;
        }





        /// <summary>
        /// Returns this without touching Move or MoveY; the offsets arrive only through
        /// UpdateParameters.
        /// </summary>
        public VL.Tilda.ClipOperation_C GetDragOffsets()
        {


            return this;
        }




        /// <summary>
        /// Shifts InPoint by Move with no clamp, so a negative sum reaches SetInPoint as it is.
        /// </summary>
        public VL.Tilda.ClipOperation_C TrimInPoint
         (out VL.Tilda.IClip_I TildaClip_Out)
        {


            var Input = Clip;


            var InPoint = this.InPoint;

            var Move = this.Move;
            var Static_out_6 = InPoint + Move;

            var Static_out_8 = Input.SetInPoint(Static_out_6);

            TildaClip_Out = Static_out_8;



            return this;
        }


        /// <summary>
        /// Changes only the clip's source duration, by Move, with no clamp.
        /// </summary>
        public VL.Tilda.ClipOperation_C TrimOutPoint
            (out VL.Tilda.IClip_I TildaClip_Out)
        {


            var Input = Clip;


            var OutPoint = this.OutPoint;
            var Input_2 = Move;

            // The source duration captured by Create is moved by the drag offset.
            var Static_out = SourceDuration + Input_2;

            var Static_out_4 = Input.SetSourceDuration(Static_out);

            TildaClip_Out = Static_out_4;
            return this;
        }



        /// <summary>
        /// Trims the start while the media stays fixed on the timeline. Startframe and InPoint move
        /// by the same amount, so every remaining frame shows the same source frame as before.
        /// </summary>
        public VL.Tilda.ClipOperation_C TrimStartAndKeepMediaInPlace
           (out VL.Tilda.IClip_I TildaClip_Out)
        {
            int Move = this.Move;
            int InPoint = this.InPoint;

            int Static_out_7 = Move + InPoint;

            int Int32_5 = 0;

            // Candidate in point, never below 0.
            int Static_out_10 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Max<_Tilda_Core_.VL.Tilda.ClipOperation_C.__WITNESS__, int>(Static_out_7, Int32_5);



            int Int32_ = FadeIn;

            int Int32_2 = InPoint;

            int duration = Duration;

            int Int32_3 = FadeOut;

            int Static_out_12 = Int32_ + Int32_3;

            int Static_out_13 = duration - Static_out_12;

            // Upper bound for the in point: InPoint plus the core length (Duration minus both
            // fades).
            int Static_out_14 = Int32_2 + Static_out_13;

            int Int32_4 = Startframe;



            var Input = Clip;

            int Int32_6 = Int32_4;

            int Static_out_18 = Int32_6 + duration;

            int Static_out_19 = Static_out_18 - Static_out_12;

            int Int32_7 = -1;

            int Static_out_24 = Int32_2 * Int32_7;

            // Effective move: a leftward drag can go back at most InPoint frames, so InPoint 10
            // with Move -25 gives -10.
            var Static_out_26 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Max<_Tilda_Core_.VL.Tilda.ClipOperation_C.__WITNESS__, int>(Move, Static_out_24);

            int Static_out_27 = Int32_4 + Static_out_26;

            // Same cap at the fade-out's start as in TrimStart; with Startframe 100 the example
            // above gives 90.
            var Static_out_28 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Min<_Tilda_Core_.VL.Tilda.ClipOperation_C.__WITNESS__, int>(Static_out_19, Static_out_27);

            var Static_out_32 = Input.SetStartframe(Static_out_28);

            var Static_out_34 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Min<_Tilda_Core_.VL.Tilda.ClipOperation_C.__WITNESS__, int>(Static_out_10, Static_out_14);

            var Static_out_36 = Static_out_32.SetInPoint(Static_out_34);

            int Static_out_20 = SourceDuration;

            int Static_out_21 = duration;

            int Static_out_27a = Static_out_26;

            int Int32_10 = -1;

            int Static_out_29 = Static_out_27a * Int32_10;

            // Duration grows by the effective move, here 50 + 10 = 60, and is capped at
            // SourceDuration.
            int Static_out_30 = Static_out_21 + Static_out_29;

            var Static_out_38 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Min<_Tilda_Core_.VL.Tilda.ClipOperation_C.__WITNESS__, int>(Static_out_30, Static_out_20);

            var Static_out_40 = Static_out_36.SetDuration(Static_out_38);

            TildaClip_Out = Static_out_40;




          

            // Keeps the start frame actually applied, available after the call.
            NewStartframe = Static_out_28;

           

            return this;
        }


        /// <summary>
        /// Moves the end by Move with the in point fixed: Duration + Move, capped at SourceDuration
        /// - InPoint, for example 100 - 10 = 90.
        /// </summary>
        public VL.Tilda.ClipOperation_C TrimEndAndKeepMediaInPlace
            (out VL.Tilda.IClip_I TildaClip_Out)
        {


            var Input = Clip;

            int duration = Duration;

            int Move = this.Move;
            int Static_out = duration + Move;


            int Int32_4 = SourceDuration;

            int Int32_2 = InPoint;

            var Static_out_8 = Int32_4 - Int32_2;

            var Static_out_10 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Min<_Tilda_Core_.VL.Tilda.ClipOperation_C.__WITNESS__, int>(Static_out, Static_out_8);

            var Static_out_11 = Input.SetDuration(Static_out_10);

            TildaClip_Out = Static_out_11;

            return this;
        }


        /// <summary>
        /// Default instance: null clip, default context and every number zero.
        /// </summary>
        [global::VL.Core.CompilerServices.CreateDefault]
        public static VL.Tilda.ClipOperation_C CreateDefault()
        {
            return new ClipOperation_C(global::VL.Core.NodeContext.Default, global::VL.Core.VLObject.NewIdentity(), 0f, false
                     , 0f
                    , 0f
                   , 0
                   , 0
                   , 0f


                            , default(VL.Tilda.IClip_I)
               , 0
               , 0
               , 0
               , 0
               , 0
               , 0
               , 0f
               , 0
               , 0
               , 0
               , 0
               
                );
        }


        /// <summary>
        /// Factory for new instances: runs Create with a null clip, which gives the same zeroed
        /// snapshot but uses the caller's context.
        /// </summary>
        [global::VL.Core.CompilerServices.CreateNew]
        public static VL.Tilda.ClipOperation_C __Create__
     (
          global::VL.Core.NodeContext Node_Context_In
    )
        {


            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();

            VL.Tilda.IClip_I Clip_In = null;

            var Static_out = Create
                (
                       Node_Context_In
                       , Clip_In


                    );

            return Static_out;
        }


        /// <summary>
        /// Supplies plain int greater and less comparisons as the type argument for the generic Max
        /// and Min calls above.
        /// </summary>
        private struct __WITNESS__ : _CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorGreater<int>, _CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorLess<int>
        {
            public bool OperatorGreater(int Input, int Input_2)
            {
                bool Static_out = Input > Input_2;
                return Static_out;
            }

            public bool OperatorLess(int Input, int Input_2)
            {
                bool Static_out = Input < Input_2;
                return Static_out;
            }
        }
    }

}
