/*
 * Runs the Tilda editor as one record of child nodes that is stepped once per frame. Create gives
 * each child its own sub-context, starts the editor state at its default and sets FirstFrame. Each
 * Update reads the timeline path from the command line and passes the editor state from the last
 * frame into the document node. The timeline that node returns then goes to both sync nodes, the
 * renderer and the TimeController. The results are stored through __With__ with FirstFrame
 * cleared, so the first-frame branches run only on the first step.
 */
using VL.Core;
using VL.Lib.Collections;
using _Tilda_Core_.VL.Tilda;
using _Tilda_GUI_.VL.Tilda;

namespace _Tilda_vvvv_.VVVV.Tilda
{
    /// <summary>
    /// Application root that the host runs from Program.cs: the document (TildaNode) gives the timeline to
    /// the editor window (Renderer), the TimeController, the Redis sync (TimelineSync) and the UDP timecode
    /// sync; the editor's state goes back into the next frame's document.
    /// </summary>
    [System.Serializable]
    [ElementAttribute(TracingId = 29633u, PersistentId = "Pu817ClDAhPOqvF24GR8Eh")]
    public class Tilda_vvvvApplication_Pu817ClDAhPOqvF24GR8Eh : VLObject
    {
        public TildaNode Tilda;
        public Renderer_I5ElhOKbFiyNOyn4m3xE5o Renderer;
        public TimeController_PZxflH9HdWLM01CXrHCVWj TimeController;
        public _Tilda_Sync_.VVVV.Tilda.TimelineSync TimelineSync;
        public _Tilda_SyncTC_.VVVV.SyncTCOnUserInteraction_TZRsT6qOHarPLqMqK9a76U SyncTC;
        /// <summary>
        /// Editor state the renderer returned on the previous frame; Update hands it to
        /// Tilda.Update, so the document sees editor changes one frame late.
        /// </summary>
        public Editor_R Editor;
        /// <summary>
        /// True from both Create and CreateDefault; every Update stores false, so only the first
        /// Update after creation sees it set.
        /// </summary>
        public bool FirstFrame;

        public Tilda_vvvvApplication_Pu817ClDAhPOqvF24GR8Eh(NodeContext context, uint identity, TildaNode Tilda, Renderer_I5ElhOKbFiyNOyn4m3xE5o Renderer, TimeController_PZxflH9HdWLM01CXrHCVWj TimeController, _Tilda_Sync_.VVVV.Tilda.TimelineSync TimelineSync, _Tilda_SyncTC_.VVVV.SyncTCOnUserInteraction_TZRsT6qOHarPLqMqK9a76U SyncTC, Editor_R Editor, bool FirstFrame) :
            base(context, identity)
        {
            this.Tilda = Tilda;
            this.Renderer = Renderer;
            this.TimeController = TimeController;
            this.TimelineSync = TimelineSync;
            this.SyncTC = SyncTC;
            this.Editor = Editor;
            this.FirstFrame = FirstFrame;
        }

        public Tilda_vvvvApplication_Pu817ClDAhPOqvF24GR8Eh __With__(TildaNode Tilda, Renderer_I5ElhOKbFiyNOyn4m3xE5o Renderer, TimeController_PZxflH9HdWLM01CXrHCVWj TimeController, _Tilda_Sync_.VVVV.Tilda.TimelineSync TimelineSync, _Tilda_SyncTC_.VVVV.SyncTCOnUserInteraction_TZRsT6qOHarPLqMqK9a76U SyncTC, Editor_R Editor, bool FirstFrame)
        {
            // With an immutable context the old record stays untouched and a new one is returned;
            // otherwise the fields are overwritten and this same instance is returned, so callers
            // must always keep the returned value.
            if (Context.IsImmutable)
                return new Tilda_vvvvApplication_Pu817ClDAhPOqvF24GR8Eh(Context, Identity, Tilda, Renderer, TimeController, TimelineSync, SyncTC, Editor, FirstFrame);
            this.Tilda = Tilda;
            this.Renderer = Renderer;
            this.TimeController = TimeController;
            this.TimelineSync = TimelineSync;
            this.SyncTC = SyncTC;
            this.Editor = Editor;
            this.FirstFrame = FirstFrame;
            return this;
        }

        [global::VL.Core.CompilerServices.CreateNewAttribute]
        public static Tilda_vvvvApplication_Pu817ClDAhPOqvF24GR8Eh Create(NodeContext Node_Context)
        {
            // Throws InsufficientExecutionStackException when the stack is nearly used up, before
            // the nested child Create calls go deeper.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            // Sub-context ids 1 to 5 give each child node a distinct identity under this node's
            // context.
            return new Tilda_vvvvApplication_Pu817ClDAhPOqvF24GR8Eh(Node_Context, global::VL.Core.VLObject.NewIdentity(),
                TildaNode.Create(Node_Context.CreateSubContext(1u)),
                Renderer_I5ElhOKbFiyNOyn4m3xE5o.Create(Node_Context.CreateSubContext(2u)),
                TimeController_PZxflH9HdWLM01CXrHCVWj.Create(Node_Context.CreateSubContext(3u)),
                _Tilda_Sync_.VVVV.Tilda.TimelineSync.Create(Node_Context.CreateSubContext(4u)),
                _Tilda_SyncTC_.VVVV.SyncTCOnUserInteraction_TZRsT6qOHarPLqMqK9a76U.Create(Node_Context.CreateSubContext(5u)),
                Editor_R.CreateDefault(), true);
        }

