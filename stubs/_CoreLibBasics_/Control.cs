// Stand-in for _CoreLibBasics_.Control (VL's generated CoreLib control nodes): Changed, TogEdge, FlipFlop,
// Toggle, FrameDelay, OnOpen, MonoFlops, TimerFlop, Sample-and-holds, Undo and Switch.
// Process nodes keep their state in the instance; Update/Get/Set return it.
using System;
using System.Collections.Generic;
using VL.Core;
using VL.Lib.Animation;
using VL.Lib.Collections;

namespace _CoreLibBasics_.Control
{
    public static class _Operations_
    {
        /// <summary>Picks the slice at Index (wrapped into the spread); an empty spread gives the default.</summary>
        public static T Switch<W, T>(int Index, Spread<T> Input) where W : struct
        {
            if (Input == null || Input.Count == 0)
                return Witness<W, T>.CreateDefault();
            int n = Input.Count;
            return Input[((Index % n) + n) % n];
        }
    }

    /// <summary>Reports whether the value differs from the one of the previous update.</summary>
    public class Changed_A8JGbead2bxNdnPybiEqVS<T> : VLObject, IDisposable
    {
        public void Dispose() { }

        T last;
        bool first;

        Changed_A8JGbead2bxNdnPybiEqVS(NodeContext context, T initial, bool changedOnCreate) : base(context, NewIdentity())
        {
            last = initial;
            first = changedOnCreate;
        }

        /// <param name="OnCreateDefault">true: the first update reports a change.</param>
        public static Changed_A8JGbead2bxNdnPybiEqVS<T> Create<W>(NodeContext Node_Context, bool OnCreateDefault) where W : struct =>
            new Changed_A8JGbead2bxNdnPybiEqVS<T>(Node_Context, default(T), OnCreateDefault);

        public static Changed_A8JGbead2bxNdnPybiEqVS<T> CreateDefault<W>() where W : struct =>
            new Changed_A8JGbead2bxNdnPybiEqVS<T>(NodeContext.Default, default(T), false);

        /// <summary>Changed is true when Value differs from the previous one (or on the first update when asked for); Unchanged is its negation.</summary>
        public Changed_A8JGbead2bxNdnPybiEqVS<T> Update(T Value, out bool Changed, out bool Unchanged)
        {
            Changed = first || !EqualityComparer<T>.Default.Equals(Value, last);
            Unchanged = !Changed;
            first = false;
            last = Value;
            return this;
        }
    }

    /// <summary>Detects rising and falling edges of a bool.</summary>
    public class TogEdge_GJoUlOOEtqiM4g67HVecyr : VLObject, IDisposable
    {
        public void Dispose() { }

        bool last;

        TogEdge_GJoUlOOEtqiM4g67HVecyr(NodeContext context) : base(context, NewIdentity()) { }

        public static TogEdge_GJoUlOOEtqiM4g67HVecyr Create(NodeContext Node_Context) => new TogEdge_GJoUlOOEtqiM4g67HVecyr(Node_Context);
        public static TogEdge_GJoUlOOEtqiM4g67HVecyr CreateDefault() => new TogEdge_GJoUlOOEtqiM4g67HVecyr(NodeContext.Default);

        public TogEdge_GJoUlOOEtqiM4g67HVecyr Update(bool Value, out bool Up_Edge, out bool Down_Edge)
        {
            Up_Edge = Value && !last;
            Down_Edge = !Value && last;
            last = Value;
            return this;
        }
    }

    /// <summary>A bool state that Set turns on and Reset turns off.</summary>
    public class FlipFlop_CJjTkCTbntqL2s5d9CL0vC : VLObject, IDisposable
    {
        public void Dispose() { }

        bool state;

        FlipFlop_CJjTkCTbntqL2s5d9CL0vC(NodeContext context) : base(context, NewIdentity()) { }

        public static FlipFlop_CJjTkCTbntqL2s5d9CL0vC Create(NodeContext Node_Context) => new FlipFlop_CJjTkCTbntqL2s5d9CL0vC(Node_Context);
        public static FlipFlop_CJjTkCTbntqL2s5d9CL0vC CreateDefault() => new FlipFlop_CJjTkCTbntqL2s5d9CL0vC(NodeContext.Default);

