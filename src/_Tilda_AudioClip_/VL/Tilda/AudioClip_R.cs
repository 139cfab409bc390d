/*
 * Holds an audio clip's timeline data (name, vertical position, start frame, duration, fades, in
 * point, category, variable, file path and GUID) as an immutable object that implements IClip_I.
 * It also provides a node that reads an audio file and reduces it to a spread of min/max peaks,
 * one per frame. Every setter on AudioClip_R builds a full argument list from the current fields,
 * replacing one or two of them, and sends it through __With__. When nothing differs, the caller
 * gets the same instance back. Otherwise it gets a copy that keeps this Identity and Context. Each
 * explicit IClip_I member forwards to a public underscore-suffixed method, so both call paths
 * share the same rules. The sample class keeps its last peak spread and frame base in an If_1
 * state held by an if-region manager, and rebuilds the peaks on each Update while the path names
 * an existing file.
 */
using System;
using VL.Core;
using _CoreLibBasics_;
using _CoreLibBasics_.IO;
using _Tilda_Core_.VL.Tilda;


namespace _Tilda_AudioClip_.VL.Tilda
{
    
    /// <summary>
    /// Clip record whose fields are public but whose setters never mutate in an immutable context.
    /// Callers must keep the instance a setter returns, because the receiver may be left unchanged.
    /// The attribute marks the type immutable, and the constructor asks its base for an immutable
    /// context to match.
    /// </summary>
    [System.Serializable]
    [global::VL.Core.ElementAttribute(
            TracingId = 20133,
            PersistentId = "ItidSeTVgELLg3ZgW2ZtMS",
            IsImmutable = true
        )]
    public class AudioClip_R
        : global::VL.Core.VLObject
        , global::_Tilda_Core_.VL.Tilda.IClip_I
    {
        
        /// <summary>
        /// Assigns every field straight from its argument, with no clamping or defaulting. The
        /// category and duration rules live only in Create_ and the setters. Constructing directly,
        /// as CreateDefault and __With__ do, bypasses them.
        /// </summary>
        public AudioClip_R(
            global::VL.Core.NodeContext context, 
            uint identity
            , int __slot_CIPcCnhTsvZLXlTR8CYUi3
            , string Category
            , int Duration
            , int FadeIn
            , int FadeOut
            , global::VL.Lib.IO.Path Filepath
            , global::System.Guid GUID
            , int InPoint
            , string Name
            , int SourceDuration
            , int Startframe
            , string Variable
            , int Y
        ) : 
            base(context.WithIsImmutable(true), identity)
        {
            this.__slot_CIPcCnhTsvZLXlTR8CYUi3 = __slot_CIPcCnhTsvZLXlTR8CYUi3;
            this.Category = Category;
            this.Duration = Duration;
            this.FadeIn = FadeIn;
            this.FadeOut = FadeOut;
            this.Filepath = Filepath;
            this.GUID = GUID;
            this.InPoint = InPoint;
            this.Name = Name;
            this.SourceDuration = SourceDuration;
            this.Startframe = Startframe;
            this.Variable = Variable;
            this.Y = Y;
        }
        
        /// <summary>
        /// Create_ fills this slot with the same value it gives InPoint. After that, only __With__
        /// carries it over unchanged. Split_ does not output it, and no setter here replaces it.
        /// </summary>
        [global::VL.Core.ElementAttribute(
                TracingId = 20559
                , PersistentId = "CIPcCnhTsvZLXlTR8CYUi3"
            )]
        public int __slot_CIPcCnhTsvZLXlTR8CYUi3;

        /// <summary>
        /// Create_ replaces a null or blank category via its "Default" switch. SetCategory_ stores
        /// whatever it is given, including null or whitespace.
        /// </summary>
        [global::VL.Core.ElementAttribute(
                TracingId = 20404
                , PersistentId = "TewJwxEjWF2PKcNDXUbmLt"
            )]
        public string Category;

        /// <summary>
        /// SetDuration_ is the only place that enforces a lower bound of FadeIn + FadeOut + 1.
        /// SetFadeIn_ and SetFadeOut_ do not recheck it, so raising a fade afterwards can leave
        /// Duration below that bound until SetDuration_ runs again.
        /// </summary>
        [global::VL.Core.ElementAttribute(
                TracingId = 20172
                , PersistentId = "BAYlmigCopENXFC80AACha"
            )]
        public int Duration;

        /// <summary>
        /// Read by SetDuration_ to compute the minimum duration, so set fades before duration if
        /// that minimum should take them into account.
        /// </summary>
        [global::VL.Core.ElementAttribute(
                TracingId = 20184
                , PersistentId = "UzuWSv6x6feNj854F9kCTQ"
            )]
        public int FadeIn;

        /// <summary>
        /// Also feeds SetDuration_'s minimum, added to FadeIn plus one.
        /// </summary>
        [global::VL.Core.ElementAttribute(
                TracingId = 20196
                , PersistentId = "Kiyj5iD0ZDWLAAjE4POzod"
            )]
        public int FadeOut;

        /// <summary>
        /// Written in two ways. SetVariable_ converts the variable string with ToPath, and
        /// SetFilepath sets the path directly without touching Variable. Create_ starts it from the
        /// Path library's default.
        /// </summary>
        [global::VL.Core.ElementAttribute(
                TracingId = 20480
                , PersistentId = "RhBC3OTE47RPoQ14suQXJp"
            )]
        public global::VL.Lib.IO.Path Filepath;

        /// <summary>
        /// Create_ gives each new clip a fresh random GUID. CreateDefault uses the GUID library's
        /// default instead, and SetGUID_ can overwrite it with any value, so uniqueness is not
        /// enforced here.
        /// </summary>
        [global::VL.Core.ElementAttribute(
                TracingId = 20326
                , PersistentId = "UeBIj8uJPZnLrnPJfsQYZX"
            )]
        public global::System.Guid GUID;

        /// <summary>
        /// SetInPoint_ passes the new value through the generic Max with a floor of 0. Create_ and
        /// the constructor store it as given.
        /// </summary>
        [global::VL.Core.ElementAttribute(
                TracingId = 20522
                , PersistentId = "Ch4SFCZn2dROGgPSE9koth"
            )]
        public int InPoint;

        [global::VL.Core.ElementAttribute(
                TracingId = 20295
                , PersistentId = "Q2FVCbNv9aMNsLuWbdCHZm"
            )]
        public string Name;

        /// <summary>
        /// Only stored and returned. Nothing here relates it to Duration or InPoint or bounds it.
        /// </summary>
        [global::VL.Core.ElementAttribute(
                TracingId = 20573
                , PersistentId = "GarK2aZ00NiO9iy5gYlvvh"
            )]
        public int SourceDuration;

        /// <summary>
        /// SetStartframe_ stores any int, including negatives, without checks.
        /// </summary>
        [global::VL.Core.ElementAttribute(
                TracingId = 20159
                , PersistentId = "PDExqvfdmjQOhTfl5quSdB"
            )]
        public int Startframe;

        /// <summary>
        /// Kept alongside Filepath. SetVariable_ updates both together, but SetFilepath changes
        /// only Filepath, so the two can disagree.
        /// </summary>
        [global::VL.Core.ElementAttribute(
                TracingId = 20208
                , PersistentId = "RGurHv1xMUcMvUYbTZhKe4"
            )]
        public string Variable;

        /// <summary>
        /// Vertical position, written only by Create_ and SetYPos_.
        /// </summary>
        [global::VL.Core.ElementAttribute(
                TracingId = 20147
                , PersistentId = "RBN4ywOJmnoLoLDeOsfvS4"
            )]
        public int Y;

        /// <summary>
        /// Central copy-or-mutate step used by every setter. Callers pass all thirteen values, so a
        /// setter changes a field simply by substituting its own argument in that position.
        /// </summary>
        public AudioClip_R __With__(
            int __slot_CIPcCnhTsvZLXlTR8CYUi3, 
            string Category, 
            int Duration, 
            int FadeIn, 
            int FadeOut, 
            global::VL.Lib.IO.Path Filepath, 
            global::System.Guid GUID, 
            int InPoint, 
            string Name, 
            int SourceDuration, 
            int Startframe, 
            string Variable, 
            int Y
        )
        {
            // In an immutable context the receiver is never modified. In a mutable one, it is
            // updated in place.
            if (this.Context.IsImmutable) 
            {
                // Strings use value equality through ==, Filepath uses Path's == operator, and
                // GUID uses the default equality comparer. When everything matches, the same
                // reference is returned, so callers can detect "no change" by reference
                // comparison. Any difference produces a new object that reuses this Context and
                // Identity, so old and new versions share one identity.
                return 
                    ( 
                        __slot_CIPcCnhTsvZLXlTR8CYUi3 == this.__slot_CIPcCnhTsvZLXlTR8CYUi3 
                        && Category == this.Category 
                        && Duration == this.Duration 
                        && FadeIn == this.FadeIn 
                        && FadeOut == this.FadeOut 
                        && Filepath == this.Filepath 
                        && System.Collections.Generic.EqualityComparer<System.Guid>.Default.Equals(GUID, this.GUID) 
                        && InPoint == this.InPoint 
                        && Name == this.Name 
                        && SourceDuration == this.SourceDuration 
                        && Startframe == this.Startframe 
                        && Variable == this.Variable 
                        && Y == this.Y 
                    )? 
                        this
                        : 
                        new global::_Tilda_AudioClip_.VL.Tilda.AudioClip_R(this.Context,
                            this.Identity
                            , __slot_CIPcCnhTsvZLXlTR8CYUi3
                            , Category
                            , Duration
                            , FadeIn
                            , FadeOut
                            , Filepath
                            , GUID
                            , InPoint
                            , Name
                            , SourceDuration
                            , Startframe
                            , Variable
                            , Y);
            }
            else
            {
                // Mutable path: fields are overwritten in the order listed, and the same reference
                // is returned, so earlier holders of this object see the change.
                this.__slot_CIPcCnhTsvZLXlTR8CYUi3 = __slot_CIPcCnhTsvZLXlTR8CYUi3;
                this.Category = Category;
                this.Duration = Duration;
                this.FadeIn = FadeIn;
                this.FadeOut = FadeOut;
                this.Filepath = Filepath;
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
        /// Entry point for creating a fresh clip with no inputs. It forwards empty strings and
        /// zeros to Create_, which still generates a new GUID and new identity.
        /// </summary>
        [global::VL.Core.CompilerServices.CreateNewAttribute()]
        public static global::_Tilda_AudioClip_.VL.Tilda.AudioClip_R __Create__(
            global::VL.Core.NodeContext Node_Context_In
        )
        {
            // Throws InsufficientExecutionStackException when little stack remains, instead of
            // risking a stack overflow deeper in the call.
            global::System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            
            string Name_In_CS_Original = "";
            int Y_In_CS_Original = 0;
            int Startframe_In_CS_Original = 0;
            int Duration_In_CS_Original = 0;
            int FadeIn_In_CS_Original = 0;
            int FadeOut_In_CS_Original = 0;
            string Variable_In_CS_Original = "";
            // This empty category is caught by Create_'s IsNullOrWhiteSpace check, so it goes
            // through the same "Default" switch as any blank input.
            string Category_In_CS_Original = "";
            int InPoint_In_CS_Original = 0;
            int SourceDuration_In_CS_Original = 0;
            
            return Create_(
                Node_Context_In
                , Name_In_CS_Original
                , Y_In_CS_Original
                , Startframe_In_CS_Original
                , Duration_In_CS_Original
                , FadeIn_In_CS_Original
                , FadeOut_In_CS_Original
                , Variable_In_CS_Original
                , Category_In_CS_Original
                , InPoint_In_CS_Original
                , SourceDuration_In_CS_Original);
        }

        
        /// <summary>
        /// Builds a clip from separate inputs. Each call produces a new GUID and a new identity.
        /// The file path starts at the Path default, and the category is normalized against
        /// "Default".
        /// </summary>
        public static global::_Tilda_AudioClip_.VL.Tilda.AudioClip_R Create_(
            global::VL.Core.NodeContext Node_Context, 
            string Name_In, 
            int Y_In, 
            int Startframe_In, 
            int Duration_In, 
            int FadeIn_In, 
            int FadeOut_In, 
            string Variable_In, 
            string Category_In, 
            int InPoint_In, 
            int SourceDuration_In
        )
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            
            // Random per call, so two clips created with identical inputs still differ in GUID and
            // therefore never compare equal in __With__.
            global::System.Guid LocalGUID = global::System.Guid.NewGuid();
            // Null, empty and whitespace-only strings all count as blank here. For example, "  "
            // counts as blank, and "Sfx" does not.
            bool IsEmpty = string.IsNullOrWhiteSpace(Category_In);
            string DefaultCategory = "Default";

            // Selects between Category_In and the literal "Default" according to IsEmpty. The
            // result is what the new clip stores as its category.
            string LocalCategory = global::VL.Lib.Control.SwitchNodes.Switch(IsEmpty, Category_In, DefaultCategory);
            
            // InPoint_In is passed twice: once into __slot_CIPcCnhTsvZLXlTR8CYUi3 and once into
            // InPoint. Its value is not clamped at this point.
            return new global::_Tilda_AudioClip_.VL.Tilda.AudioClip_R(Node_Context, 
                global::VL.Core.VLObject.NewIdentity(), 
                InPoint_In, 
                LocalCategory
                , Duration_In
                , FadeIn_In
                , FadeOut_In
                , global::_CoreLibBasics_.IO.Path._Operations_.CreateDefault()
                , LocalGUID
                , InPoint_In
                , Name_In
                , SourceDuration_In
                , Startframe_In
                , Variable_In
                , Y_In
            );
        }


        /// <summary>
        /// Interface factory that ignores the receiver and forwards to Create_. The resulting clip
        /// therefore carries the fresh GUID and default path that Create_ produces.
        /// </summary>
        global::_Tilda_Core_.VL.Tilda.IClip_I global::_Tilda_Core_.VL.Tilda.IClip_I.Create(
            global::VL.Core.NodeContext Node_Context, 
            string Name_In, 
            global::System.Guid GUID_In, 
            int Y_In, 
            int Startframe_In, 
            int Duration_In, 
            int FadeIn_In, 
            int FadeOut_In, 
            string Variable_In, 
            string Category_In, 
            int InPoint_In, 
            int SourceDuration_In
        )
        {
            // Only the parameters Create_ accepts are passed on, in Create_'s own order, which
            // differs from the constructor's order.
            return Create_(Node_Context, Name_In,
                Y_In,
                Startframe_In,
                Duration_In,
                FadeIn_In,
                FadeOut_In,
                Variable_In,
                Category_In,
                InPoint_In,
                SourceDuration_In);
        }


        /// <summary>
        /// Returns the receiver unchanged. For this clip type, an interface Update performs no
        /// work.
        /// </summary>
        global::_Tilda_Core_.VL.Tilda.IClip_I global::_Tilda_Core_.VL.Tilda.IClip_I.Update(
        )
        {
            return this;
        }


        /// <summary>
        /// Copies eleven fields out in one call and returns the receiver, so the call can sit in a
        /// chain. Filepath and __slot_CIPcCnhTsvZLXlTR8CYUi3 are not among the outputs, so
        /// GetFilepath is the way to read the path.
        /// </summary>
        public AudioClip_R Split_(
            out string Name_Out, 
            out global::System.Guid GUID_Out, 
            out int Y_Out, 
            out int Startframe_Out, 
            out int Duration_Out, 
            out int FadeIn_Out, 
            out int FadeOut_Out, 
            out string Variable_Out, 
            out string Category_Out, 
            out int InPoint_Out, 
            out int SourceDuration_Out
        )
        {
            Name_Out = this.Name;
            
            GUID_Out = this.GUID;
            
            Y_Out = this.Y;
            
            Startframe_Out = this.Startframe;
            
            Duration_Out = this.Duration;
            
            FadeIn_Out = this.FadeIn;
            
            FadeOut_Out = this.FadeOut;
            
            Variable_Out = this.Variable;
            
            Category_Out = this.Category;
            
            InPoint_Out = this.InPoint;
            
            SourceDuration_Out = this.SourceDuration;
            
            return this;
        }


        /// <summary>
        /// Forwards to Split_ with the same out parameters. The returned AudioClip_R is upcast to
        /// IClip_I.
        /// </summary>
        global::_Tilda_Core_.VL.Tilda.IClip_I global::_Tilda_Core_.VL.Tilda.IClip_I.Split(
            out string Name_Out, 
            out global::System.Guid GUID_Out, 
            out int Y_Out, 
            out int Startframe_Out, 
            out int Duration_Out, 
            out int FadeIn_Out, 
            out int FadeOut_Out, 
            out string Variable_Out, 
            out string Category_Out, 
            out int InPoint_Out, 
            out int SourceDuration_Out
        )
        {
            return this.Split_(out Name_Out, 
                out GUID_Out, 
                out Y_Out, 
                out Startframe_Out, 
                out Duration_Out, 
                out FadeIn_Out, 
                out FadeOut_Out, 
                out Variable_Out, 
                out Category_Out, 
                out InPoint_Out, 
                out SourceDuration_Out);
        }


        /// <summary>
        /// Returns the receiver unchanged, with no ordering state in this type.
        /// </summary>
        global::_Tilda_Core_.VL.Tilda.IClip_I global::_Tilda_Core_.VL.Tilda.IClip_I.SetOrder(
        )
        {
            return this;
        }


        /// <summary>
        /// Returns the receiver unchanged. Fade values are read through GetFadeIn and GetFadeOut
        /// instead.
        /// </summary>
        global::_Tilda_Core_.VL.Tilda.IClip_I global::_Tilda_Core_.VL.Tilda.IClip_I.FadeValues(
        )
        {
            return this;
        }


        /// <summary>
        /// Replaces only Startframe. Under an immutable context, the result is a new instance
        /// unless the value equals the current one.
        /// </summary>
        public AudioClip_R SetStartframe_(
            int Startframe_In
        )
        {
            return this.__With__(this.__slot_CIPcCnhTsvZLXlTR8CYUi3, this.Category, this.Duration, this.FadeIn, this.FadeOut, this.Filepath, this.GUID, this.InPoint, this.Name, this.SourceDuration, Startframe_In, this.Variable, this.Y);
        }


        /// <summary>
        /// Like every explicit IClip_I member in this class, this one only forwards to the public
        /// method of the same name plus an underscore, so rule changes belong in that method.
        /// </summary>
        global::_Tilda_Core_.VL.Tilda.IClip_I global::_Tilda_Core_.VL.Tilda.IClip_I.SetStartframe(
            int Startframe_In
        )
        {
            return this.SetStartframe_(Startframe_In
            );
        }


        /// <summary>
        /// Replaces only Y, with no range checks.
        /// </summary>
        public AudioClip_R SetYPos_(
            int Y_In
        )
        {
            return this.__With__(this.__slot_CIPcCnhTsvZLXlTR8CYUi3, this.Category, this.Duration, this.FadeIn, this.FadeOut, this.Filepath, this.GUID, this.InPoint, this.Name, this.SourceDuration, this.Startframe, this.Variable, Y_In);
        }


        global::_Tilda_Core_.VL.Tilda.IClip_I global::_Tilda_Core_.VL.Tilda.IClip_I.SetYPos(
            int Y_In
        )
        {
            return this.SetYPos_(Y_In
            );
        }


        /// <summary>
        /// Enforces a lower bound tied to the current fades. For example, with FadeIn 10 and
        /// FadeOut 5 the minimum is 16: an input of 12 becomes 16, and an input of 30 stays 30.
        /// </summary>
        public AudioClip_R SetDuration_(
            int Duration_In
        )
        {
            // Computed with plain int addition in the default unchecked context. Fades near
            // int.MaxValue would wrap the sum to a negative number.
            int MinimumDuration = this.FadeIn + this.FadeOut + 1;
            
            // The test is strictly greater. An input equal to the minimum takes the
            // MinimumDuration branch, which yields the same number.
            int Duration_out_Out = Duration_In > MinimumDuration? 
                Duration_In
                : 
                MinimumDuration;
            
            return this.__With__(this.__slot_CIPcCnhTsvZLXlTR8CYUi3, this.Category, Duration_out_Out, this.FadeIn, this.FadeOut, this.Filepath, this.GUID, this.InPoint, this.Name, this.SourceDuration, this.Startframe, this.Variable, this.Y);
        }


        global::_Tilda_Core_.VL.Tilda.IClip_I global::_Tilda_Core_.VL.Tilda.IClip_I.SetDuration(
            int Duration_In
        )
        {
            return this.SetDuration_(Duration_In
            );
        }


        /// <summary>
        /// Getter that returns the receiver, letting a read sit inside a chain of setters without
        /// breaking it.
        /// </summary>
        public AudioClip_R GetGUID_(
            out global::System.Guid GUID_Out
        )
        {
            GUID_Out = this.GUID;
            
            return this;
        }


        global::_Tilda_Core_.VL.Tilda.IClip_I global::_Tilda_Core_.VL.Tilda.IClip_I.GetGUID(
            out global::System.Guid GUID_Out
        )
        {
            return this.GetGUID_(out GUID_Out);
        }


        public AudioClip_R GetName_(
            out string Name_Out
        )
        {
            Name_Out = this.Name;
            
            return this;
        }


        global::_Tilda_Core_.VL.Tilda.IClip_I global::_Tilda_Core_.VL.Tilda.IClip_I.GetName(
            out string Name_Out
        )
        {
            return this.GetName_(out Name_Out);
        }


        /// <summary>
        /// Replaces FadeIn alone. Duration is not re-validated, so a fade larger than the current
        /// duration is accepted.
        /// </summary>
        public AudioClip_R SetFadeIn_(
            int FadeIn_In
        )
        {
            return this.__With__(this.__slot_CIPcCnhTsvZLXlTR8CYUi3, this.Category, this.Duration, FadeIn_In, this.FadeOut, this.Filepath, this.GUID, this.InPoint, this.Name, this.SourceDuration, this.Startframe, this.Variable, this.Y);
        }


        global::_Tilda_Core_.VL.Tilda.IClip_I global::_Tilda_Core_.VL.Tilda.IClip_I.SetFadeIn(
            int FadeIn_In
        )
        {
            return this.SetFadeIn_(FadeIn_In
            );
        }


        /// <summary>
        /// Same as SetFadeIn_ for FadeOut. The duration minimum only catches up on the next
        /// SetDuration_ call.
        /// </summary>
        public AudioClip_R SetFadeOut_(
            int FadeOut_In
        )
        {
            return this.__With__(this.__slot_CIPcCnhTsvZLXlTR8CYUi3, this.Category, this.Duration, this.FadeIn, FadeOut_In, this.Filepath, this.GUID, this.InPoint, this.Name, this.SourceDuration, this.Startframe, this.Variable, this.Y);
        }


        global::_Tilda_Core_.VL.Tilda.IClip_I global::_Tilda_Core_.VL.Tilda.IClip_I.SetFadeOut(
            int FadeOut_In
        )
        {
            return this.SetFadeOut_(FadeOut_In
            );
        }


        /// <summary>
        /// Sets two fields together: Filepath from the converted string and Variable from the raw
        /// string. Both therefore change in a single __With__ call.
        /// </summary>
        public AudioClip_R SetVariable_(
            string Variable_In
        )
        {
            // Converts the string with the VL Path extension, so the path and the variable are
            // derived from the same input.
            global::VL.Lib.IO.Path Variable_ToPath = global::VL.Lib.IO.PathExtension.ToPath(Variable_In);
            
            return this.__With__(this.__slot_CIPcCnhTsvZLXlTR8CYUi3, this.Category, this.Duration, this.FadeIn, this.FadeOut, Variable_ToPath, this.GUID, this.InPoint, this.Name, this.SourceDuration, this.Startframe, Variable_In, this.Y);
        }


        global::_Tilda_Core_.VL.Tilda.IClip_I global::_Tilda_Core_.VL.Tilda.IClip_I.SetVariable(
            string Variable_In
        )
        {
            return this.SetVariable_(Variable_In
            );
        }


        /// <summary>
        /// Stores the name as given, including null or empty.
        /// </summary>
        public AudioClip_R SetName_(
            string Name_In
        )
        {
            return this.__With__(this.__slot_CIPcCnhTsvZLXlTR8CYUi3, this.Category, this.Duration, this.FadeIn, this.FadeOut, this.Filepath, this.GUID, this.InPoint, Name_In, this.SourceDuration, this.Startframe, this.Variable, this.Y);
        }


        global::_Tilda_Core_.VL.Tilda.IClip_I global::_Tilda_Core_.VL.Tilda.IClip_I.SetName(
            string Name_In
        )
        {
            return this.SetName_(Name_In
            );
        }


        /// <summary>
        /// Reads FadeOut and returns the receiver for chaining.
        /// </summary>
        public AudioClip_R GetFadeOut_(
            out int FadeOut_Out
        )
        {
            FadeOut_Out = this.FadeOut;
            
            return this;
        }


        global::_Tilda_Core_.VL.Tilda.IClip_I global::_Tilda_Core_.VL.Tilda.IClip_I.GetFadeOut(
            out int FadeOut_Out
        )
        {
            return this.GetFadeOut_(out FadeOut_Out);
        }


        /// <summary>
        /// Reads FadeIn and returns the receiver for chaining.
        /// </summary>
        public AudioClip_R GetFadeIn_(
            out int FadeIn_Out
        )
        {
            FadeIn_Out = this.FadeIn;
            
            return this;
        }


        global::_Tilda_Core_.VL.Tilda.IClip_I global::_Tilda_Core_.VL.Tilda.IClip_I.GetFadeIn(
            out int FadeIn_Out
        )
        {
            return this.GetFadeIn_(out FadeIn_Out);
        }


        /// <summary>
        /// Stores the category as given. Unlike Create_, it does not substitute "Default" for blank
        /// input.
        /// </summary>
        public AudioClip_R SetCategory_(
            string Category_In
        )
        {
            return this.__With__(this.__slot_CIPcCnhTsvZLXlTR8CYUi3, Category_In, this.Duration, this.FadeIn, this.FadeOut, this.Filepath, this.GUID, this.InPoint, this.Name, this.SourceDuration, this.Startframe, this.Variable, this.Y);
        }


        global::_Tilda_Core_.VL.Tilda.IClip_I global::_Tilda_Core_.VL.Tilda.IClip_I.SetCategory(
            string Category_In
        )
        {
            return this.SetCategory_(Category_In
            );
        }


        /// <summary>
        /// Reads Category, which may be blank if it was set through SetCategory_.
        /// </summary>
        public AudioClip_R GetCategory_(
            out string Category_Out
        )
        {
            Category_Out = this.Category;
            
            return this;
        }


        global::_Tilda_Core_.VL.Tilda.IClip_I global::_Tilda_Core_.VL.Tilda.IClip_I.GetCategory(
            out string Category_Out
        )
        {
            return this.GetCategory_(out Category_Out);
        }


        /// <summary>
        /// Replaces only Filepath. Variable keeps its old value, unlike in SetVariable_. It has no
        /// IClip_I counterpart, so it is reachable only through AudioClip_R.
        /// </summary>
        public AudioClip_R SetFilepath(
            global::VL.Lib.IO.Path Filepath_In
        )
        {
            return this.__With__(this.__slot_CIPcCnhTsvZLXlTR8CYUi3, this.Category, this.Duration, this.FadeIn, this.FadeOut, Filepath_In, this.GUID, this.InPoint, this.Name, this.SourceDuration, this.Startframe, this.Variable, this.Y);
        }


        /// <summary>
        /// Returns the stored path, which Split_ does not expose.
        /// </summary>
        public AudioClip_R GetFilepath(
            out global::VL.Lib.IO.Path Filepath_Out
        )
        {
            Filepath_Out = this.Filepath;
            
            return this;
        }


        /// <summary>
        /// Applies a floor of 0 to the in point before storing it. Duration and SourceDuration are
        /// not consulted.
        /// </summary>
        public AudioClip_R SetInPoint_(
            int InPoint_In
        )
        {
            int MinimumInPoint = 0;
            
            // The generic Max gets its comparison from __WITNESS__, which supplies the int
            // greater-than used to pick between the input and MinimumInPoint.
            int def_Max_out_Out = global::_CoreLibBasics_.Math.Ranges.Generic.Advanced._Operations_.Max<__WITNESS__, int>(InPoint_In, MinimumInPoint);
            
            return this.__With__(this.__slot_CIPcCnhTsvZLXlTR8CYUi3, this.Category, this.Duration, this.FadeIn, this.FadeOut, this.Filepath, this.GUID, def_Max_out_Out, this.Name, this.SourceDuration, this.Startframe, this.Variable, this.Y);
        }


        global::_Tilda_Core_.VL.Tilda.IClip_I global::_Tilda_Core_.VL.Tilda.IClip_I.SetInPoint(
            int InPoint_In
        )
        {
            return this.SetInPoint_(InPoint_In
            );
        }


        /// <summary>
        /// Returns the receiver unchanged. This type stores no out point field.
        /// </summary>
        public AudioClip_R SetOutPoint(
        )
        {
            return this;
        }


        public AudioClip_R GetInPoint_(
            out int InPoint_Out
        )
        {
            InPoint_Out = this.InPoint;
            
            return this;
        }


        global::_Tilda_Core_.VL.Tilda.IClip_I global::_Tilda_Core_.VL.Tilda.IClip_I.GetInPoint(
            out int InPoint_Out
        )
        {
            return this.GetInPoint_(out InPoint_Out);
        }


        /// <summary>
        /// Has no outputs and returns the receiver unchanged.
        /// </summary>
        public AudioClip_R GetOutPoint(
        )
        {
            return this;
        }


        /// <summary>
        /// Overwrites the GUID with any value, which is the only way besides construction to change
        /// it.
        /// </summary>
        public AudioClip_R SetGUID_(
            global::System.Guid GUID_In
        )
        {
            return this.__With__(this.__slot_CIPcCnhTsvZLXlTR8CYUi3, this.Category, this.Duration, this.FadeIn, this.FadeOut, this.Filepath, GUID_In, this.InPoint, this.Name, this.SourceDuration, this.Startframe, this.Variable, this.Y);
        }


        global::_Tilda_Core_.VL.Tilda.IClip_I global::_Tilda_Core_.VL.Tilda.IClip_I.SetGUID(
            global::System.Guid GUID_In
        )
        {
            return this.SetGUID_(GUID_In
            );
        }


        /// <summary>
        /// Reads SourceDuration and returns the receiver for chaining.
        /// </summary>
        public AudioClip_R GetSourceDuration_(
            out int SourceDuration_Out
        )
        {
            SourceDuration_Out = this.SourceDuration;
            
            return this;
        }


        global::_Tilda_Core_.VL.Tilda.IClip_I global::_Tilda_Core_.VL.Tilda.IClip_I.GetSourceDuration(
            out int SourceDuration_Out
        )
        {
            return this.GetSourceDuration_(out SourceDuration_Out);
        }


        /// <summary>
        /// Replaces SourceDuration without relating it to Duration or InPoint.
        /// </summary>
        public AudioClip_R SetSourceDuration_(
            int SourceDuration_In
        )
        {
            return this.__With__(this.__slot_CIPcCnhTsvZLXlTR8CYUi3, this.Category, this.Duration, this.FadeIn, this.FadeOut, this.Filepath, this.GUID, this.InPoint, this.Name, SourceDuration_In, this.Startframe, this.Variable, this.Y);
        }


        global::_Tilda_Core_.VL.Tilda.IClip_I global::_Tilda_Core_.VL.Tilda.IClip_I.SetSourceDuration(
            int SourceDuration_In
        )
        {
            return this.SetSourceDuration_(SourceDuration_In
            );
        }


        /// <summary>
        /// Returns the receiver itself as the IClip_I result.
        /// </summary>
        global::_Tilda_Core_.VL.Tilda.IClip_I global::_Tilda_Core_.VL.Tilda.IClip_I.GetDelegate(
        )
        {
            return this;
        }


        /// <summary>
        /// Lazily builds one shared default instance on the first call and returns that same
        /// reference on every later call. It uses zeros, empty strings, the Path default and the
        /// GUID library default, and bypasses Create_'s category switch.
        /// </summary>
        [global::VL.Core.CompilerServices.CreateDefaultAttribute]
        public static AudioClip_R CreateDefault()
        {
            return __DEFAULT__ ?? (__DEFAULT__ = new global::_Tilda_AudioClip_.VL.Tilda.AudioClip_R(
                global::VL.Core.NodeContext.Default, 
                 global::VL.Core.VLObject.NewIdentity()
                        , 0
                        , ""
                        , 0
                        , 0
                        , 0
                        , global::_CoreLibBasics_.IO.Path._Operations_.CreateDefault()
                        , global::_CoreLibBasics_.System.GUID.Advanced._Operations_.CreateDefault()
                        , 0
                        , ""
                        , 0
                        , 0
                        , ""
                        , 0
            ));
        }


        /// <summary>
        /// Cache behind CreateDefault. It is null until the first call, and is static, so the
        /// default is shared across all callers.
        /// </summary>
        static AudioClip_R __DEFAULT__;


        /// <summary>
        /// Zero-size comparison witness handed to the generic Max. It exists only to supply the
        /// greater-than operation for int.
        /// </summary>
        private struct __WITNESS__ : global::_CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorGreater<int>
        {
            public bool OperatorGreater(int Input, int Input_2)
            {
                // Strict comparison: equal inputs return false.
                return Input > Input_2;
            }
        }
    }

}

namespace _Tilda_AudioClip_.VL.Tilda
{
    
