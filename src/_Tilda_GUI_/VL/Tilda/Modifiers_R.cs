/*
 * Holds four parallel spreads: rectangles for faders and for trimmers, and bool spreads that say
 * whether each is shown. Create takes the spreads trimmers first and reorders them for the
 * constructor. __Create__ feeds Create from four static default spreads. Update takes no inputs
 * and returns the same instance. __RunModifiers chains Update and Split and gives back the record
 * that Split returns. CreateDefault caches one default record built with NodeContext.Default.
 */
using Xenko.Core.Mathematics;
using VL.Core;
using System;
using System.Collections.Immutable;
using VL.Core.CompilerServices;
using VL.Lib.Basics.Resources;
using System.Runtime.CompilerServices;

#pragma warning disable 1591 // Disable missing documentation warning
// Node: Modifiers_R (Record)

namespace _Tilda_GUI_.VL.Tilda {
    [System.Serializable]
    [global::VL.Core.ElementAttribute(TracingId = 107315u, PersistentId = "TK1E5r2nDZlLYhGwqYOrrU", IsImmutable = true)]
    public class Modifiers_R : global::VL.Core.VLObject {
        /// <summary>
        /// No code in this type ties the length of Faders to ShowFaders, or of Trimmers to
        /// ShowTrimmers, so pairing a rectangle with its flag by index is left to the code that
        /// reads them.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 107351u, PersistentId = "DeAoPWxyu13NCM2yXzgsp4")]
        public global::VL.Lib.Collections.Spread<Xenko.Core.Mathematics.RectangleF> Faders;
        [global::VL.Core.ElementAttribute(TracingId = 107356u, PersistentId = "PK0QaxzbJ7oPgRsZlNWS9r")]
        public global::VL.Lib.Collections.Spread<bool> ShowFaders;
        [global::VL.Core.ElementAttribute(TracingId = 107330u, PersistentId = "JyYgotq8XsfOGTGvrgqlvY")]
        public global::VL.Lib.Collections.Spread<bool> ShowTrimmers;
        [global::VL.Core.ElementAttribute(TracingId = 107325u, PersistentId = "GfPfIezVkKDMAzAahlslRI")]
        public global::VL.Lib.Collections.Spread<Xenko.Core.Mathematics.RectangleF> Trimmers;
        
        /// <summary>
        /// Null until CreateDefault first runs; after that it holds the one shared default record.
        /// </summary>
        static Modifiers_R __DEFAULT__;

        /// <summary>
        /// The context is forced to immutable, so __With__ on an instance built here takes the copy
        /// branch.
        /// </summary>
        public Modifiers_R(global::VL.Core.NodeContext context, uint identity, global::VL.Lib.Collections.Spread<Xenko.Core.Mathematics.RectangleF> Faders, global::VL.Lib.Collections.Spread<bool> ShowFaders, global::VL.Lib.Collections.Spread<bool> ShowTrimmers, global::VL.Lib.Collections.Spread<Xenko.Core.Mathematics.RectangleF> Trimmers) : base(context.WithIsImmutable(true), identity) {
            this.Faders = Faders;
            this.ShowFaders = ShowFaders;
            this.ShowTrimmers = ShowTrimmers;
            this.Trimmers = Trimmers;
        }

        /// <summary>
        /// All four spreads are compared by reference. Passing back the exact spreads this record
        /// holds returns this. Replacing any one spread, even with an equal-looking one, returns a
        /// new record that keeps Context and Identity.
        /// </summary>
        public Modifiers_R __With__(global::VL.Lib.Collections.Spread<Xenko.Core.Mathematics.RectangleF> Faders, global::VL.Lib.Collections.Spread<bool> ShowFaders, global::VL.Lib.Collections.Spread<bool> ShowTrimmers, global::VL.Lib.Collections.Spread<Xenko.Core.Mathematics.RectangleF> Trimmers) {
            if(Context.IsImmutable) {
                return !(
                (object)Faders == (object)this.Faders) || !(
                (object)ShowFaders == (object)this.ShowFaders) || !(
                (object)ShowTrimmers == (object)this.ShowTrimmers) || !(
                (object)Trimmers == (object)this.Trimmers) ? new Modifiers_R(Context, Identity, Faders, ShowFaders, ShowTrimmers, Trimmers) : this;
            }
            else {
                // Only for a context that is not immutable: all four fields are overwritten and
                // this is returned.
                this.Faders = Faders;
                this.ShowFaders = ShowFaders;
                this.ShowTrimmers = ShowTrimmers;
                this.Trimmers = Trimmers;
                return this;
            }
        }

        /// <summary>
        /// The parameter order (trimmers, show trimmers, faders, show faders) differs from the
        /// constructor order (faders, show faders, show trimmers, trimmers), and this line maps
        /// them across.
        /// </summary>
        public static Modifiers_R Create(global::VL.Core.NodeContext Node_Context, global::VL.Lib.Collections.Spread<Xenko.Core.Mathematics.RectangleF> Trimmers_In, global::VL.Lib.Collections.Spread<bool> ShowTrimmers_In, global::VL.Lib.Collections.Spread<Xenko.Core.Mathematics.RectangleF> Faders_In, global::VL.Lib.Collections.Spread<bool> ShowFaders_In) {
            // Make sure the stack is large enough to handle all chained constructors
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            return new Modifiers_R(Node_Context, global::VL.Core.VLObject.NewIdentity(), Faders_In, ShowFaders_In, ShowTrimmers_In, Trimmers_In);
        }
        
        
        /// <summary>
        /// Has nothing to change, so it returns this and leaves every field as it is.
        /// </summary>
        public Modifiers_R Update() {
            return this;
        }


