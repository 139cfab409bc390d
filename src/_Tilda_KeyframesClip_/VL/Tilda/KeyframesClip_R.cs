/*
 * An immutable timeline clip that stores keyframes relative to its own start frame and implements
 * IClip_I alongside the other clip types. Every setter goes through __With__, which returns this
 * when all arguments equal the current fields and otherwise a new object with the same Context and
 * Identity, so callers must keep the clip that comes back. Keyframe edits build new spreads. The
 * explicit IClip_I members forward to the underscore-suffixed methods or return this.
 * CreateDefault caches one shared instance, while __Create__ and IClip_I.Create go through
 * Create_, which assigns a fresh GUID.
 */
#pragma warning disable
namespace _Tilda_KeyframesClip_.VL.Tilda {
    using System;
    
    /// <summary>
    /// Element KeyframesClip: a timeline clip holding keyframes (frames relative to Startframe)
    /// whose value spreads have Capacity entries each.
    /// </summary>
    [global::VL.Core.ElementAttribute(IsImmutable=true)]
    [global::System.SerializableAttribute()]
    public class KeyframesClip_R : global::VL.Core.VLObject, global::_Tilda_Core_.VL.Tilda.IClip_I, global::VL.Core.IVLObject, global::_Tilda_Core_.VL.Tilda.IEditable_I {
        
        /// <summary>
        /// The length that SetCapacity resizes every keyframe's value spread to. It is 0 after
        /// Create_, and SetCapacity never stores a negative value; the constructor stores whatever
        /// it is given.
        /// </summary>
        public int Capacity;
        
        public string Category;
        
        /// <summary>
        /// Length in frames. SetDuration_ keeps it at least FadeIn + FadeOut + 1, but the
        /// constructor, Create_ and __With__ store it as given.
        /// </summary>
        public int Duration;
        
        /// <summary>
        /// SetFadeIn_ and SetFadeOut_ store any value without checking it against Duration; only
        /// SetDuration_ relates the two fades to the length.
        /// </summary>
        public int FadeIn;
        
        public int FadeOut;
        
        /// <summary>
        /// Create_ draws a new GUID on each call, so two clips built with identical arguments still
        /// differ here. SetGUID_ replaces it with a chosen value.
        /// </summary>
        public global::System.Guid GUID;
        
        /// <summary>
        /// SetInPoint_ clamps this to at least 0; the constructor and Create_ store it unclamped.
        /// </summary>
        public int InPoint;
        
        /// <summary>
        /// Frames here are relative to Startframe. GetKeyframesAbsolute produces the timeline-frame
        /// copy without changing this spread.
        /// </summary>
        public global::VL.Lib.Collections.Spread<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R> Keyframes;
        
        public string Name;
        
        public int SourceDuration;
        
        /// <summary>
        /// Because keyframes are stored relative to this frame, moving the clip with SetStartframe_
        /// also moves the absolute frames that GetKeyframesAbsolute reports.
        /// </summary>
        public int Startframe;
        
        public string Variable;
        
        public int Y;
        
        /// <summary>
        /// Filled on the first CreateDefault call and returned by every later one, so all default
        /// clips share a single object.
        /// </summary>
        private static global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R __DEFAULT__;
        
        /// <summary>
        /// The base receives the context with IsImmutable set. As a result, __With__ on this clip
        /// builds copies rather than overwriting fields.
        /// </summary>
        public KeyframesClip_R(global::VL.Core.NodeContext context, uint identity, int Capacity, string Category, int Duration, int FadeIn, int FadeOut, global::System.Guid GUID, int InPoint, global::VL.Lib.Collections.Spread<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R> Keyframes, string Name, int SourceDuration, int Startframe, string Variable, int Y) : 
                base(context.WithIsImmutable(true), identity) {
            this.Capacity = Capacity;
            this.Category = Category;
            this.Duration = Duration;
            this.FadeIn = FadeIn;
            this.FadeOut = FadeOut;
            this.GUID = GUID;
            this.InPoint = InPoint;
            this.Keyframes = Keyframes;
            this.Name = Name;
            this.SourceDuration = SourceDuration;
            this.Startframe = Startframe;
            this.Variable = Variable;
            this.Y = Y;
        }
        
