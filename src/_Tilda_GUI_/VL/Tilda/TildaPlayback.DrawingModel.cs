/*
 * Picks the editor background color according to the timeline's play state. The node holds no
 * state of its own. Update compares the state code with PlaybackState and uses the result to
 * choose between the two global background colors, playback and recording, from the shared
 * EditorDrawingModel_C singleton.
 */
using System;
using System.Runtime.CompilerServices;

using VL.Core;
using VL.Core.CompilerServices;

using Xenko.Core.Mathematics;

using _Tilda_Core_.VL.Tilda;

namespace _Tilda_GUI_.VL.Tilda
{

    [Serializable]
    public class BackgroundColor : VLObject
    {
        public BackgroundColor(NodeContext context, uint identity) : base(context, identity)
        {
        }

        /// <summary>
        /// There are no fields to replace, so the node always returns itself.
        /// </summary>
        public BackgroundColor With()
        {
            return this;
        }

        [CreateNew]
        public static BackgroundColor Create(NodeContext Node_Context)
        {
            RuntimeHelpers.EnsureSufficientExecutionStack();
            return new BackgroundColor(Node_Context, VLObject.NewIdentity());
        }

        public BackgroundColor Update(TildaTimeline_C Timeline_In, out Color4 Output_Out)
        {

            var timeline = Timeline_In.GetPlayState(out Int32 playState);
            Boolean IsPlayState;
            // Only an exact match counts: state 1 gives true, and any other value, including 0 or
            // negative, gives false.
            IsPlayState = playState == PlaybackState;
            Color4 Backgroundcolor;

            // Reads the colors from the single shared model, so a change there affects every
            // BackgroundColor node.
            EditorDrawingModel_C model = global::VL.Lib.Experimental.StaticPatches<EditorDrawingModel_C>.Singleton;
            model.GetGlobalBackgroundColor(out Color4 GlobalBackgroundPlaybackColor, out Color4 GlobalBackgroundRecordingColor);
            Backgroundcolor = global::VL.Lib.Control.SwitchNodes.Switch<Xenko.Core.Mathematics.Color4>(IsPlayState, GlobalBackgroundPlaybackColor, GlobalBackgroundRecordingColor);

            Output_Out = Backgroundcolor;
            return this;
        }

        [CreateDefault]
        public static BackgroundColor CreateDefault()
        {
            return new BackgroundColor(NodeContext.Default, VLObject.NewIdentity());
        }

        /// <summary>
        /// Runs one Update against a default timeline and discards the color.
        /// </summary>
        public static BackgroundColor RunBackgroundColor(BackgroundColor Input_In)
        {
            var csTimeline = TildaTimeline_C.CreateDefault();
            return Input_In.Update(csTimeline, out Color4 backgroundColor);
        }

        /// <summary>
        /// Public static, so changing it changes which state code selects the playback color for
        /// all instances.
        /// </summary>
        public static Int32 PlaybackState = 1;
    }
}
