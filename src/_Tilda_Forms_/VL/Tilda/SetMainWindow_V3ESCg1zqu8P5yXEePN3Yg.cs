/*
 * Keeps a form's title in step with the timeline's name and passes the editor through. Update
 * writes Timeline_In.Name into Form_In.Text when a form is given and the two differ, then hands
 * Editor_In on unchanged as Editor_Out. This lets the node sit in a chain of editor steps without
 * altering the editor. The node has no fields, so the order and number of calls do not matter.
 */
namespace _Tilda_Forms_.VL.Tilda
{
    using System;

    /// <summary>
    /// Sets up the editor's main window from the timeline: the window's title is the timeline's
    /// name. A missing form is skipped. The editor passes through.
    /// </summary>
    [Serializable]
    [global::VL.Core.ElementAttribute(TracingId = 111220u, PersistentId = "V3ESCg1zqu8P5yXEePN3Yg")]
    public class SetMainWindow_V3ESCg1zqu8P5yXEePN3Yg : global::VL.Core.VLObject, IDisposable
    {
        public SetMainWindow_V3ESCg1zqu8P5yXEePN3Yg(global::VL.Core.NodeContext context, uint identity)
            : base(context, identity)
        {
        }

        public SetMainWindow_V3ESCg1zqu8P5yXEePN3Yg __With__()
        {
            return this;
        }

        [global::VL.Core.CompilerServices.CreateNew]
        public static SetMainWindow_V3ESCg1zqu8P5yXEePN3Yg Create(global::VL.Core.NodeContext Node_Context)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            return new SetMainWindow_V3ESCg1zqu8P5yXEePN3Yg(Node_Context, global::VL.Core.VLObject.NewIdentity());
        }

        public SetMainWindow_V3ESCg1zqu8P5yXEePN3Yg Update(System.Windows.Forms.Form Form_In, _Tilda_Core_.VL.Tilda.TildaTimeline_C Timeline_In, _Tilda_GUI_.VL.Tilda.Editor_R Editor_In, out _Tilda_GUI_.VL.Tilda.Editor_R Editor_Out)
        {
            bool isAssigned = !global::VL.Lib.Primitive.Object.ObjectHelpers.Eq((object)Form_In, (object)null);
            if (isAssigned)
            {
                string name = Timeline_In.Name;
                // Text is written only when it differs from the name. If the form already shows
                // "Intro" and the timeline is named "Intro", the form is left untouched on that
                // frame, and every later frame until the name changes.
                if (Form_In.Text != name)
                    Form_In.Text = name;
            }
            // The same editor reference goes out, so the steps after this one see exactly the
            // editor that came in.
            Editor_Out = Editor_In;
            return this;
        }

        [global::VL.Core.CompilerServices.CreateDefault]
        public static SetMainWindow_V3ESCg1zqu8P5yXEePN3Yg CreateDefault()
        {
            return new SetMainWindow_V3ESCg1zqu8P5yXEePN3Yg(global::VL.Core.NodeContext.Default, global::VL.Core.VLObject.NewIdentity());
        }

        /// <summary>Holds nothing to release; the editor disposes it with its other nodes.</summary>
        public void Dispose()
        {
        }
    }
}