        /// <summary>
        /// In an immutable context this returns the same instance when nothing changed; otherwise a
        /// copy with the same Context and Identity. The keyframe spread is compared by reference.
        /// </summary>
        public KeyframesClip_R __With__(int Capacity, string Category, int Duration, int FadeIn, int FadeOut, global::System.Guid GUID, int InPoint, global::VL.Lib.Collections.Spread<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R> Keyframes, string Name, int SourceDuration, int Startframe, string Variable, int Y) {
            if (this.Context.IsImmutable) {
                // Strings are compared by value and the GUID through EqualityComparer, but the
                // keyframe spread by reference. SetName_("Intro") on a clip already named "Intro"
                // returns the same object, whereas a new spread with equal contents still yields a
                // new clip.
                if ((Capacity == this.Capacity) 
                            && (Category == this.Category) 
                            && (Duration == this.Duration) 
                            && (FadeIn == this.FadeIn) 
                            && (FadeOut == this.FadeOut) 
                            && global::System.Collections.Generic.EqualityComparer<global::System.Guid>.Default.Equals(GUID, this.GUID) 
                            && (InPoint == this.InPoint) 
                            && ((object)Keyframes == (object)this.Keyframes) 
                            && (Name == this.Name) 
                            && (SourceDuration == this.SourceDuration) 
                            && (Startframe == this.Startframe) 
                            && (Variable == this.Variable) 
                            && (Y == this.Y)) {
                    return this;
                }
                else {
                    // The copy keeps this Context and Identity, so it stands for the same element
                    // with changed values; the original object is left as it was.
                    return new KeyframesClip_R(this.Context, this.Identity, Capacity, Category, Duration, FadeIn, FadeOut, GUID, InPoint, Keyframes, Name, SourceDuration, Startframe, Variable, Y);
                }
            }
            else {
                // Here the fields are overwritten in place and the same object is returned, so
                // every holder of this reference sees the change.
                this.Capacity = Capacity;
                this.Category = Category;
                this.Duration = Duration;
                this.FadeIn = FadeIn;
                this.FadeOut = FadeOut;
                this.GUID = GUID;
                this.InPoint = InPoint;
                this.Keyframes = Keyframes;
                this.Name = Name;
                this.SourceDuration = SourceDuration;
                this.Startframe = Startframe;
                this.Variable = Variable;
                this.Y = Y;
                return this;
            }
        }
        
        /// <summary>
        /// Creates a clip with no keyframes, capacity 0 (unset), a new GUID and the same category
        /// fallback as EnvelopeClip_R.
        /// </summary>
        public static global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R Create_(global::VL.Core.NodeContext Node_Context, string Name_In, int Y_In, int Startframe_In, int Duration_In, int FadeIn_In, int FadeOut_In, string Variable_In, string Category_In, int InPoint_In, int SourceDuration_In) {
            global::System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            global::System.Guid GUID_In_Int_Temp = global::System.Guid.NewGuid();
            // A null, empty or whitespace-only category falls back to "Default".
            bool __local1 = global::System.String.IsNullOrWhiteSpace(Category_In);
            string __local2 = "Default";
            // Switch picks its third argument when the condition is true and its second otherwise.
            // "   " becomes "Default", while " Light" is kept with its leading space because it is
            // not whitespace-only.
            string Category_In_Int_Temp = global::VL.Lib.Control.SwitchNodes.Switch<string>(__local1, Category_In, __local2);
            // Capacity starts at 0 and Keyframes as an empty spread. Startframe, Duration, fades
            // and InPoint are stored unclamped, so Create_ can produce a Duration below FadeIn +
            // FadeOut + 1 that only a later SetDuration_ would raise. Note that the constructor
            // takes Y last while Create_ takes it second.
            return new global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R(Node_Context, global::VL.Core.VLObject.NewIdentity(), 0, Category_In_Int_Temp, Duration_In, FadeIn_In, FadeOut_In, GUID_In_Int_Temp, InPoint_In, _VL_Collections_.Collections.Spread._Operations_.CreateDefault<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R>(), Name_In, SourceDuration_In, Startframe_In, Variable_In, Y_In);
        }
        