    /// <summary>
    /// Node that turns an audio file into a waveform peak spread and a peak count. The spread and
    /// frame base from the last successful read are kept in an If_1 state, inside an if-region
    /// manager owned by this object.
    /// </summary>
    [System.Serializable]
    [global::VL.Core.ElementAttribute(TracingId = 26675,
            PersistentId = "EzY4bRXGuwLPYjTKQe19My")]
    public class Sample_EzY4bRXGuwLPYjTKQe19My
        : global::VL.Core.VLObject
        , System.IDisposable
    {
        /// <summary>
        /// Stores the manager as given. It does not force the context to be immutable, unlike
        /// AudioClip_R.
        /// </summary>
        public Sample_EzY4bRXGuwLPYjTKQe19My(
            global::VL.Core.NodeContext context, 
            uint identity
            , global::VL.Lib.Primitive.IfRegion.ImmutableManager<Sample_EzY4bRXGuwLPYjTKQe19My.If_1> __slot_QY1zF2qY5awOm4lliURzVy
        ) : 
            base(context, identity)
        {
            this.__slot_QY1zF2qY5awOm4lliURzVy = __slot_QY1zF2qY5awOm4lliURzVy;
        }

        /// <summary>
        /// Static path built once from a literal when the type initializes, and used only by
        /// __RunSample.
        /// </summary>
        private static global::VL.Lib.IO.Path __Filepath1 = global::VL.Core.CompilationHelper.Deserialize<global::VL.Lib.IO.Path>("C:\\Users\\user\\Desktop\\Tilda.Standalone\\vl");
        
        /// <summary>
        /// Holds the If_1 state between Update calls. Dispose passes it to SafeDispose.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 26788,
            IsManaged = true,
            IsAutoGenerated = true,
            PersistentId = "QY1zF2qY5awOm4lliURzVy")]
        public global::VL.Lib.Primitive.IfRegion.ImmutableManager<Sample_EzY4bRXGuwLPYjTKQe19My.If_1> __slot_QY1zF2qY5awOm4lliURzVy;

