/*
 * Defines an immutable category record that pairs a Name with a Color4 colour. Create gives every
 * new record a fresh identity. __With__ returns either the same instance or a copy that keeps the
 * old identity. Split and ToString_ read the fields back out. CreateDefault hands out one lazily
 * built shared instance, while __Create__ builds a new record with an empty name and the default
 * colour for the given node context.
 */
using _CoreLibBasics_.Math.Adaptive;
using _CoreLibBasics_.Math.Ranges.Generic;
using _CoreLibBasics_.Math.Ranges.Generic.Advanced;
using IntervalTree;
using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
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
    [global::VL.Core.ElementAttribute(PersistentId="Nad0s62sIFwPyq4dDnSbZs", TracingId=17868U, IsImmutable=true)]
    [global::System.Serializable()]
    public class TildaCategory_R : global::VL.Core.VLObject
    {
        [global::VL.Core.ElementAttribute(PersistentId="TnznSZmKNElPptZqM3Fa30", TracingId=17884U)]
        public global::Xenko.Core.Mathematics.Color4 Color;
        
        [global::VL.Core.ElementAttribute(PersistentId="NB18KLBMrkXOnfMQR54b5j", TracingId=17879U)]
        public string Name;
        
        private static VL.Tilda.TildaCategory_R __DEFAULT__;
        
        /// <summary>
        /// The base always receives the context with IsImmutable forced to true, whatever the
        /// caller passed; that is the flag __With__ checks before deciding to copy.
        /// </summary>
        public TildaCategory_R(
                    global::VL.Core.NodeContext context
                    , 
                    uint identity
                    , 
                    global::Xenko.Core.Mathematics.Color4 Color
                    , 
                    string Name) : 
                base(context.WithIsImmutable(true), identity)
        {
            this.Color = Color;
            this.Name = Name;
        }
        
        public VL.Tilda.TildaCategory_R __With__(global::Xenko.Core.Mathematics.Color4 Color, string Name)
        {
            if (this.Context.IsImmutable)
            {
                // Name is compared with the string operator, so equal text counts as unchanged.
                // When neither field differs, the existing instance comes back and nothing is
                // allocated.
                if ((Color != this.Color) || (Name != this.Name))
                {
                    // The copy keeps this.Identity, so it stands for the same record in a new
                    // state.
                    return new VL.Tilda.TildaCategory_R(this.Context, this.Identity, Color, Name);
                }
                else
                {
                    return this;
                }
            }
            else
            {
                this.Color = Color;
                this.Name = Name;
                return this;
            }
        }
        
        /// <summary>
        /// Each call draws a new identity from NewIdentity, so two categories with identical name
        /// and colour are still distinct records.
        /// </summary>
        public static VL.Tilda.TildaCategory_R Create(global::VL.Core.NodeContext Node_Context, string Name_In, global::Xenko.Core.Mathematics.Color4 Color_In)
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            return new VL.Tilda.TildaCategory_R(Node_Context, global::VL.Core.VLObject.NewIdentity(), Color_In, Name_In);
        }
        
        public VL.Tilda.TildaCategory_R Update()
        {
            return this;
        }
        
        public VL.Tilda.TildaCategory_R Split(out string Name_Out, out global::Xenko.Core.Mathematics.Color4 Color_Out)
        {
            var temp_2 = this.Name;
            var temp_4 = this.Color;
            Name_Out = temp_2;
            Color_Out = temp_4;
            return this;
        }
        
        public VL.Tilda.TildaCategory_R ToString_(out string Name_Out)
        {
            var temp_2 = this.Name;
            Name_Out = temp_2;
            return this;
        }
        
        [global::VL.Core.CompilerServices.CreateDefaultAttribute()]
        public static new VL.Tilda.TildaCategory_R CreateDefault()
        {
            // The first call builds the instance with __Default__ and stores it; later calls
            // return that same object.
            return __DEFAULT__ ?? (__DEFAULT__ = __Default__());
        }
        
        [global::VL.Core.CompilerServices.CreateNewAttribute()]
        public static VL.Tilda.TildaCategory_R __Create__(global::VL.Core.NodeContext Node_Context_In)
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            var temp_2 = "";
            var temp_4 = __Color3; 
            
            var temp_6 = Create(Node_Context_In, temp_2, temp_4);
            return temp_6;
        }
        
        /// <summary>
        /// The text form is just Name, so categories that differ only in colour print the same.
        /// </summary>
        public override sealed string ToString()
        {
            VL.Tilda.TildaCategory_R temp_1;
            string temp_2;
            temp_1 = this.ToString_(out temp_2);
            return temp_2;
        }
        
        private static global::Xenko.Core.Mathematics.Color4 __Color3 = _CoreLibBasics_.Color.RGBA._Operations_.CreateDefault();
        internal static VL.Tilda.TildaCategory_R __Default__()
        {
            return new VL.Tilda.TildaCategory_R(global::VL.Core.NodeContext.Default, global::VL.Core.VLObject.NewIdentity(), _CoreLibBasics_.Color.RGBA._Operations_.CreateDefault(), "");
        }
    }
}
#pragma warning restore