        /// <summary>
        /// Hands out all IClip_I fields in Create order, then returns this.
        /// </summary>
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R Split_(out string Name_Out, out global::System.Guid GUID_Out, out int Y_Out, out int Startframe_Out, out int Duration_Out, out int FadeIn_Out, out int FadeOut_Out, out string Variable_Out, out string Category_Out, out int InPoint_Out, out int SourceDuration_Out) {
            // Capacity and Keyframes are not IClip_I fields and are not handed out here;
            // GetCapacity and GetKeyframes read them.
            Name_Out = Name;
            GUID_Out = GUID;
            Y_Out = Y;
            Startframe_Out = Startframe;
            Duration_Out = Duration;
            FadeIn_Out = FadeIn;
            FadeOut_Out = FadeOut;
            Variable_Out = Variable;
            Category_Out = Category;
            InPoint_Out = InPoint;
            SourceDuration_Out = SourceDuration;
            return this;
        }
        
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R GetKeyframes(out global::VL.Lib.Collections.Spread<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R> Keyframes_Out) {
            // Returns the stored relative spread itself, with no Startframe offset applied.
            Keyframes_Out = Keyframes;
            return this;
        }
        
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R SetKeyframes(global::VL.Lib.Collections.Spread<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R> Keyframes_In) {
            return this.__With__(Capacity, Category, Duration, FadeIn, FadeOut, GUID, InPoint, Keyframes_In, Name, SourceDuration, Startframe, Variable, Y);
        }
        
        /// <summary>
        /// The keyframes moved to timeline frames: frame, ease-in and ease-out frames are offset by
        /// Startframe (Keyframe_R.OffsetKeyframe). A keyframe at 20 with ease 5/5 in a clip
        /// starting at 100 gives 120, 115 and 125.
        /// </summary>
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R GetKeyframesAbsolute(out global::VL.Lib.Collections.Spread<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R> Keyframes_Out) {
            int __local1 = Startframe;
            // The builder starts from an empty spread with room for 16 entries and receives the
            // offset keyframes in their stored order.
            global::VL.Core.CompilerServices.CollectionBuilders.SpreadBuilder<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R> __local2 = global::VL.Core.CompilerServices.CollectionBuilders.GetBuilder<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R>(_VL_Collections_.Collections.Spread._Operations_.CreateDefault<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R>(), 16);
            global::VL.Lib.Collections.Spread<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R> __local3;
            try {
                foreach (var __local4 in global::VL.Core.CompilerServices.CollectionExtensions.AsArray(Keyframes)) {
                    __local2.Add(__local4.OffsetKeyframe(__local1));
                }
            }
            finally {
                // Commit runs in finally, so the builder is completed even when an offset call
                // throws. The exception still propagates, and no spread is returned in that case.
                __local3 = __local2.Commit();
            }
            Keyframes_Out = __local3;
            return this;
        }
        
        /// <summary>
        /// Appends a keyframe at Frame_In (relative to the clip start) with the given eases and
        /// values. Order and duplicates are left to SanitizeKeyframes.
        /// </summary>
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R AddKeyframe(int Frame_In, int EaseIn_In, int EaseOut_In, global::VL.Lib.Collections.Spread<float> Values_In) {
            // The keyframe is built in this clip's Context. This method does not resize Values_In
            // to Capacity, so two values added to a clip of capacity 3 stay two here.
            global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R __local1 = global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R.Create(this.Context, Frame_In, EaseIn_In, EaseOut_In, Values_In);
            // SpreadNodes.Add appends at the end. In the example host, keyframes added at 0 and
            // then 100 keep that order, and the clip's previous spread is unchanged.
            global::VL.Lib.Collections.Spread<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R> __local2 = global::VL.Lib.Collections.SpreadNodes.Add<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R>(Keyframes, __local1);
            return this.__With__(Capacity, Category, Duration, FadeIn, FadeOut, GUID, InPoint, __local2, Name, SourceDuration, Startframe, Variable, Y);
        }
        