        /// <summary>
        /// The out parameters follow the Create order, trimmers first, and the method returns this
        /// for chaining.
        /// </summary>
        public Modifiers_R Split(out global::VL.Lib.Collections.Spread<Xenko.Core.Mathematics.RectangleF> Trimmers_Out, out global::VL.Lib.Collections.Spread<bool> ShowTrimmers_Out, out global::VL.Lib.Collections.Spread<Xenko.Core.Mathematics.RectangleF> Faders_Out, out global::VL.Lib.Collections.Spread<bool> ShowFaders_Out) {
            var Node_Context_In_Split = this;
            #region Original implementation (closure)
            global::VL.Lib.Collections.Spread<Xenko.Core.Mathematics.RectangleF> faders = Faders;
            global::VL.Lib.Collections.Spread<Xenko.Core.Mathematics.RectangleF> trimmers = Trimmers;
            global::VL.Lib.Collections.Spread<bool> showTrimmers = ShowTrimmers;
            global::VL.Lib.Collections.Spread<bool> showFaders = ShowFaders;
            Trimmers_Out = trimmers;
            ShowTrimmers_Out = showTrimmers;
            Faders_Out = faders;
            ShowFaders_Out = showFaders;
            return Node_Context_In_Split;
            #endregion Original implementation (closure)
        }
        
        
        [global::VL.Core.CompilerServices.CreateDefaultAttribute]
        public static Modifiers_R CreateDefault() {
            return __DEFAULT__ ?? (__DEFAULT__ = __CreateDefault__());
        }
        [global::VL.Core.CompilerServices.CreateNewAttribute]
        public static Modifiers_R __Create__(global::VL.Core.NodeContext Node_Context_In) {
            // Make sure the stack is large enough to handle all chained constructors
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            // The four static spreads are read here, so every record made through __Create__
            // starts with the same spread objects, and reference comparison in __With__ treats
            // them as unchanged.
            var trimmers = __Trimmers5;
            var showTrimmers = __ShowTrimmers6;
            var faders = __Faders7;
            var showFaders = __ShowFaders8;
            return Create(Node_Context_In, trimmers, showTrimmers, faders, showFaders);
        }
        
        
        /// <summary>
        /// Runs Update, then Split on its result, and returns what Split returns. The four out
        /// values are read but not used. Because Update and Split both return this, passing record
        /// A returns A itself.
        /// </summary>
        public static Modifiers_R __RunModifiers(Modifiers_R Input_In) {
            Modifiers_R Node_Context_In_Split = Input_In.Update();
            Modifiers_R Output_In_=default(Modifiers_R);
            global::VL.Lib.Collections.Spread<Xenko.Core.Mathematics.RectangleF> Trimmers_Out = default;
            global::VL.Lib.Collections.Spread<bool> ShowTrimmers_Out = default;
            global::VL.Lib.Collections.Spread<Xenko.Core.Mathematics.RectangleF> Faders_Out = default;
            global::VL.Lib.Collections.Spread<bool> ShowFaders_Out = default;
            // The out variables are declared with default values above only so that Split has
            // somewhere to write.
            Output_In_ = Node_Context_In_Split.Split(out Trimmers_Out, out ShowTrimmers_Out, out Faders_Out, out ShowFaders_Out);
            return Output_In_;
        }

        /// <summary>
        /// Static initializers run once for the type, before __Create__ reads these fields.
        /// </summary>
        static global::VL.Lib.Collections.Spread<Xenko.Core.Mathematics.RectangleF> __Trimmers5 = _VL_Collections_.Collections.Spread._Operations_.CreateDefault<Xenko.Core.Mathematics.RectangleF>();
        static global::VL.Lib.Collections.Spread<bool> __ShowTrimmers6 = _VL_Collections_.Collections.Spread._Operations_.CreateDefault<bool>();
        static global::VL.Lib.Collections.Spread<Xenko.Core.Mathematics.RectangleF> __Faders7 = _VL_Collections_.Collections.Spread._Operations_.CreateDefault<Xenko.Core.Mathematics.RectangleF>();
        static global::VL.Lib.Collections.Spread<bool> __ShowFaders8 = _VL_Collections_.Collections.Spread._Operations_.CreateDefault<bool>();

        #region Original implementation (closure)
        static Modifiers_R __CreateDefault__() {
            // Calls the Spread CreateDefault operation directly for each of the four fields
            // instead of reading the static spreads used by __Create__.
            return new Modifiers_R(global::VL.Core.NodeContext.Default, global::VL.Core.VLObject.NewIdentity(), _VL_Collections_.Collections.Spread._Operations_.CreateDefault<Xenko.Core.Mathematics.RectangleF>(), _VL_Collections_.Collections.Spread._Operations_.CreateDefault<bool>(), _VL_Collections_.Collections.Spread._Operations_.CreateDefault<bool>(), _VL_Collections_.Collections.Spread._Operations_.CreateDefault<Xenko.Core.Mathematics.RectangleF>());
        }
        #endregion Original implementation (closure)
    }
}
