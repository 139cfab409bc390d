// Stand-in for _CoreLibBasics_.Animation (VL's generated CoreLib animation nodes): LFO, the frame-based
// Counter and FrameDifference, and the default frame clock.
using System;
using VL.Core;
using VL.Lib.Animation;

namespace _CoreLibBasics_.Animation.IFrameClock.Advanced
{
    public static class _Operations_
    {
        public static global::VL.Lib.Animation.IFrameClock CreateDefault() => FrameClock.Default;
    }
}

namespace _CoreLibBasics_.Animation
{
    /// <summary>A low-frequency oscillator: Phase runs 0..1 once per Period seconds of the clock; Cycles counts the completed periods.</summary>
    public class LFO_F48sA9CC7kzM1Y1LIpWRrD : VLObject, IDisposable
    {
        public void Dispose() { }

        readonly global::VL.Lib.Animation.IFrameClock clock;
        double lastTime = double.NaN;
        double phase;
        int cycles;
        bool newCycle;

        LFO_F48sA9CC7kzM1Y1LIpWRrD(NodeContext context, global::VL.Lib.Animation.IFrameClock clock) : base(context, NewIdentity())
        {
            this.clock = clock ?? FrameClock.Default;
        }

        public static LFO_F48sA9CC7kzM1Y1LIpWRrD Create(NodeContext Node_Context, global::VL.Lib.Animation.IFrameClock Clock) => new LFO_F48sA9CC7kzM1Y1LIpWRrD(Node_Context, Clock);
        public static LFO_F48sA9CC7kzM1Y1LIpWRrD CreateDefault() => new LFO_F48sA9CC7kzM1Y1LIpWRrD(NodeContext.Default, FrameClock.Default);

        public LFO_F48sA9CC7kzM1Y1LIpWRrD Update(float Period, bool Pause)
        {
            var now = clock.Time;
            var dt = double.IsNaN(lastTime) ? 0 : now - lastTime;
            lastTime = now;
            newCycle = false;
            if (!Pause && Period > 0)
            {
                phase += dt / Period;
                if (phase >= 1)
                {
                    var whole = global::System.Math.Floor(phase);
                    cycles += (int)whole;
                    phase -= whole;
                    newCycle = true;
                }
            }
            return this;
        }

        public LFO_F48sA9CC7kzM1Y1LIpWRrD GetValues(out float Phase, out bool On_New_Cycle, out int Cycles)
        {
            Phase = (float)phase;
            On_New_Cycle = newCycle;
            Cycles = cycles;
            return this;
        }
    }
}

namespace _CoreLibBasics_.Animation.FrameBased
{
    /// <summary>A counter: Update sets the step and the reset value; Up adds the step; Reset goes back to the reset value.</summary>
    public class Counter_UIay2coHW4dO2NuoNnTZ3G : VLObject, IDisposable
    {
        public void Dispose() { }

        int value;
        int step = 1;
        int resetValue;

        Counter_UIay2coHW4dO2NuoNnTZ3G(NodeContext context) : base(context, NewIdentity()) { }

        public static Counter_UIay2coHW4dO2NuoNnTZ3G Create(NodeContext Node_Context) => new Counter_UIay2coHW4dO2NuoNnTZ3G(Node_Context);
        public static Counter_UIay2coHW4dO2NuoNnTZ3G CreateDefault() => new Counter_UIay2coHW4dO2NuoNnTZ3G(NodeContext.Default);

        public Counter_UIay2coHW4dO2NuoNnTZ3G Update(int Increment, int Reset_Value)
        {
            step = Increment;
            resetValue = Reset_Value;
            return this;
        }

        public Counter_UIay2coHW4dO2NuoNnTZ3G Up() { value += step; return this; }
        public Counter_UIay2coHW4dO2NuoNnTZ3G Down() { value -= step; return this; }
        public Counter_UIay2coHW4dO2NuoNnTZ3G Reset() { value = resetValue; return this; }
        public Counter_UIay2coHW4dO2NuoNnTZ3G GetValue(out int Value) { Value = value; return this; }
    }

    /// <summary>The difference of the value to the one of the previous update (0 on the first update).</summary>
    public class FrameDifference_UGiMzXJ8Pe3NmV2nXH2LpH<T> : VLObject, IDisposable
    {
        public void Dispose() { }

        T last;
        bool hasLast;

        FrameDifference_UGiMzXJ8Pe3NmV2nXH2LpH(NodeContext context) : base(context, NewIdentity()) { }

        public static FrameDifference_UGiMzXJ8Pe3NmV2nXH2LpH<T> Create<W>(NodeContext Node_Context) where W : struct => new FrameDifference_UGiMzXJ8Pe3NmV2nXH2LpH<T>(Node_Context);
        public static FrameDifference_UGiMzXJ8Pe3NmV2nXH2LpH<T> CreateDefault<W>() where W : struct => new FrameDifference_UGiMzXJ8Pe3NmV2nXH2LpH<T>(NodeContext.Default);

        public FrameDifference_UGiMzXJ8Pe3NmV2nXH2LpH<T> Update<W>(T Input, out T Output) where W : struct
        {
            Output = Witness<W, T>.Minus(Input, hasLast ? last : Input);
            last = Input;
            hasLast = true;
            return this;
        }
    }
}