        /// <summary>
        /// Drops the keyframe at Index_In; an index outside the list changes nothing.
        /// </summary>
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R RemoveKeyframeAt(int Index_In) {
            global::VL.Core.CompilerServices.CollectionBuilders.SpreadBuilder<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R> __local1 = global::VL.Core.CompilerServices.CollectionBuilders.GetBuilder<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R>(_VL_Collections_.Collections.Spread._Operations_.CreateDefault<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R>(), 16);
            global::VL.Lib.Collections.Spread<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R> __local2;
            try {
                int __local3 = 0;
                foreach (var __local4 in global::VL.Core.CompilerServices.CollectionExtensions.AsArray(Keyframes)) {
                    // Only the position equal to Index_In is skipped. Removing index 1 from [a, b,
                    // c] gives [a, c], while -1 or 3 skips nothing and every keyframe is copied.
                    if (__local3 != Index_In) {
                        __local1.Add(__local4);
                    }
                    __local3++;
                }
            }
            finally {
                __local2 = __local1.Commit();
            }
            return this.__With__(Capacity, Category, Duration, FadeIn, FadeOut, GUID, InPoint, __local2, Name, SourceDuration, Startframe, Variable, Y);
        }
        
        /// <summary>
        /// Replaces the values of the keyframe at Index_In; an index outside the list changes
        /// nothing.
        /// </summary>
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R SetKeyframeValues(int Index_In, global::VL.Lib.Collections.Spread<float> Values_In) {
            // An index of -1 or one equal to Count returns this clip unchanged, before any
            // keyframe is touched.
            if (Index_In < 0 || Index_In >= Keyframes.Count) {
                return this;
            }
            // Only this keyframe's values change; its frame and eases stay. The values are not
            // resized to Capacity in this method.
            global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R __local1 = Keyframes[Index_In].SetValues(Values_In);
            // SetSlice replaces the entry at Index_In, so the keyframe count and order are kept.
            global::VL.Lib.Collections.Spread<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R> __local2 = global::VL.Lib.Collections.SpreadNodes.SetSlice<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R>(Keyframes, __local1, Index_In);
            return this.__With__(Capacity, Category, Duration, FadeIn, FadeOut, GUID, InPoint, __local2, Name, SourceDuration, Startframe, Variable, Y);
        }
        
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R GetCapacity(out int Capacity_Out) {
            Capacity_Out = Capacity;
            return this;
        }
        
        /// <summary>
        /// Stores the number of values per keyframe (at least 0) and resizes every keyframe's
        /// values to it: growing pads with 0, shrinking drops trailing values.
        /// </summary>
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R SetCapacity(int Capacity_In) {
            // Negative requests are clamped: SetCapacity(-3) stores 0 and resizes every keyframe's
            // values to 0 entries.
            int __local1 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Max<KeyframesClip_R.__WITNESS__, int>(Capacity_In, 0);
            // ResizeAll is applied to the whole keyframe spread. Going from 2 to 3 turns values
            // [1, 200] into [1, 200, 0], and going back to 1 leaves [1].
            global::VL.Lib.Collections.Spread<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R> __local2 = global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip._Operations_.ResizeAll(Keyframes, __local1);
            return this.__With__(__local1, Category, Duration, FadeIn, FadeOut, GUID, InPoint, __local2, Name, SourceDuration, Startframe, Variable, Y);
        }
        
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R IncreaseCapacity() {
            return this.SetCapacity(Capacity + 1);
        }
        
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R DecreaseCapacity() {
            // From a capacity of 0 this asks for -1, which SetCapacity clamps back to 0.
            return this.SetCapacity(Capacity - 1);
        }
        
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R SetStartframe_(int Startframe_In) {
            return this.__With__(Capacity, Category, Duration, FadeIn, FadeOut, GUID, InPoint, Keyframes, Name, SourceDuration, Startframe_In, Variable, Y);
        }
        
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R SetYPos_(int Y_In) {
            return this.__With__(Capacity, Category, Duration, FadeIn, FadeOut, GUID, InPoint, Keyframes, Name, SourceDuration, Startframe, Variable, Y_In);
        }
        