        public FlipFlop_CJjTkCTbntqL2s5d9CL0vC Set() { state = true; return this; }
        public FlipFlop_CJjTkCTbntqL2s5d9CL0vC Reset() { state = false; return this; }
        public FlipFlop_CJjTkCTbntqL2s5d9CL0vC GetState(out bool State) { State = state; return this; }
    }

    /// <summary>A bool that Flip inverts.</summary>
    public class Toggle_NRtjXBFlZv8LkW1dAEOgnz : VLObject, IDisposable
    {
        public void Dispose() { }

        bool value;

        Toggle_NRtjXBFlZv8LkW1dAEOgnz(NodeContext context) : base(context, NewIdentity()) { }

        public static Toggle_NRtjXBFlZv8LkW1dAEOgnz Create(NodeContext Node_Context) => new Toggle_NRtjXBFlZv8LkW1dAEOgnz(Node_Context);
        public static Toggle_NRtjXBFlZv8LkW1dAEOgnz CreateDefault() => new Toggle_NRtjXBFlZv8LkW1dAEOgnz(NodeContext.Default);

        public Toggle_NRtjXBFlZv8LkW1dAEOgnz Flip() { value = !value; return this; }
        public Toggle_NRtjXBFlZv8LkW1dAEOgnz GetValue(out bool Value) { Value = value; return this; }
    }

    /// <summary>Delays a value by one frame: GetValue (early in the frame) returns what SetValue stored (late in the previous frame).</summary>
    public class FrameDelay_VYPkCl1PIexL9IROxeL6ju<T> : VLObject, IDisposable
    {
        public void Dispose() { }

        T value;

        FrameDelay_VYPkCl1PIexL9IROxeL6ju(NodeContext context, T initial) : base(context, NewIdentity()) { value = initial; }

        public static FrameDelay_VYPkCl1PIexL9IROxeL6ju<T> Create(NodeContext Node_Context, T Initial_Value) => new FrameDelay_VYPkCl1PIexL9IROxeL6ju<T>(Node_Context, Initial_Value);
        public static FrameDelay_VYPkCl1PIexL9IROxeL6ju<T> CreateDefault() => new FrameDelay_VYPkCl1PIexL9IROxeL6ju<T>(NodeContext.Default, default(T));

        public FrameDelay_VYPkCl1PIexL9IROxeL6ju<T> GetValue(out T Value) { Value = value; return this; }
        public FrameDelay_VYPkCl1PIexL9IROxeL6ju<T> SetValue(T Value) { value = Value; return this; }
    }

    /// <summary>Bangs on the first update (and whenever Simulate is true).</summary>
    public class OnOpen_FuW9Q3o4A1QLNwSJwTBGFz : VLObject, IDisposable
    {
        public void Dispose() { }

        bool opened;

        OnOpen_FuW9Q3o4A1QLNwSJwTBGFz(NodeContext context) : base(context, NewIdentity()) { }

        public static OnOpen_FuW9Q3o4A1QLNwSJwTBGFz Create(NodeContext Node_Context) => new OnOpen_FuW9Q3o4A1QLNwSJwTBGFz(Node_Context);
        public static OnOpen_FuW9Q3o4A1QLNwSJwTBGFz CreateDefault() => new OnOpen_FuW9Q3o4A1QLNwSJwTBGFz(NodeContext.Default);

        public OnOpen_FuW9Q3o4A1QLNwSJwTBGFz Update(bool Simulate, out bool Bang)
        {
            Bang = !opened || Simulate;
            opened = true;
            return this;
        }
    }

    /// <summary>Bangs on the first update (and whenever Simulate is true).</summary>
    public class OnOpenControl : VLObject, IDisposable
    {
        public void Dispose() { }

        bool opened;

        OnOpenControl(NodeContext context) : base(context, NewIdentity()) { }

        public static OnOpenControl Create(NodeContext Node_Context) => new OnOpenControl(Node_Context);
        public static OnOpenControl CreateDefault() => new OnOpenControl(NodeContext.Default);

        public OnOpenControl Update(bool Simulate, out bool Bang)
        {
            Bang = !opened || Simulate;
            opened = true;
            return this;
        }
    }