        /// <summary>
        /// Per-branch state for the valid-file case. It keeps the last peak spread, so the next
        /// spread builder can start from it.
        /// </summary>
        [System.Serializable]
        [global::VL.Core.ElementAttribute(TracingId = 26788)]
        public class If_1
            : global::VL.Core.VLObject
        {
            /// <summary>
            /// Requests a mutable context, so __With__ on this state normally updates the instance
            /// in place.
            /// </summary>
            public If_1(
                global::VL.Core.NodeContext context, 
                uint identity
                , global::VL.Lib.Collections.Spread<global::Xenko.Core.Mathematics.Vector2> __splicer__27083
                , float __slot_MwqbMzQJ2CVLfrUga51gxR
            ) : 
                base(context.WithIsImmutable(false), identity)
            {
                this.__splicer__27083 = __splicer__27083;
                this.__slot_MwqbMzQJ2CVLfrUga51gxR = __slot_MwqbMzQJ2CVLfrUga51gxR;
            }

            /// <summary>
            /// Previous peak spread. It is passed to GetBuilder as the starting point and replaced
            /// with the committed result at the end of each valid Update.
            /// </summary>
            [global::VL.Core.ElementAttribute(TracingId = 27083,
                PersistentId = "HRz9ld7rXzZOhpEXATxT8z",
                IsAutoGenerated = true)]
            public global::VL.Lib.Collections.Spread<global::Xenko.Core.Mathematics.Vector2> __splicer__27083;
            
            [global::VL.Core.ElementAttribute(TracingId = 27107,
                PersistentId = "TSsKuk7GYSNNJ00fyKXAwH")]
            public static string __slot_TSsKuk7GYSNNJ00fyKXAwH = "samplesperframe";
            
            /// <summary>
            /// Last frame base stored through __With__. A fresh state starts at 50.
            /// </summary>
            [global::VL.Core.ElementAttribute(TracingId = 27103,
                PersistentId = "MwqbMzQJ2CVLfrUga51gxR")]
            public float __slot_MwqbMzQJ2CVLfrUga51gxR;
            
            /// <summary>
            /// Used in Update as bits per byte, to turn BitsPerSample into bytes per sample.
            /// </summary>
            [global::VL.Core.ElementAttribute(TracingId = 27238,
                PersistentId = "GVFl6aRb9WGOOXtKOBF0ii")]
            public static float __slot_GVFl6aRb9WGOOXtKOBF0ii = 8;
            
            [global::VL.Core.ElementAttribute(TracingId = 27291,
                PersistentId = "SQukWrWNX48PEiIFtd5Dpc")]
            public static string __slot_SQukWrWNX48PEiIFtd5Dpc = "lengthinsamples";

            /// <summary>
            /// Compares the spread by reference, so an equal-content but distinct spread still
            /// counts as a change.
            /// </summary>
            public Sample_EzY4bRXGuwLPYjTKQe19My.If_1 __With__(
                global::VL.Lib.Collections.Spread<global::Xenko.Core.Mathematics.Vector2> __splicer__27083
                , float __slot_MwqbMzQJ2CVLfrUga51gxR
            )
            {
                if (this.Context.IsImmutable) 
                {
                    return 
                        ( 
                            (object)__splicer__27083 == (object)this.__splicer__27083 
                            && __slot_MwqbMzQJ2CVLfrUga51gxR == this.__slot_MwqbMzQJ2CVLfrUga51gxR 
                        )? 
                            this
                            : 
                            new Sample_EzY4bRXGuwLPYjTKQe19My.If_1(this.Context,
                                this.Identity
                                , __splicer__27083
                                , __slot_MwqbMzQJ2CVLfrUga51gxR);
                }
                else
                {
                    // Mutable path, which the constructor's context request makes the normal case:
                    // both fields are overwritten and the same state is returned.
                    this.__splicer__27083 = __splicer__27083;
                    this.__slot_MwqbMzQJ2CVLfrUga51gxR = __slot_MwqbMzQJ2CVLfrUga51gxR;
                    
                    return this;
                }
            }
        }
        
