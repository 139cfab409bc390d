// Stand-in for VL.Lib.Animation: the frame clock that time-based nodes (LFO, MonoFlop, TimerFlop) read.
using System.Diagnostics;

namespace VL.Lib.Animation
{
    /// <summary>Time in seconds.</summary>
    public interface IFrameClock
    {
        double Time { get; }
    }

    /// <summary>The default clock: seconds since the program started (a stopwatch).</summary>
    public sealed class FrameClock : IFrameClock
    {
        public static readonly FrameClock Default = new FrameClock();

        readonly Stopwatch watch = Stopwatch.StartNew();

        public double Time => watch.Elapsed.TotalSeconds;
    }
}