        /// <summary>
        /// Stores a new length of at least FadeIn + FadeOut + 1, like EnvelopeClip_R. Keyframes
        /// keep their frames.
        /// </summary>
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R SetDuration_(int Duration_In) {
            // With FadeIn 10 and FadeOut 20 the minimum is 31. SetDuration_(25) stores 31 and
            // SetDuration_(100) stores 100; the fades are never reduced to fit.
            int __local1 = (FadeIn + FadeOut) + 1;
            int __local2 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Max<KeyframesClip_R.__WITNESS__, int>(Duration_In, __local1);
            return this.__With__(Capacity, Category, __local2, FadeIn, FadeOut, GUID, InPoint, Keyframes, Name, SourceDuration, Startframe, Variable, Y);
        }
        
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R GetGUID_(out global::System.Guid GUID_Out) {
            GUID_Out = GUID;
            return this;
        }
        
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R GetName_(out string Name_Out) {
            Name_Out = Name;
            return this;
        }
        
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R SetFadeIn_(int FadeIn_In) {
            return this.__With__(Capacity, Category, Duration, FadeIn_In, FadeOut, GUID, InPoint, Keyframes, Name, SourceDuration, Startframe, Variable, Y);
        }
        
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R SetFadeOut_(int FadeOut_In) {
            return this.__With__(Capacity, Category, Duration, FadeIn, FadeOut_In, GUID, InPoint, Keyframes, Name, SourceDuration, Startframe, Variable, Y);
        }
        
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R SetVariable_(string Variable_In) {
            return this.__With__(Capacity, Category, Duration, FadeIn, FadeOut, GUID, InPoint, Keyframes, Name, SourceDuration, Startframe, Variable_In, Y);
        }
        
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R SetName_(string Name_In) {
            return this.__With__(Capacity, Category, Duration, FadeIn, FadeOut, GUID, InPoint, Keyframes, Name_In, SourceDuration, Startframe, Variable, Y);
        }
        
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R GetFadeOut_(out int FadeOut_Out) {
            FadeOut_Out = FadeOut;
            return this;
        }
        
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R GetFadeIn_(out int FadeIn_Out) {
            FadeIn_Out = FadeIn;
            return this;
        }
        
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R SetCategory_(string Category_In) {
            return this.__With__(Capacity, Category_In, Duration, FadeIn, FadeOut, GUID, InPoint, Keyframes, Name, SourceDuration, Startframe, Variable, Y);
        }
        
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R GetCategory_(out string Category_Out) {
            Category_Out = Category;
            return this;
        }
        
        /// <summary>
        /// Clamps the in point to be at least 0, like EnvelopeClip_R.
        /// </summary>
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R SetInPoint_(int InPoint_In) {
            // SetInPoint_(-5) stores 0; positive values are kept as given, with no upper bound
            // against SourceDuration.
            int __local1 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Max<KeyframesClip_R.__WITNESS__, int>(InPoint_In, 0);
            return this.__With__(Capacity, Category, Duration, FadeIn, FadeOut, GUID, __local1, Keyframes, Name, SourceDuration, Startframe, Variable, Y);
        }
        
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R GetInPoint_(out int InPoint_Out) {
            InPoint_Out = InPoint;
            return this;
        }
        
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R SetGUID_(global::System.Guid GUID_In) {
            return this.__With__(Capacity, Category, Duration, FadeIn, FadeOut, GUID_In, InPoint, Keyframes, Name, SourceDuration, Startframe, Variable, Y);
        }
        
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R GetSourceDuration_(out int SourceDuration_Out) {
            SourceDuration_Out = SourceDuration;
            return this;
        }
        
        public global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R SetSourceDuration_(int SourceDuration_In) {
            return this.__With__(Capacity, Category, Duration, FadeIn, FadeOut, GUID, InPoint, Keyframes, Name, SourceDuration_In, Startframe, Variable, Y);
        }
        
        [global::VL.Core.CompilerServices.CreateDefaultAttribute()]
        public static global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R CreateDefault() {
            // The first call builds the instance through CreateDefaultInstance; every later call
            // returns that same object.
            return __DEFAULT__ ?? (__DEFAULT__ = CreateDefaultInstance());
        }
        
