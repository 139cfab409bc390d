/*
 * Copies a spread of clips to the system clipboard as XML text and reads such text back into
 * clips. SetClipboard serializes the spread to an XElement, writes its string form through a
 * freshly created TextOperations_R, and keeps that XElement in the object's single slot.
 * GetClipboard goes the other way: it fetches the clipboard text, parses it as an XML document and
 * deserializes the root element into a spread. The two calls share no state besides the slot,
 * which GetClipboard neither reads nor updates. Each method returns the same instance, so calls
 * can be chained as __RunClipboardManager does.
 */
namespace _Tilda_GUI_.VL.Tilda
{
    using System.Xml.Linq;
    
    /// <summary>
    /// Holds only the XElement from the last SetClipboard call, or the default element set at
    /// creation.
    /// </summary>
    [System.Serializable]
    [global::VL.Core.ElementAttribute(TracingId = 48079u, PersistentId = "QfgDi5uwg8AQX643ojr8lQ")]
    public class ClipboardManager_C : global::VL.Core.VLObject
    {
        
        [global::VL.Core.ElementAttribute(TracingId = 48381u, PersistentId = "SzrMQIkr2a0PTrodqPnumD")]
        public XElement __slot_SzrMQIkr2a0PTrodqPnumD;
        
        public ClipboardManager_C(global::VL.Core.NodeContext context, uint identity, System.Xml.Linq.XElement __slot_SzrMQIkr2a0PTrodqPnumD) : 
                base(context.WithIsImmutable(false), identity)
        {
            this.__slot_SzrMQIkr2a0PTrodqPnumD = __slot_SzrMQIkr2a0PTrodqPnumD;
        }
        
        public ClipboardManager_C __With__(System.Xml.Linq.XElement __slot_SzrMQIkr2a0PTrodqPnumD)
        {
            // With an immutable context a changed slot yields a new instance sharing Context and
            // Identity, while passing the same reference returns this; otherwise the slot is
            // overwritten in place.
            if (Context.IsImmutable)
            {
                return (!object.ReferenceEquals(__slot_SzrMQIkr2a0PTrodqPnumD, this.__slot_SzrMQIkr2a0PTrodqPnumD) ? new ClipboardManager_C(Context, Identity, __slot_SzrMQIkr2a0PTrodqPnumD) : this);
            }
            else
            {
                this.__slot_SzrMQIkr2a0PTrodqPnumD = __slot_SzrMQIkr2a0PTrodqPnumD;
                return this;
            }
        }
        
        [global::VL.Core.CompilerServices.CreateNewAttribute()]
        public static ClipboardManager_C Create(global::VL.Core.NodeContext Node_Context)
        {
            // Throws InsufficientExecutionStackException when too little stack remains, rather
            // than overflowing during deep nested creation.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            return new ClipboardManager_C(Node_Context, global::VL.Core.VLObject.NewIdentity(), _VL_Xml_.System.XML.XElement._Operations_.CreateDefault());
        }
        
        public ClipboardManager_C Update()
        {
            return this;
        }
        
        public ClipboardManager_C SetClipboard(global::VL.Lib.Collections.Spread<global::_Tilda_Core_.VL.Tilda.IClip_I> Clips_In)
        {
            // Interface properties are included in serialization, so clip members typed by
            // interfaces are written out as well.
            bool __Serialize_ignoreInterfaceProperties0__ = false;
            global::VL.Core.IVLFactory __ValueFactory__ = ClipboardManager_C.__Factory1;
            XElement __Serialize__ = global::VL.Core.Serialization.Serialize<global::VL.Lib.Collections.Spread<global::_Tilda_Core_.VL.Tilda.IClip_I>>(__ValueFactory__, Clips_In, __Serialize_ignoreInterfaceProperties0__);
            string __ObjectHelpers_ToString__ = global::VL.Lib.Primitive.Object.ObjectHelpers.ToString((object)__Serialize__);
            // Each call builds a new TextOperations_R in its own sub-context instead of reusing
            // one across calls.
            global::VL.Core.NodeContext __TextOperations_Context__ = Context.CreateSubContext(48326u);
            global::_Tilda_Forms_.VL.Tilda.TextOperations_R __TextOperations__ = global::_Tilda_Forms_.VL.Tilda.TextOperations_R.Create(__TextOperations_Context__);
            global::_Tilda_Forms_.VL.Tilda.TextOperations_R __TextOperations__TextOperations = __TextOperations__.SetText(__ObjectHelpers_ToString__);
            // The slot is set only after SetText returns, so if writing the text throws, the slot
            // keeps its previous value.
            __slot_SzrMQIkr2a0PTrodqPnumD = __Serialize__;
            return this;
        }
        