    /// <summary>Output is on for a number of frames after Set.</summary>
    public class MonoFlop_FrameBased_MOvFgvcWss4OfcgJRMKKqX : VLObject, IDisposable
    {
        public void Dispose() { }

        int remaining;

        MonoFlop_FrameBased_MOvFgvcWss4OfcgJRMKKqX(NodeContext context) : base(context, NewIdentity()) { }

        public static MonoFlop_FrameBased_MOvFgvcWss4OfcgJRMKKqX Create(NodeContext Node_Context) => new MonoFlop_FrameBased_MOvFgvcWss4OfcgJRMKKqX(Node_Context);
        public static MonoFlop_FrameBased_MOvFgvcWss4OfcgJRMKKqX CreateDefault() => new MonoFlop_FrameBased_MOvFgvcWss4OfcgJRMKKqX(NodeContext.Default);

        /// <param name="Frames">how many updates the output stays on</param>
        /// <param name="Set">starts the output</param>
        /// <param name="Retriggerable">a Set while running restarts the count</param>
        /// <param name="Reset">turns the output off</param>
        public MonoFlop_FrameBased_MOvFgvcWss4OfcgJRMKKqX Update(int Frames, bool Set, bool Retriggerable, bool Reset, ref bool Output, ref bool Inverse_Output)
        {
            if (remaining > 0)
                remaining--;
            if (Set && (remaining == 0 || Retriggerable))
                remaining = Frames;
            if (Reset)
                remaining = 0;
            Output = remaining > 0;
            Inverse_Output = !Output;
            return this;
        }
    }

    /// <summary>Output is on for a time (seconds, read from the frame clock) after Set.</summary>
    public class MonoFlop_GeOV3KtNF5BPYMkYFPPAst : VLObject, IDisposable
    {
        public void Dispose() { }

        readonly IFrameClock clock;
        bool running;
        double start;

        MonoFlop_GeOV3KtNF5BPYMkYFPPAst(NodeContext context, IFrameClock clock) : base(context, NewIdentity())
        {
            this.clock = clock ?? FrameClock.Default;
        }

        public static MonoFlop_GeOV3KtNF5BPYMkYFPPAst Create(NodeContext Node_Context, IFrameClock Clock) => new MonoFlop_GeOV3KtNF5BPYMkYFPPAst(Node_Context, Clock);
        public static MonoFlop_GeOV3KtNF5BPYMkYFPPAst CreateDefault() => new MonoFlop_GeOV3KtNF5BPYMkYFPPAst(NodeContext.Default, FrameClock.Default);

        public MonoFlop_GeOV3KtNF5BPYMkYFPPAst Update(bool Set, float Time, bool Retriggerable, bool Reset, out bool Output, out bool Inverse_Output)
        {
            var now = clock.Time;
            if (running && now - start >= Time)
                running = false;
            if (Set && (!running || Retriggerable))
            {
                running = true;
                start = now;
            }
            if (Reset)
                running = false;
            Output = running;
            Inverse_Output = !running;
            return this;
        }
    }

    /// <summary>Set starts a timer; when Time seconds have passed, Output bangs once.</summary>
    public class TimerFlop_FdX7N0Rk7AuQXGSKZzxW0H : VLObject, IDisposable
    {
        public void Dispose() { }

        readonly IFrameClock clock;
        bool running;
        double start;

        TimerFlop_FdX7N0Rk7AuQXGSKZzxW0H(NodeContext context, IFrameClock clock) : base(context, NewIdentity())
        {
            this.clock = clock ?? FrameClock.Default;
        }

        public static TimerFlop_FdX7N0Rk7AuQXGSKZzxW0H Create(NodeContext Node_Context, IFrameClock Clock) => new TimerFlop_FdX7N0Rk7AuQXGSKZzxW0H(Node_Context, Clock);
        public static TimerFlop_FdX7N0Rk7AuQXGSKZzxW0H CreateDefault() => new TimerFlop_FdX7N0Rk7AuQXGSKZzxW0H(NodeContext.Default, FrameClock.Default);

        public TimerFlop_FdX7N0Rk7AuQXGSKZzxW0H Update(bool Set, bool Reset, float Time, out bool Output, out float Remaining_Time)
        {
            var now = clock.Time;
            if (Set && !running)
            {
                running = true;
                start = now;
            }
            if (Reset)
                running = false;
            Output = false;
            Remaining_Time = 0;
            if (running)
            {
                var left = Time - (now - start);
                if (left <= 0)
                {
                    Output = true;
                    running = false;
                }
                else
                    Remaining_Time = (float)left;
            }
            return this;
        }
    }