        [global::VL.Core.CompilerServices.CreateNewAttribute()]
        public static global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R __Create__(global::VL.Core.NodeContext Node_Context_In) {
            global::System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            // Empty name and category go through Create_, so the category becomes "Default" and
            // the clip gets a new GUID.
            return KeyframesClip_R.Create_(Node_Context_In, "", 0, 0, 0, 0, 0, "", "", 0, 0);
        }
        
        internal static global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R CreateDefaultInstance() {
            // Unlike Create_, this keeps the category as the empty string and takes its GUID from
            // the library's default GUID operation rather than NewGuid.
            return new global::_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R(global::VL.Core.NodeContext.Default, global::VL.Core.VLObject.NewIdentity(), 0, "", 0, 0, 0, _CoreLibBasics_.System.GUID.Advanced._Operations_.CreateDefault(), 0, _VL_Collections_.Collections.Spread._Operations_.CreateDefault<global::_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R>(), "", 0, 0, "", 0);
        }
        
        /// <summary>
        /// Interface creation goes through Create_, so the GUID_In argument is replaced by a new
        /// GUID, as in EnvelopeClip_R.
        /// </summary>
        global::_Tilda_Core_.VL.Tilda.IClip_I _Tilda_Core_.VL.Tilda.IClip_I.Create(global::VL.Core.NodeContext Node_Context, string Name_In, global::System.Guid GUID_In, int Y_In, int Startframe_In, int Duration_In, int FadeIn_In, int FadeOut_In, string Variable_In, string Category_In, int InPoint_In, int SourceDuration_In) {
            return KeyframesClip_R.Create_(Node_Context, Name_In, Y_In, Startframe_In, Duration_In, FadeIn_In, FadeOut_In, Variable_In, Category_In, InPoint_In, SourceDuration_In);
        }
        
        /// <summary>
        /// Update, SetOrder, FadeValues and GetDelegate return this clip unchanged for this clip
        /// type.
        /// </summary>
        global::_Tilda_Core_.VL.Tilda.IClip_I _Tilda_Core_.VL.Tilda.IClip_I.Update() {
            return this;
        }
        
        global::_Tilda_Core_.VL.Tilda.IClip_I _Tilda_Core_.VL.Tilda.IClip_I.Split(out string Name_Out, out global::System.Guid GUID_Out, out int Y_Out, out int Startframe_Out, out int Duration_Out, out int FadeIn_Out, out int FadeOut_Out, out string Variable_Out, out string Category_Out, out int InPoint_Out, out int SourceDuration_Out) {
            return this.Split_(out Name_Out, out GUID_Out, out Y_Out, out Startframe_Out, out Duration_Out, out FadeIn_Out, out FadeOut_Out, out Variable_Out, out Category_Out, out InPoint_Out, out SourceDuration_Out);
        }
        
        global::_Tilda_Core_.VL.Tilda.IClip_I _Tilda_Core_.VL.Tilda.IClip_I.SetOrder() {
            return this;
        }
        
        global::_Tilda_Core_.VL.Tilda.IClip_I _Tilda_Core_.VL.Tilda.IClip_I.FadeValues() {
            return this;
        }
        
        /// <summary>
        /// The interface setters forward to the underscore-suffixed methods, so the clamps in
        /// SetDuration_ and SetInPoint_ also apply when the timeline calls through IClip_I.
        /// </summary>
        global::_Tilda_Core_.VL.Tilda.IClip_I _Tilda_Core_.VL.Tilda.IClip_I.SetStartframe(int Startframe_In) {
            return this.SetStartframe_(Startframe_In);
        }
        
        global::_Tilda_Core_.VL.Tilda.IClip_I _Tilda_Core_.VL.Tilda.IClip_I.SetYPos(int Y_In) {
            return this.SetYPos_(Y_In);
        }
        
        global::_Tilda_Core_.VL.Tilda.IClip_I _Tilda_Core_.VL.Tilda.IClip_I.SetDuration(int Duration_In) {
            return this.SetDuration_(Duration_In);
        }
        
