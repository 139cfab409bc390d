namespace _Tilda_Forms_.VL.Tilda
{
    using System;

    /// <summary>
    /// Clipboard text used by copy and paste (ClipboardManager_C). SetText puts a text on the
    /// system clipboard, GetText reads the text that is on it now. Uses the WinForms Clipboard,
    /// which needs a running display (X11 under Mono; Xvfb works).
    /// </summary>
    [System.SerializableAttribute()]
    [global::VL.Core.ElementAttribute(TracingId=111210u, IsImmutable=true)]
    public class TextOperations_R : global::VL.Core.VLObject
    {
        public TextOperations_R(global::VL.Core.NodeContext context, uint identity) : 
                base(context.WithIsImmutable(true), identity)
        {
        }
        
        public TextOperations_R __With__()
        {
            return this;
        }
        
        [global::VL.Core.CompilerServices.CreateNewAttribute()]
        public static TextOperations_R Create(global::VL.Core.NodeContext Node_Context)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            return new TextOperations_R(Node_Context, global::VL.Core.VLObject.NewIdentity());
        }
        
        public TextOperations_R SetText(string Text_In)
        {
            System.Windows.Forms.Clipboard.SetText(Text_In);
            return this;
        }
        
        public TextOperations_R GetText(out string Text_Out)
        {
            Text_Out = System.Windows.Forms.Clipboard.GetText();
            return this;
        }
        
        [global::VL.Core.CompilerServices.CreateDefaultAttribute()]
        public static TextOperations_R CreateDefault()
        {
            return __DEFAULT__ ?? (__DEFAULT__ = new TextOperations_R(global::VL.Core.NodeContext.Default, global::VL.Core.VLObject.NewIdentity()));
        }
        
        private static TextOperations_R __DEFAULT__;
    }
}
