/*
 * Defines an immutable clip record implementing IClip_I that stores position (Startframe, Y),
 * lengths (Duration, SourceDuration, InPoint), fade lengths, a name, a variable, a category and a
 * Guid. Create_ defaults a blank category, assigns a new Guid and a new identity. Each setter
 * rebuilds the record through __With__ with one field replaced, and the getters and Split_ copy
 * fields into out parameters while returning the receiver. The explicit IClip_I members forward to
 * these underscore methods, so callers holding only the interface get the same behaviour.
 */
using System.Collections.Generic;
using _CoreLibBasics_.Math.Adaptive;
using _CoreLibBasics_.Math.Ranges.Generic;
using _CoreLibBasics_.Math.Ranges.Generic.Advanced;
using IntervalTree;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Runtime.CompilerServices;
using VL.Core;
using VL.Core.CompilerServices;
using VL.Lib.Control;
using VL.Lib.IO;
using VL.Lib.IO.Notifications;
using VL.Lib.Reactive;
using VL.Skia;
using Xenko.Core.Mathematics;

namespace _Tilda_Core_.VL.Tilda
#line hidden
{
    /// <summary>
    /// Values are changed by obtaining a new instance, so callers must keep the object a setter
    /// returns rather than the one they called it on.
    /// </summary>
    [global::VL.Core.ElementAttribute(PersistentId="QlDR5cC6ulOPll1dIFhvpV", TracingId=19308U, IsImmutable=true)]
    [global::System.Serializable()]
    public class ControlClip_R : global::VL.Core.VLObject, IClip_I
    {
        /// <summary>
        /// Create_ fills this from the same InPoint_In value as InPoint; every setter below then
        /// carries it through unchanged.
        /// </summary>
        [global::VL.Core.ElementAttribute(PersistentId="OT5bCWd0rEsL0dBFcwuvKM", TracingId=19716U)]
        public int __slot_OT5bCWd0rEsL0dBFcwuvKM;
        
        [global::VL.Core.ElementAttribute(PersistentId="UNOeUB0RmVDMKDIcxLi3Xz", TracingId=19589U)]
        public string Category;
        
        /// <summary>
        /// The minimum of FadeIn + FadeOut + 1 applies only when the value is written through
        /// SetDuration_; the constructor, __With__ and the other setters store whatever they are
        /// given.
        /// </summary>
        [global::VL.Core.ElementAttribute(PersistentId="EKoQWze1PTZOuJivG8FDCO", TracingId=19343U)]
        public int Duration;
        
        [global::VL.Core.ElementAttribute(PersistentId="BuH8NjStcqUPqFUP5rfvrt", TracingId=19352U)]
        public int FadeIn;
        
        [global::VL.Core.ElementAttribute(PersistentId="AdQ6In7UJILPWzHGztOmAu", TracingId=19359U)]
        public int FadeOut;
        
        /// <summary>
        /// Compared in __With__ through EqualityComparer&lt;Guid&gt;.Default, that is by value.
        /// </summary>
        [global::VL.Core.ElementAttribute(PersistentId="Bz6NqdZKmhTNlHUJdxdEPY", TracingId=19443U)]
        public global::System.Guid GUID;
        
        [global::VL.Core.ElementAttribute(PersistentId="F1MkxRfrchkLGqs1APnNGp", TracingId=19676U)]
        public int InPoint;
        
        [global::VL.Core.ElementAttribute(PersistentId="K0cJeq3k3JoM4T81dWDiLp", TracingId=19402U)]
        public string Name;
        
        [global::VL.Core.ElementAttribute(PersistentId="UFroWvcPgs3LGhZr13lJca", TracingId=19730U)]
        public int SourceDuration;
        
        [global::VL.Core.ElementAttribute(PersistentId="OQij06kEJLYN19V1fQdmsT", TracingId=19331U)]
        public int Startframe;
        
        [global::VL.Core.ElementAttribute(PersistentId="UABYne5KqihM8sstsH2fBd", TracingId=19371U)]
        public string Variable;
        
        [global::VL.Core.ElementAttribute(PersistentId="L4JGYwI0xnsLSIKHMmsKeF", TracingId=19318U)]
        public int Y;
        
        /// <summary>
        /// Cached default instance, built on the first CreateDefault call and shared afterwards.
        /// </summary>
        private static VL.Tilda.ControlClip_R __DEFAULT__;
        
        /// <summary>
        /// The context is stored with IsImmutable forced to true, the flag __With__ consults to
        /// choose between copying and writing in place.
        /// </summary>
        public ControlClip_R(
                    global::VL.Core.NodeContext context
                    , 
                    uint identity
                    , 
                    int __slot_OT5bCWd0rEsL0dBFcwuvKM
                    , 
                    string Category
                    , 
                    int Duration
                    , 
                    int FadeIn
                    , 
                    int FadeOut
                    , 
                    global::System.Guid GUID
                    , 
                    int InPoint
                    , 
                    string Name
                    , 
                    int SourceDuration
                    , 
                    int Startframe
                    , 
                    string Variable
                    , 
                    int Y) : 
                base(context.WithIsImmutable(true), identity)
        {
            this.__slot_OT5bCWd0rEsL0dBFcwuvKM = __slot_OT5bCWd0rEsL0dBFcwuvKM;
            this.Category = Category;
            this.Duration = Duration;
            this.FadeIn = FadeIn;
            this.FadeOut = FadeOut;
            this.GUID = GUID;
            this.InPoint = InPoint;
            this.Name = Name;
            this.SourceDuration = SourceDuration;
            this.Startframe = Startframe;
            this.Variable = Variable;
            this.Y = Y;
        }
        
        /// <summary>
        /// Central update path for every setter: all twelve field values must be supplied, so a
        /// setter passes the current value of every field it does not change.
        /// </summary>
        public VL.Tilda.ControlClip_R __With__(int __slot_OT5bCWd0rEsL0dBFcwuvKM, string Category, int Duration, int FadeIn, int FadeOut, global::System.Guid GUID, int InPoint, string Name, int SourceDuration, int Startframe, string Variable, int Y)
        {
            if (this.Context.IsImmutable)
            {
                // A single differing field is enough to trigger a copy. Strings compare by content
                // and the Guid by value, so setting a field to its current value returns this
                // instead of allocating.
                if ((__slot_OT5bCWd0rEsL0dBFcwuvKM != this.__slot_OT5bCWd0rEsL0dBFcwuvKM) || (Category != this.Category) || (Duration != this.Duration) || (FadeIn != this.FadeIn) || (FadeOut != this.FadeOut) || (!global::System.Collections.Generic.EqualityComparer<global::System.Guid>.Default.Equals(GUID, this.GUID)) || (InPoint != this.InPoint) || (Name != this.Name) || (SourceDuration != this.SourceDuration) || (Startframe != this.Startframe) || (Variable != this.Variable) || (Y != this.Y))
                {
                    // The copy keeps this.Context and this.Identity, so it represents the same
                    // clip in a new state.
                    return new VL.Tilda.ControlClip_R(this.Context, this.Identity, __slot_OT5bCWd0rEsL0dBFcwuvKM, Category, Duration, FadeIn, FadeOut, GUID, InPoint, Name, SourceDuration, Startframe, Variable, Y);
                }
                else
                {
                    return this;
                }
            }
            else
            {
                // In a mutable context the fields are overwritten on the receiver itself and it is
                // returned, so every other holder of this object sees the change.
                this.__slot_OT5bCWd0rEsL0dBFcwuvKM = __slot_OT5bCWd0rEsL0dBFcwuvKM;
                this.Category = Category;
                this.Duration = Duration;
                this.FadeIn = FadeIn;
                this.FadeOut = FadeOut;
                this.GUID = GUID;
                this.InPoint = InPoint;
                this.Name = Name;
                this.SourceDuration = SourceDuration;
                this.Startframe = Startframe;
                this.Variable = Variable;
                this.Y = Y;
                return this;
            }
        }
        
        /// <summary>
        /// Builds a new clip with a fresh identity from NewIdentity. The category is defaulted and
        /// a Guid is generated here, while Name, Y, the timing values and Variable are stored as
        /// given.
        /// </summary>
        public static VL.Tilda.ControlClip_R Create_(global::VL.Core.NodeContext Node_Context_In, global::System.Guid GUID_In, string Name_In, int Y_In, int Startframe_In, int Duration_In, int FadeIn_In, int FadeOut_In, string Variable_In, string Category_In, int InPoint_In, int SourceDuration_In)
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            bool temp_18;
            // Whether the category is null, empty or only whitespace decides, through the Switch
            // below, between the caller's category and the literal "Default".
            temp_18 = global::System.String.IsNullOrWhiteSpace(Category_In);
            string temp_20 = "Default";
            
            string temp_21;
            temp_21 = global::VL.Lib.Control.SwitchNodes.Switch<string>(temp_18, Category_In, temp_20);
            System.Guid temp_26;
            // A new Guid is drawn on every call, so two clips created with identical arguments
            // still get different GUID values.
            temp_26 = System.Guid.NewGuid();
            
            // Arguments follow the constructor's order, not this method's, and InPoint_In is
            // passed both to the unnamed slot field and to InPoint.
            VL.Tilda.ControlClip_R temp_53 = new VL.Tilda.ControlClip_R(Node_Context_In, global::VL.Core.VLObject.NewIdentity(), InPoint_In, temp_21, Duration_In, FadeIn_In, FadeOut_In, temp_26, InPoint_In, Name_In, SourceDuration_In, Startframe_In, Variable_In, Y_In);
            return temp_53;
        }
        
        /// <summary>
        /// Reads every field except the unnamed slot into out parameters and returns the receiver
        /// unchanged, so the call can be chained.
        /// </summary>
        public VL.Tilda.ControlClip_R Split_(out string Name_Out, out global::System.Guid GUID_Out, out int Y_Out, out int Startframe_Out, out int Duration_Out, out int FadeIn_Out, out int FadeOut_Out, out string Variable_Out, out string Category_Out, out int InPoint_Out, out int SourceDuration_Out)
        {
            var temp_2 = this.Category;
            var temp_4 = this.Startframe;
            var temp_6 = this.FadeIn;
            var temp_8 = this.Duration;
            var temp_10 = this.Y;
            var temp_12 = this.SourceDuration;
            var temp_14 = this.Name;
            var temp_16 = this.FadeOut;
            var temp_18 = this.InPoint;
            var temp_20 = this.Variable;
            var temp_22 = this.GUID;
            Name_Out = temp_14;
            GUID_Out = temp_22;
            Y_Out = temp_10;
            Startframe_Out = temp_4;
            Duration_Out = temp_8;
            FadeIn_Out = temp_6;
            FadeOut_Out = temp_16;
            Variable_Out = temp_20;
            Category_Out = temp_2;
            InPoint_Out = temp_18;
            SourceDuration_Out = temp_12;
            return this;
        }
        
        /// <summary>
        /// Like every setter here, passes the current values of all other fields to __With__. The
        /// result is this instance when Startframe_In equals the stored value, and a copy
        /// otherwise.
        /// </summary>
        public VL.Tilda.ControlClip_R SetStartframe_(int Startframe_In)
        {
            VL.Tilda.ControlClip_R temp_19;
            temp_19 = this.__With__(this.__slot_OT5bCWd0rEsL0dBFcwuvKM, this.Category, this.Duration, this.FadeIn, this.FadeOut, this.GUID, this.InPoint, this.Name, this.SourceDuration, Startframe_In, this.Variable, this.Y);
            return temp_19;
        }
        
        public VL.Tilda.ControlClip_R SetYPos_(int Y_In)
        {
            VL.Tilda.ControlClip_R temp_19;
            temp_19 = this.__With__(this.__slot_OT5bCWd0rEsL0dBFcwuvKM, this.Category, this.Duration, this.FadeIn, this.FadeOut, this.GUID, this.InPoint, this.Name, this.SourceDuration, this.Startframe, this.Variable, Y_In);
            return temp_19;
        }
        
        /// <summary>
        /// Keeps the clip long enough to hold both fades plus one more unit: the stored value is
        /// the larger of Duration_In and FadeIn + FadeOut + 1. With FadeIn 10 and FadeOut 5 the
        /// floor is 16, so Duration_In 12 becomes 16 while Duration_In 40 stays 40.
        /// </summary>
        public VL.Tilda.ControlClip_R SetDuration_(int Duration_In)
        {
            var temp_3 = this.FadeIn;
            var temp_5 = this.FadeOut;
            var temp_7 = (temp_3 + temp_5);
            var temp_9 = 1;
            var temp_11 = (temp_7 + temp_9);
            int temp_19;
            // Max compares through the __WITNESS__ struct's greater-than; on a tie both candidates
            // are the same number, so the result does not depend on which one is picked.
            temp_19 = _CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Max<__WITNESS__, int>(Duration_In, temp_11);
            VL.Tilda.ControlClip_R temp_23;
            // The fades are passed back unchanged; only Duration is replaced.
            temp_23 = this.__With__(this.__slot_OT5bCWd0rEsL0dBFcwuvKM, this.Category, temp_19, temp_3, temp_5, this.GUID, this.InPoint, this.Name, this.SourceDuration, this.Startframe, this.Variable, this.Y);
            return temp_23;
        }
        
        public VL.Tilda.ControlClip_R GetGUID_(out global::System.Guid GUID_Out)
        {
            var temp_2 = this.GUID;
            GUID_Out = temp_2;
            return this;
        }
        
        public VL.Tilda.ControlClip_R GetName_(out string Name_Out)
        {
            var temp_2 = this.Name;
            Name_Out = temp_2;
            return this;
        }
        
        /// <summary>
        /// Duration is left as it is; the FadeIn + FadeOut + 1 floor is applied only when
        /// SetDuration_ runs.
        /// </summary>
        public VL.Tilda.ControlClip_R SetFadeIn_(int FadeIn_In)
        {
            VL.Tilda.ControlClip_R temp_19;
            temp_19 = this.__With__(this.__slot_OT5bCWd0rEsL0dBFcwuvKM, this.Category, this.Duration, FadeIn_In, this.FadeOut, this.GUID, this.InPoint, this.Name, this.SourceDuration, this.Startframe, this.Variable, this.Y);
            return temp_19;
        }
        
        /// <summary>
        /// As with SetFadeIn_, the stored Duration is not recomputed against the new fade.
        /// </summary>
        public VL.Tilda.ControlClip_R SetFadeOut_(int FadeOut_In)
        {
            VL.Tilda.ControlClip_R temp_19;
            temp_19 = this.__With__(this.__slot_OT5bCWd0rEsL0dBFcwuvKM, this.Category, this.Duration, this.FadeIn, FadeOut_In, this.GUID, this.InPoint, this.Name, this.SourceDuration, this.Startframe, this.Variable, this.Y);
            return temp_19;
        }
        
        public VL.Tilda.ControlClip_R SetVariable_(string Variable_In)
        {
            VL.Tilda.ControlClip_R temp_19;
            temp_19 = this.__With__(this.__slot_OT5bCWd0rEsL0dBFcwuvKM, this.Category, this.Duration, this.FadeIn, this.FadeOut, this.GUID, this.InPoint, this.Name, this.SourceDuration, this.Startframe, Variable_In, this.Y);
            return temp_19;
        }
        
        public VL.Tilda.ControlClip_R SetName_(string Name_In)
        {
            VL.Tilda.ControlClip_R temp_19;
            temp_19 = this.__With__(this.__slot_OT5bCWd0rEsL0dBFcwuvKM, this.Category, this.Duration, this.FadeIn, this.FadeOut, this.GUID, this.InPoint, Name_In, this.SourceDuration, this.Startframe, this.Variable, this.Y);
            return temp_19;
        }
        
        public VL.Tilda.ControlClip_R GetFadeOut_(out int FadeOut_Out)
        {
            var temp_2 = this.FadeOut;
            FadeOut_Out = temp_2;
            return this;
        }
        
        public VL.Tilda.ControlClip_R GetFadeIn_(out int FadeIn_Out)
        {
            var temp_2 = this.FadeIn;
            FadeIn_Out = temp_2;
            return this;
        }
        
        /// <summary>
        /// The category is stored as given; the blank-to-"Default" choice made in Create_ is not
        /// repeated here.
        /// </summary>
        public VL.Tilda.ControlClip_R SetCategory_(string Category_In)
        {
            VL.Tilda.ControlClip_R temp_19;
            temp_19 = this.__With__(this.__slot_OT5bCWd0rEsL0dBFcwuvKM, Category_In, this.Duration, this.FadeIn, this.FadeOut, this.GUID, this.InPoint, this.Name, this.SourceDuration, this.Startframe, this.Variable, this.Y);
            return temp_19;
        }
        
        public VL.Tilda.ControlClip_R GetCategory_(out string Category_Out)
        {
            var temp_2 = this.Category;
            Category_Out = temp_2;
            return this;
        }
        
        /// <summary>
        /// Only InPoint changes; the unnamed slot field keeps the value it received at creation.
        /// </summary>
        public VL.Tilda.ControlClip_R SetInPoint_(int InPoint_In)
        {
            VL.Tilda.ControlClip_R temp_19;
            temp_19 = this.__With__(this.__slot_OT5bCWd0rEsL0dBFcwuvKM, this.Category, this.Duration, this.FadeIn, this.FadeOut, this.GUID, InPoint_In, this.Name, this.SourceDuration, this.Startframe, this.Variable, this.Y);
            return temp_19;
        }
        
        /// <summary>
        /// Returns the receiver without changing any field.
        /// </summary>
        public VL.Tilda.ControlClip_R SetOutPoint()
        {
            return this;
        }
        
        public VL.Tilda.ControlClip_R GetInPoint_(out int InPoint_Out)
        {
            var temp_2 = this.InPoint;
            InPoint_Out = temp_2;
            return this;
        }
        
        /// <summary>
        /// Returns the receiver without reading or changing any field.
        /// </summary>
        public VL.Tilda.ControlClip_R GetOutPoint()
        {
            return this;
        }
        
        public VL.Tilda.ControlClip_R SetGUID_(global::System.Guid GUID_In)
        {
            VL.Tilda.ControlClip_R temp_19;
            temp_19 = this.__With__(this.__slot_OT5bCWd0rEsL0dBFcwuvKM, this.Category, this.Duration, this.FadeIn, this.FadeOut, GUID_In, this.InPoint, this.Name, this.SourceDuration, this.Startframe, this.Variable, this.Y);
            return temp_19;
        }
        
        /// <summary>
        /// SourceDuration is independent of Duration; neither setter adjusts the other.
        /// </summary>
        public VL.Tilda.ControlClip_R SetSourceDuration_(int SourceDuration_In)
        {
            VL.Tilda.ControlClip_R temp_19;
            temp_19 = this.__With__(this.__slot_OT5bCWd0rEsL0dBFcwuvKM, this.Category, this.Duration, this.FadeIn, this.FadeOut, this.GUID, this.InPoint, this.Name, SourceDuration_In, this.Startframe, this.Variable, this.Y);
            return temp_19;
        }
        
        public VL.Tilda.ControlClip_R GetSourceDuration_(out int SourceDuration_Out)
        {
            var temp_2 = this.SourceDuration;
            SourceDuration_Out = temp_2;
            return this;
        }
        
        /// <summary>
        /// Does no per-call work and returns the receiver; IClip_I.Update forwards here.
        /// </summary>
        public VL.Tilda.ControlClip_R Update_()
        {
            return this;
        }
        
        [global::VL.Core.CompilerServices.CreateDefaultAttribute()]
        public static new VL.Tilda.ControlClip_R CreateDefault()
        {
            return __DEFAULT__ ?? (__DEFAULT__ = __Default__());
        }
        
        [global::VL.Core.CompilerServices.CreateNewAttribute()]
        public static VL.Tilda.ControlClip_R __Create__(global::VL.Core.NodeContext Node_Context_In)
        {
            // Builds a fresh clip for the given context with empty strings and zero numbers,
            // passing __GUID13 as the Guid argument.
            global::System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            var temp_2 = __GUID13; 
            
            var temp_4 = "";
            var temp_6 = 0;
            var temp_8 = 0;
            var temp_10 = 0;
            var temp_12 = 0;
            var temp_14 = 0;
            var temp_16 = "";
            var temp_18 = "";
            var temp_20 = 0;
            var temp_22 = 0;
            
            var temp_24 = Create_(Node_Context_In, temp_2, temp_4, temp_6, temp_8, temp_10, temp_12, temp_14, temp_16, temp_18, temp_20, temp_22);
            return temp_24;
        }
        
        /// <summary>
        /// Interface members from here on only forward to the underscore methods and return the
        /// result typed as IClip_I, so behaviour is the same whichever reference type the caller
        /// holds.
        /// </summary>
        VL.Tilda.IClip_I VL.Tilda.IClip_I.Create(global::VL.Core.NodeContext Node_Context, string Name_In, global::System.Guid GUID_In, int Y_In, int Startframe_In, int Duration_In, int FadeIn_In, int FadeOut_In, string Variable_In, string Category_In, int InPoint_In, int SourceDuration_In)
        {
            VL.Tilda.ControlClip_R temp_1;
            // The interface order, with Name before GUID, is remapped to Create_'s order, which
            // takes GUID first.
            temp_1 = Create_(Node_Context, GUID_In, Name_In, Y_In, Startframe_In, Duration_In, FadeIn_In, FadeOut_In, Variable_In, Category_In, InPoint_In, SourceDuration_In);
            return temp_1;
        }
        
        VL.Tilda.IClip_I VL.Tilda.IClip_I.Update()
        {
            VL.Tilda.ControlClip_R temp_1;
            temp_1 = this.Update_();
            return temp_1;
        }
        
        VL.Tilda.IClip_I VL.Tilda.IClip_I.Split(out string Name_Out, out global::System.Guid GUID_Out, out int Y_Out, out int Startframe_Out, out int Duration_Out, out int FadeIn_Out, out int FadeOut_Out, out string Variable_Out, out string Category_Out, out int InPoint_Out, out int SourceDuration_Out)
        {
            VL.Tilda.ControlClip_R temp_1;
            temp_1 = this.Split_(out Name_Out, out GUID_Out, out Y_Out, out Startframe_Out, out Duration_Out, out FadeIn_Out, out FadeOut_Out, out Variable_Out, out Category_Out, out InPoint_Out, out SourceDuration_Out);
            return temp_1;
        }
        
        /// <summary>
        /// Returns the receiver unchanged; this clip type does no ordering work.
        /// </summary>
        VL.Tilda.IClip_I VL.Tilda.IClip_I.SetOrder()
        {
            return this;
        }
        
        /// <summary>
        /// Returns the receiver unchanged; no fade computation is done here.
        /// </summary>
        VL.Tilda.IClip_I VL.Tilda.IClip_I.FadeValues()
        {
            return this;
        }
        
        VL.Tilda.IClip_I VL.Tilda.IClip_I.SetStartframe(int Startframe_In)
        {
            VL.Tilda.ControlClip_R temp_1;
            temp_1 = this.SetStartframe_(Startframe_In);
            return temp_1;
        }
        
        VL.Tilda.IClip_I VL.Tilda.IClip_I.SetYPos(int Y_In)
        {
            VL.Tilda.ControlClip_R temp_1;
            temp_1 = this.SetYPos_(Y_In);
            return temp_1;
        }
        
        VL.Tilda.IClip_I VL.Tilda.IClip_I.SetDuration(int Duration_In)
        {
            VL.Tilda.ControlClip_R temp_1;
            temp_1 = this.SetDuration_(Duration_In);
            return temp_1;
        }
        
        VL.Tilda.IClip_I VL.Tilda.IClip_I.GetGUID(out global::System.Guid GUID_Out)
        {
            VL.Tilda.ControlClip_R temp_1;
            temp_1 = this.GetGUID_(out GUID_Out);
            return temp_1;
        }
        
        VL.Tilda.IClip_I VL.Tilda.IClip_I.GetName(out string Name_Out)
        {
            VL.Tilda.ControlClip_R temp_1;
            temp_1 = this.GetName_(out Name_Out);
            return temp_1;
        }
        
        VL.Tilda.IClip_I VL.Tilda.IClip_I.SetFadeIn(int FadeIn_In)
        {
            VL.Tilda.ControlClip_R temp_1;
            temp_1 = this.SetFadeIn_(FadeIn_In);
            return temp_1;
        }
        
        VL.Tilda.IClip_I VL.Tilda.IClip_I.SetFadeOut(int FadeOut_In)
        {
            VL.Tilda.ControlClip_R temp_1;
            temp_1 = this.SetFadeOut_(FadeOut_In);
            return temp_1;
        }
        
        VL.Tilda.IClip_I VL.Tilda.IClip_I.SetVariable(string Variable_In)
        {
            VL.Tilda.ControlClip_R temp_1;
            temp_1 = this.SetVariable_(Variable_In);
            return temp_1;
        }
        
        VL.Tilda.IClip_I VL.Tilda.IClip_I.SetName(string Name_In)
        {
            VL.Tilda.ControlClip_R temp_1;
            temp_1 = this.SetName_(Name_In);
            return temp_1;
        }
        
        VL.Tilda.IClip_I VL.Tilda.IClip_I.GetFadeOut(out int FadeOut_Out)
        {
            VL.Tilda.ControlClip_R temp_1;
            temp_1 = this.GetFadeOut_(out FadeOut_Out);
            return temp_1;
        }
        
        VL.Tilda.IClip_I VL.Tilda.IClip_I.GetFadeIn(out int FadeIn_Out)
        {
            VL.Tilda.ControlClip_R temp_1;
            temp_1 = this.GetFadeIn_(out FadeIn_Out);
            return temp_1;
        }
        
        VL.Tilda.IClip_I VL.Tilda.IClip_I.SetCategory(string Category_In)
        {
            VL.Tilda.ControlClip_R temp_1;
            temp_1 = this.SetCategory_(Category_In);
            return temp_1;
        }
        
        VL.Tilda.IClip_I VL.Tilda.IClip_I.GetCategory(out string Category_Out)
        {
            VL.Tilda.ControlClip_R temp_1;
            temp_1 = this.GetCategory_(out Category_Out);
            return temp_1;
        }
        
        VL.Tilda.IClip_I VL.Tilda.IClip_I.SetInPoint(int InPoint_In)
        {
            VL.Tilda.ControlClip_R temp_1;
            temp_1 = this.SetInPoint_(InPoint_In);
            return temp_1;
        }
        
        VL.Tilda.IClip_I VL.Tilda.IClip_I.SetSourceDuration(int SourceDuration_In)
        {
            VL.Tilda.ControlClip_R temp_1;
            temp_1 = this.SetSourceDuration_(SourceDuration_In);
            return temp_1;
        }
        
        VL.Tilda.IClip_I VL.Tilda.IClip_I.GetInPoint(out int InPoint_Out)
        {
            VL.Tilda.ControlClip_R temp_1;
            temp_1 = this.GetInPoint_(out InPoint_Out);
            return temp_1;
        }
        
        VL.Tilda.IClip_I VL.Tilda.IClip_I.GetSourceDuration(out int SourceDuration_Out)
        {
            VL.Tilda.ControlClip_R temp_1;
            temp_1 = this.GetSourceDuration_(out SourceDuration_Out);
            return temp_1;
        }
        
        VL.Tilda.IClip_I VL.Tilda.IClip_I.SetGUID(global::System.Guid GUID_In)
        {
            VL.Tilda.ControlClip_R temp_1;
            temp_1 = this.SetGUID_(GUID_In);
            return temp_1;
        }
        
        /// <summary>
        /// Returns the receiver itself as the IClip_I result.
        /// </summary>
        VL.Tilda.IClip_I VL.Tilda.IClip_I.GetDelegate()
        {
            return this;
        }

        /// <summary>
        /// Default Guid computed once when the type is initialised and handed by __Create__ to
        /// Create_.
        /// </summary>
        private static System.Guid __GUID13 = _CoreLibBasics_.System.GUID.Advanced._Operations_.CreateDefault();
        /// <summary>
        /// Unlike __Create__, this bypasses Create_, so the category stays an empty string, the
        /// GUID is the library default, and the context is NodeContext.Default.
        /// </summary>
        internal static VL.Tilda.ControlClip_R __Default__()
        {
            return new VL.Tilda.ControlClip_R(global::VL.Core.NodeContext.Default, global::VL.Core.VLObject.NewIdentity(), 0, "", 0, 0, 0, _CoreLibBasics_.System.GUID.Advanced._Operations_.CreateDefault(), 0, "", 0, 0, "", 0);
        }
        
        /// <summary>
        /// Supplies the int greater-than comparison that the generic Max in SetDuration_ needs as
        /// its type argument.
        /// </summary>
        private struct __WITNESS__ : _CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorGreater<int>
        {
            public bool OperatorGreater(int Input, int Input_2)
            {
                bool temp_4;
                // Plain int comparison: OperatorGreater(16, 12) is true, OperatorGreater(12, 12)
                // is false.
                temp_4 = Input > Input_2; 
                
                return temp_4;
            }
        }
    }
}
#pragma warning restore