    /// <summary>Keeps the value from the last update where Sample was true.</summary>
    public class SampleAndHold<T> : VLObject, IDisposable
    {
        public void Dispose() { }

        T value;

        SampleAndHold(NodeContext context, T initial) : base(context, NewIdentity()) { value = initial; }

        public static SampleAndHold<T> Create(NodeContext Node_Context, T Initial_Value) => new SampleAndHold<T>(Node_Context, Initial_Value);
        public static SampleAndHold<T> CreateDefault<W>() where W : struct => new SampleAndHold<T>(NodeContext.Default, Witness<W, T>.CreateDefault());

        public SampleAndHold<T> SetValue(T Value, bool Sample)
        {
            if (Sample)
                value = Value;
            return this;
        }

        public SampleAndHold<T> GetValue(out T Value) { Value = value; return this; }
    }

    /// <summary>Sample-and-hold: keeps the value from the last SetValue where Sample was true.</summary>
    public class SPH_RESwCzqU3iTMc4Ig82Av03<T> : VLObject, IDisposable
    {
        public void Dispose() { }

        T value;

        SPH_RESwCzqU3iTMc4Ig82Av03(NodeContext context, T initial) : base(context, NewIdentity()) { value = initial; }

        public static SPH_RESwCzqU3iTMc4Ig82Av03<T> Create(NodeContext Node_Context, T Initial_Value) => new SPH_RESwCzqU3iTMc4Ig82Av03<T>(Node_Context, Initial_Value);
        public static SPH_RESwCzqU3iTMc4Ig82Av03<T> CreateDefault<W>() where W : struct => new SPH_RESwCzqU3iTMc4Ig82Av03<T>(NodeContext.Default, Witness<W, T>.CreateDefault());

        public SPH_RESwCzqU3iTMc4Ig82Av03<T> SetValue(T Value, bool Sample)
        {
            if (Sample)
                value = Value;
            return this;
        }

        public SPH_RESwCzqU3iTMc4Ig82Av03<T> GetValue(out T Value) { Value = value; return this; }
    }

    /// <summary>
    /// Undo/redo history. Push stores the value as the newest entry (dropping the entries that could
    /// be redone); Undo steps back one entry and outputs it (nothing at the oldest); Redo steps forward
    /// again. Otherwise the output is the input value. Clear empties the history.
    /// </summary>
    public class Undo_T3rhyhgvpyhMjGurjjnyNr<T> : VLObject, IDisposable
    {
        public void Dispose() { }

        readonly List<T> history = new List<T>();
        int index = -1;

        Undo_T3rhyhgvpyhMjGurjjnyNr(NodeContext context) : base(context, NewIdentity()) { }

        public static Undo_T3rhyhgvpyhMjGurjjnyNr<T> Create<W>(NodeContext Node_Context) where W : struct => new Undo_T3rhyhgvpyhMjGurjjnyNr<T>(Node_Context);
        public static Undo_T3rhyhgvpyhMjGurjjnyNr<T> CreateDefault<W>() where W : struct => new Undo_T3rhyhgvpyhMjGurjjnyNr<T>(NodeContext.Default);

        public Undo_T3rhyhgvpyhMjGurjjnyNr<T> Update<W>(bool Clear, T Value, int Capacity, bool Push, bool Undo, bool Redo,
            out T Output, out int Undo_Count, out int Redo_Count) where W : struct
        {
            Output = Value;
            if (Clear)
            {
                history.Clear();
                index = -1;
            }
            if (Push)
            {
                history.RemoveRange(index + 1, history.Count - index - 1);
                history.Add(Value);
                while (Capacity > 0 && history.Count > Capacity)
                    history.RemoveAt(0);
                index = history.Count - 1;
            }
            if (Undo && index > 0)
                Output = history[--index];
            else if (Redo && index < history.Count - 1)
                Output = history[++index];
            Undo_Count = global::System.Math.Max(0, index);
            Redo_Count = history.Count - 1 - index;
            return this;
        }
    }
}