        global::_Tilda_Core_.VL.Tilda.IClip_I _Tilda_Core_.VL.Tilda.IClip_I.GetGUID(out global::System.Guid GUID_Out) {
            return this.GetGUID_(out GUID_Out);
        }
        
        global::_Tilda_Core_.VL.Tilda.IClip_I _Tilda_Core_.VL.Tilda.IClip_I.GetName(out string Name_Out) {
            return this.GetName_(out Name_Out);
        }
        
        global::_Tilda_Core_.VL.Tilda.IClip_I _Tilda_Core_.VL.Tilda.IClip_I.SetFadeIn(int FadeIn_In) {
            return this.SetFadeIn_(FadeIn_In);
        }
        
        global::_Tilda_Core_.VL.Tilda.IClip_I _Tilda_Core_.VL.Tilda.IClip_I.SetFadeOut(int FadeOut_In) {
            return this.SetFadeOut_(FadeOut_In);
        }
        
        global::_Tilda_Core_.VL.Tilda.IClip_I _Tilda_Core_.VL.Tilda.IClip_I.SetVariable(string Variable_In) {
            return this.SetVariable_(Variable_In);
        }
        
        global::_Tilda_Core_.VL.Tilda.IClip_I _Tilda_Core_.VL.Tilda.IClip_I.SetName(string Name_In) {
            return this.SetName_(Name_In);
        }
        
        global::_Tilda_Core_.VL.Tilda.IClip_I _Tilda_Core_.VL.Tilda.IClip_I.GetFadeOut(out int FadeOut_Out) {
            return this.GetFadeOut_(out FadeOut_Out);
        }
        
        global::_Tilda_Core_.VL.Tilda.IClip_I _Tilda_Core_.VL.Tilda.IClip_I.GetFadeIn(out int FadeIn_Out) {
            return this.GetFadeIn_(out FadeIn_Out);
        }
        
        global::_Tilda_Core_.VL.Tilda.IClip_I _Tilda_Core_.VL.Tilda.IClip_I.SetCategory(string Category_In) {
            return this.SetCategory_(Category_In);
        }
        
        global::_Tilda_Core_.VL.Tilda.IClip_I _Tilda_Core_.VL.Tilda.IClip_I.GetCategory(out string Category_Out) {
            return this.GetCategory_(out Category_Out);
        }
        
        global::_Tilda_Core_.VL.Tilda.IClip_I _Tilda_Core_.VL.Tilda.IClip_I.SetInPoint(int InPoint_In) {
            return this.SetInPoint_(InPoint_In);
        }
        
        global::_Tilda_Core_.VL.Tilda.IClip_I _Tilda_Core_.VL.Tilda.IClip_I.SetSourceDuration(int SourceDuration_In) {
            return this.SetSourceDuration_(SourceDuration_In);
        }
        
        global::_Tilda_Core_.VL.Tilda.IClip_I _Tilda_Core_.VL.Tilda.IClip_I.GetInPoint(out int InPoint_Out) {
            return this.GetInPoint_(out InPoint_Out);
        }
        
        global::_Tilda_Core_.VL.Tilda.IClip_I _Tilda_Core_.VL.Tilda.IClip_I.GetSourceDuration(out int SourceDuration_Out) {
            return this.GetSourceDuration_(out SourceDuration_Out);
        }
        
        global::_Tilda_Core_.VL.Tilda.IClip_I _Tilda_Core_.VL.Tilda.IClip_I.SetGUID(global::System.Guid GUID_In) {
            return this.SetGUID_(GUID_In);
        }
        
        global::_Tilda_Core_.VL.Tilda.IClip_I _Tilda_Core_.VL.Tilda.IClip_I.GetDelegate() {
            return this;
        }
        
        /// <summary>
        /// Supplies the int greater-than comparison that the generic Max above uses.
        /// </summary>
        private struct __WITNESS__ : _CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorGreater<int> {
            
            /// <summary>
            /// Max uses this greater-than test, so SetCapacity(-3) compares -3 &gt; 0 and stores 0.
            /// </summary>
            public bool OperatorGreater(int Input, int Input_2) {
                return (Input > Input_2);
            }
        }
    }
}
