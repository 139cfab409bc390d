namespace _Tilda_vvvv_.VVVV.Tilda
{
    /// <summary>
    /// Operations the TimeController (___Canvas.cs) calls on a timeline: read the play state,
    /// set it (or toggle it) and set the time code, each only when Apply is on.
    /// </summary>
    public static class _Operations_
    {
        /// <summary>
        /// Returns the timeline's play state (0 stopped, nonzero playing), also as PlayState_Out.
        /// </summary>
        public static int GetPlayState(_Tilda_Core_.VL.Tilda.TildaTimeline_C Timeline_In, out int PlayState_Out)
        {
            Timeline_In.GetPlayState(out PlayState_Out);
            return PlayState_Out;
        }

        /// <summary>
        /// When Apply_In is on, sets the play state to PlayState_In (or, with Toggle_In, flips the
        /// current one) and broadcasts it. PlayState_Out is the play state afterwards.
        /// </summary>
        public static _Tilda_Core_.VL.Tilda.TildaTimeline_C SetPlayState(_Tilda_Core_.VL.Tilda.TildaTimeline_C Timeline_In, int PlayState_In, bool Apply_In, bool Toggle_In, out int PlayState_Out)
        {
            var timeline = Timeline_In;
            if (Apply_In)
            {
                timeline.GetPlayState(out int current);
                int playState = Toggle_In ? (current != 0 ? 0 : 1) : PlayState_In;
                timeline = timeline.SetPlayState(playState, true);
            }
            timeline.GetPlayState(out PlayState_Out);
            return timeline;
        }

        /// <summary>
        /// When Apply_In is on, sets the time code to TC_In, or moves it by TC_In when
        /// Relative_In is on, and broadcasts it.
        /// </summary>
        public static _Tilda_Core_.VL.Tilda.TildaTimeline_C SetTC(_Tilda_Core_.VL.Tilda.TildaTimeline_C Timeline_In, bool Apply_In, int TC_In, bool Relative_In)
        {
            if (!Apply_In)
                return Timeline_In;
            Timeline_In.GetTC(out int current);
            return Timeline_In.SetTC(Relative_In ? current + TC_In : TC_In, true);
        }
    }
}