        /// <summary>
        /// Returns the receiver when the manager is the same by ==. Otherwise it either builds a
        /// copy with this Identity or mutates, depending on the context.
        /// </summary>
        public Sample_EzY4bRXGuwLPYjTKQe19My __With__(
            global::VL.Lib.Primitive.IfRegion.ImmutableManager<Sample_EzY4bRXGuwLPYjTKQe19My.If_1> __slot_QY1zF2qY5awOm4lliURzVy
        )
        {
            if (this.Context.IsImmutable) 
            {
                return 
                    ( 
                        __slot_QY1zF2qY5awOm4lliURzVy == this.__slot_QY1zF2qY5awOm4lliURzVy 
                    )? 
                        this
                        : 
                        new global::_Tilda_AudioClip_.VL.Tilda.Sample_EzY4bRXGuwLPYjTKQe19My(this.Context,
                            this.Identity
                            , __slot_QY1zF2qY5awOm4lliURzVy);
            }
            else
            {
                this.__slot_QY1zF2qY5awOm4lliURzVy = __slot_QY1zF2qY5awOm4lliURzVy;
                
                return this;
            }
        }


        /// <summary>
        /// Creates a node with the manager's Default value, so the first valid Update finds no
        /// stored state and builds a fresh If_1.
        /// </summary>
        [global::VL.Core.CompilerServices.CreateNewAttribute()]
        public static global::_Tilda_AudioClip_.VL.Tilda.Sample_EzY4bRXGuwLPYjTKQe19My Create(
            global::VL.Core.NodeContext Node_Context
        )
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            
            return new global::_Tilda_AudioClip_.VL.Tilda.Sample_EzY4bRXGuwLPYjTKQe19My(
                Node_Context,
                global::VL.Core.VLObject.NewIdentity()
                , global::VL.Lib.Primitive.IfRegion.ImmutableManager<Sample_EzY4bRXGuwLPYjTKQe19My.If_1>.Default);
        }


        /// <summary>
        /// Reads the whole file on each call with a valid path. It outputs one (min, max) pair per
        /// frame-sized block of samples and the number of pairs. An empty or missing path yields an
        /// empty spread and zero.
        /// </summary>
        public Sample_EzY4bRXGuwLPYjTKQe19My Update(
            global::VL.Lib.IO.Path Filepath_In
            , float Framebase_In
            , out global::VL.Lib.Collections.Spread<global::Xenko.Core.Mathematics.Vector2> Peaks_Out
            , out int Length_Out
        )
        {
            // Uses the explicit conversion from Path to string. The empty check and the file
            // reader both use this string form.
            string FilepathString = (string)Filepath_In;
            
            global::VL.Lib.Primitive.IfRegion.ImmutableManager<Sample_EzY4bRXGuwLPYjTKQe19My.If_1> IfRegionManager = this.__slot_QY1zF2qY5awOm4lliURzVy;
            
            bool HasPath = !string.IsNullOrEmpty(FilepathString);
            // Evaluated even for an empty path, because IsValidFile combines with the
            // non-short-circuit &.
            bool FileExists = global::_CoreLibBasics_.IO.Path._Operations_.FileExists(global::VL.Lib.IO.PathExtension.ToPath(FilepathString));
            bool IsValidFile = HasPath 
            & FileExists;
            global::VL.Lib.Collections.Spread<global::Xenko.Core.Mathematics.Vector2> Peaks;
            int Length;
            if (IsValidFile)
            {
                Sample_EzY4bRXGuwLPYjTKQe19My.If_1 IfState;
                // When the manager reports no stored state, a fresh If_1 is built with an empty
                // spread and a frame base of 50.
                if (!IfRegionManager.GetState(out IfState)) {
                    IfState = new Sample_EzY4bRXGuwLPYjTKQe19My.If_1(this.Context, 
                        global::VL.Core.VLObject.NewIdentity(), 
                        global::_VL_Collections_.Collections.Spread._Operations_.CreateDefault<global::Xenko.Core.Mathematics.Vector2>()
                        , 50f);
                }
                
                // Opens the file by its string path. Reader construction throws if the file cannot
                // be decoded, which ends Update before any output is assigned.
                NAudio.Wave.AudioFileReader AudioFileReader = new NAudio.Wave.AudioFileReader(FilepathString);
                // Length is a byte count converted to float, so very large files lose precision in
                // the following divisions.
                float LengthInBytes = AudioFileReader.Length;
                
                NAudio.Wave.WaveFormat WaveFormat = AudioFileReader.WaveFormat;
                
                float BitsPerSample = WaveFormat.BitsPerSample;
                float BitsPerByte = Sample_EzY4bRXGuwLPYjTKQe19My.If_1.__slot_GVFl6aRb9WGOOXtKOBF0ii;
                // Example: with 32 bits per sample, BytesPerSample is 4, and a length of 3,528,000
                // bytes gives a SampleCount of 882,000 across all channels.
                float BytesPerSample = BitsPerSample / BitsPerByte;
                float SampleCount = LengthInBytes / BytesPerSample;
                
                float SampleRate = WaveFormat.SampleRate;
                float Channels = WaveFormat.Channels;
                // Counts interleaved samples across channels. For example, 44,100 Hz with 2
                // channels gives 88,200 per second.
                float SamplesPerSecond = SampleRate * Channels;
                
                // With a Framebase_In of 50, 88,200 / 50 gives 1,764 samples per frame. A
                // Framebase_In of 0 makes this infinite.
                float SamplesPerFrame = global::VL.Lib.Primitive.IntegerConversions.ToFloat32(SamplesPerSecond / Framebase_In);
                // Continuing the example, 882,000 / 1,764 gives 500 peaks, one per frame.
                float PeakCount = SampleCount / SamplesPerFrame;
                // Algebraically equal to SamplesPerFrame: 882,000 / 500 gives 1,764. A zero
                // SampleCount makes this 0/0, which is NaN.
                float SamplesPerPeak = SampleCount / PeakCount;
                
                int BlockAlign = WaveFormat.BlockAlign;
                
                WaveFormRendererLib.MaxPeakProvider MaxPeakProvider = new WaveFormRendererLib.MaxPeakProvider();
                
                int PeakCountInt = global::VL.Lib.Primitive.IntegerConversions.ToInt32(PeakCount);
                int SamplesPerPeakInt = global::VL.Lib.Primitive.IntegerConversions.ToInt32(SamplesPerPeak);
                // Integer division rounds down to whole blocks. With BlockAlign 8, 1,764 / 8 gives
                // 220.
                int BlockCount = SamplesPerPeakInt / BlockAlign;
                NAudio.Wave.ISampleProvider SampleProvider = AudioFileReader;
                // Aligns the peak window to a whole number of blocks: 220 × 8 gives 1,760 samples
                // per peak in the example. The window can therefore be slightly shorter than a
                // frame.
                int AlignedSamplesPerPeak = BlockCount * BlockAlign;
                // Binds the peak provider to the reader, so each GetNextPeak call consumes the
                // next aligned window of samples.
                MaxPeakProvider.Init(SampleProvider, AlignedSamplesPerPeak);
                
                // Length reports the intended peak count. It is set before the loop, independently
                // of how many peaks the loop actually adds.
                Length = PeakCountInt;
                
                // Starts a spread builder from the previous state's spread, with a capacity hint
                // of 16.
                global::VL.Core.CompilerServices.CollectionBuilders.SpreadBuilder<global::Xenko.Core.Mathematics.Vector2> Builder = global::VL.Core.CompilerServices.CollectionBuilders.GetBuilder<global::Xenko.Core.Mathematics.Vector2>(IfState.__splicer__27083, 16);
                global::VL.Lib.Collections.Spread<global::Xenko.Core.Mathematics.Vector2> Finish;
                try
                {
                    // Makes one provider call per expected peak. Each PeakInfo becomes a Vector2,
                    // with X holding the minimum and Y the maximum.
                    for (int i = 0; i < PeakCountInt; i++) {
                        WaveFormRendererLib.PeakInfo PeakInfo = MaxPeakProvider.GetNextPeak();
                        
                        float max = PeakInfo.Max;
                        
                        float min = PeakInfo.Min;
                        
                        global::Xenko.Core.Mathematics.Vector2 Vector2 = new global::Xenko.Core.Mathematics.Vector2(min, max);
                        Builder.Add(Vector2);
                    }
                }
                finally
                {
                    // Committed in finally, so the builder is completed even when reading a peak
                    // throws.
                    Finish = Builder.Commit();
                }
                
                Peaks = Finish;
                // Stores the new spread and frame base in the state, and replaces the local
                // manager with the updated one returned by Update.
                IfRegionManager = IfRegionManager.Update(IfState.__With__(Finish, Framebase_In));
            }
            else
            {
                // For an invalid path, the stored state is left untouched and the outputs are an
                // empty spread and zero.
                Peaks = global::_VL_Collections_.Collections.Spread._Operations_.CreateDefault<global::Xenko.Core.Mathematics.Vector2>();
                Length = 0;
            }

            Peaks_Out = Peaks;
            Length_Out = Length;
            
            // Returns the receiver, or a copy carrying the possibly updated manager, so callers
            // must keep the returned node.
            return this.__With__(IfRegionManager);
        }


        /// <summary>
        /// Disposes the if-region manager through SafeDispose, releasing the state it holds.
        /// </summary>
        void System.IDisposable.Dispose() {
            global::VL.Core.CompilationHelper.SafeDispose(__slot_QY1zF2qY5awOm4lliURzVy);
        }


        /// <summary>
        /// Builds a new instance on every call, with the default context and the manager's Default.
        /// Unlike AudioClip_R, it is not cached.
        /// </summary>
        [global::VL.Core.CompilerServices.CreateDefaultAttribute]
        public static Sample_EzY4bRXGuwLPYjTKQe19My CreateDefault()
        {
            return new global::_Tilda_AudioClip_.VL.Tilda.Sample_EzY4bRXGuwLPYjTKQe19My(global::VL.Core.NodeContext.Default, global::VL.Core.VLObject.NewIdentity(), global::VL.Lib.Primitive.IfRegion.ImmutableManager<Sample_EzY4bRXGuwLPYjTKQe19My.If_1>.Default);
        }


        /// <summary>
        /// Runs Update once with the fixed static path and a frame base of 50. It discards the
        /// peaks and length and returns the resulting node.
        /// </summary>
        public static Sample_EzY4bRXGuwLPYjTKQe19My __RunSample(
            global::_Tilda_AudioClip_.VL.Tilda.Sample_EzY4bRXGuwLPYjTKQe19My Input_In
        )
        {
            global::VL.Lib.IO.Path Filepath = __Filepath1;
            float Framebase = 50;
            global::VL.Lib.Collections.Spread<global::Xenko.Core.Mathematics.Vector2> Peaks;
            int Length;
            
            return Input_In.Update(Filepath, Framebase, out Peaks, out Length);
        }
    }
}