        /// <summary>The timeline file: the first command-line argument, else "New Tilda Timeline.xml" in the working folder (a new timeline).</summary>
        public static string FilePath
        {
            get
            {
                // Element 0 is the program itself, so args[1] is the first user argument;
                // "Tilda.exe show.xml" run from C:\Shows gives C:\Shows\show.xml.
                var args = System.Environment.GetCommandLineArgs();
                return System.IO.Path.GetFullPath(args.Length > 1 ? args[1] : "New Tilda Timeline.xml");
            }
        }

        /// <summary>A settings file beside the timeline file (in the working folder for a new timeline).</summary>
        public static global::VL.Lib.IO.Path SettingsFile(string name) => new global::VL.Lib.IO.Path(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(FilePath), name));

        /// <summary>Where the UDP timecode sync sends to: the setting TILDA_TARGET_IP, else 127.0.0.1.</summary>
        public static string TargetIP => System.Environment.GetEnvironmentVariable("TILDA_TARGET_IP") ?? "127.0.0.1";

        public Tilda_vvvvApplication_Pu817ClDAhPOqvF24GR8Eh Update()
        {
            var filePath = FilePath;
            // Repeats the argument test inside FilePath; both read the command line again on every
            // frame.
            var hasFile = System.Environment.GetCommandLineArgs().Length > 1;
            // For C:\Shows\show.xml the document name is "show".
            var name = hasFile ? System.IO.Path.GetFileNameWithoutExtension(filePath) : "New Tilda Timeline";
            // A new timeline's file does not exist yet: its open load is spent here, so the start shows no "Load XML" dialog.
            if (FirstFrame && !hasFile)
                Tilda.LoadOnOpen.Update(false, out _);
            // The two first-frame flags exclude each other: with a file argument only the first is
            // true on the first frame, without one only the second, and after that both are false.
            // The timeline output feeds every node below.
            var tilda = Tilda.Update(name, new global::VL.Lib.IO.Path(filePath), FirstFrame && hasFile, false, "", false, 0, FirstFrame && !hasFile, 50, Editor, out TildaTimeline_C timeline, out bool changed);

            // SyncTCPlugin comes out of this call and goes into the renderer's plugin list below.
            var syncTC = SyncTC.Update(timeline, TargetIP, 23485, 23486, SettingsFile("Tilda SyncTC.xml"), 23485, 0, out bool onData, out _Tilda_SyncTC_.Main.SyncTCSettings_C syncTCPlugin, out int toggleDecks);
            // Connects on the first frame and pushes the document on connect (a pull would replace it with the server's timeline).
            var timelineSync = TimelineSync.Update(timeline, "127.0.0.1", 6379, FirstFrame, false, false, false, false, SettingsFile("Tilda SyncRedis.xml"), true, out Spread<string> status, out bool connected, out _Tilda_Sync_.VVVV.Tilda.SyncRedis_C syncRedisPlugin);
            // The Redis sync's settings come first and the timecode sync's second; the renderer
            // receives both in this order.
            var plugins = Spread.Create<ITildaPlugin_I>(syncRedisPlugin, syncTCPlugin);

            // The editor output becomes the Editor field through __With__ and reaches Tilda.Update
            // on the next frame.
            var renderer = Renderer.Update(timeline, _VL_Skia_.Graphics.Skia.Layer.Advanced._Operations_.CreateDefault(), 100f, Spread<string>.Empty, true, true, plugins, out bool windowActive, out Editor_R editor);
            // All control inputs are off or zero here, so this call passes the timeline without
            // applying a play state or time code.
            var timeController = TimeController.Update(timeline, false, false, false, 0, false);
            // Storing false here is what limits the first-frame work to a single Update.
            return __With__(tilda, renderer, timeController, timelineSync, syncTC, editor, false);
        }

        /// <summary>
        /// Unlike Create, it uses NodeContext.Default and the children's own defaults instead of
        /// numbered sub-contexts; FirstFrame still starts true.
        /// </summary>
        [global::VL.Core.CompilerServices.CreateDefaultAttribute]
        public static Tilda_vvvvApplication_Pu817ClDAhPOqvF24GR8Eh CreateDefault()
        {
            return new Tilda_vvvvApplication_Pu817ClDAhPOqvF24GR8Eh(NodeContext.Default, global::VL.Core.VLObject.NewIdentity(),
                TildaNode.CreateDefault(), Renderer_I5ElhOKbFiyNOyn4m3xE5o.CreateDefault(), TimeController_PZxflH9HdWLM01CXrHCVWj.CreateDefault(),
                _Tilda_Sync_.VVVV.Tilda.TimelineSync.CreateDefault(), _Tilda_SyncTC_.VVVV.SyncTCOnUserInteraction_TZRsT6qOHarPLqMqK9a76U.CreateDefault(),
                Editor_R.CreateDefault(), true);
        }

        /// <summary>
        /// One frame of the application: the returned record, new or the same instance, is what the
        /// next frame must be given.
        /// </summary>
        public static Tilda_vvvvApplication_Pu817ClDAhPOqvF24GR8Eh __RunTilda_vvvvApplication(Tilda_vvvvApplication_Pu817ClDAhPOqvF24GR8Eh Input_In)
        {
            return Input_In.Update();
        }
    }
}