        /// <summary>
        /// Reads whatever text is currently on the clipboard, which need not be text written by
        /// SetClipboard. Text that is not well-formed XML, an empty clipboard among it, gives no
        /// clips.
        /// </summary>
        public ClipboardManager_C GetClipboard(out int Count_Out, out global::VL.Lib.Collections.Spread<global::_Tilda_Core_.VL.Tilda.IClip_I> Result_Out)
        {
            // Uses a different sub-context id than SetClipboard, so reading and writing get
            // separate TextOperations_R instances.
            global::VL.Core.NodeContext __TextOperations_Context__ = Context.CreateSubContext(48367u);
            global::_Tilda_Forms_.VL.Tilda.TextOperations_R __TextOperations__ = global::_Tilda_Forms_.VL.Tilda.TextOperations_R.Create(__TextOperations_Context__);
            global::_Tilda_Forms_.VL.Tilda.TextOperations_R __TextOperations__GetText = __TextOperations__.GetText(out var __TextOperations__Text);
            System.Xml.Linq.LoadOptions __XDocument_Parse__LoadOptions__ = LoadOptions.None;
            System.Xml.Linq.XDocument __XDocument_Parse__;
            try
            {
                __XDocument_Parse__ = XDocument.Parse(__TextOperations__Text, __XDocument_Parse__LoadOptions__);
            }
            catch (System.Xml.XmlException)
            {
                Count_Out = 0;
                // Returns the shared static empty spread, so every parse failure hands out the
                // same instance.
                Result_Out = ClipboardManager_C.__Clips3;
                return this;
            }
            // Only the root element is deserialized; a document holding a serialized spread of
            // three clips gives Count_Out 3 and those three clips.
            XElement __XDocument_Root__XElement = __XDocument_Parse__.Root;
            global::VL.Core.IVLFactory __ValueFactory__ = ClipboardManager_C.__Factory2;
            global::VL.Lib.Collections.Spread<global::_Tilda_Core_.VL.Tilda.IClip_I> __Deserialize__ = global::VL.Core.Serialization.Deserialize<global::VL.Lib.Collections.Spread<global::_Tilda_Core_.VL.Tilda.IClip_I>>(__ValueFactory__, __XDocument_Root__XElement);
            int __Deserialize__Count__ = __Deserialize__.Count;
            // Count_Out always equals Result_Out.Count, taken from the deserialized spread.
            Count_Out = __Deserialize__Count__;
            Result_Out = __Deserialize__;
            return this;
        }
        
        [global::VL.Core.CompilerServices.CreateDefaultAttribute()]
        public static ClipboardManager_C CreateDefault()
        {
            // Same as Create but with the default node context and without the stack check.
            return new ClipboardManager_C(global::VL.Core.NodeContext.Default, global::VL.Core.VLObject.NewIdentity(), _VL_Xml_.System.XML.XElement._Operations_.CreateDefault());
        }
        
        public static ClipboardManager_C __RunClipboardManager(ClipboardManager_C Input_In)
        {
            ClipboardManager_C __ClipboardManager__Update__ = Input_In.Update();
            global::VL.Lib.Collections.Spread<global::_Tilda_Core_.VL.Tilda.IClip_I> __Clips__ = ClipboardManager_C.__Clips3;
            // Writes the serialized empty spread to the clipboard, replacing whatever text it held
            // before.
            ClipboardManager_C __ClipboardManager__SetClipboard__ = __ClipboardManager__Update__.SetClipboard(__Clips__);
            // The count and clips read back are discarded; only the instance is returned.
            ClipboardManager_C __ClipboardManager__GetClipboard__ = __ClipboardManager__SetClipboard__.GetClipboard(out var __ClipboardManager__Count__, out var __ClipboardManager_Result__);
            return __ClipboardManager__GetClipboard__;
        }
        
        /// <summary>
        /// Serialization and deserialization each use their own static factory, created once for
        /// the type.
        /// </summary>
        private static global::VL.Core.IVLFactory __Factory1 = _System_Reflection_.System.Reflection.IVLFactory.Experimental._Operations_.CreateDefault();
        
        private static global::VL.Core.IVLFactory __Factory2 = _System_Reflection_.System.Reflection.IVLFactory.Experimental._Operations_.CreateDefault();
        
        /// <summary>
        /// One empty spread shared by GetClipboard on parse failure and by __RunClipboardManager as
        /// its input.
        /// </summary>
        private static global::VL.Lib.Collections.Spread<global::_Tilda_Core_.VL.Tilda.IClip_I> __Clips3 = _VL_Collections_.Collections.Spread._Operations_.CreateDefault<global::_Tilda_Core_.VL.Tilda.IClip_I>();
    }
}
