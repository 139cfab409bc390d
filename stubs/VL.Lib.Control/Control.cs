// Stand-in for VL.Lib.Control: the Switch node, the stateful TryCatch region and TypeSwitch
// (VL.Lib.Control.Delegation).
using System;
using VL.Core;

namespace VL.Lib.Control
{
    public static class SwitchNodes
    {
        /// <summary>input2 when the condition holds, else input.</summary>
        public static T Switch<T>(bool condition, T input, T input2) => condition ? input2 : input;
    }

    /// <summary>
    /// Runs a body with a state kept between calls; when the body throws, the catch body runs
    /// with the state and the exception instead. The state is made on the first call (and again
    /// after reset).
    /// </summary>
    public class TryCatchStateful<TState> : IDisposable
    {
        TState state;
        bool hasState;

        public TOutput Update<TOutput>(Func<TState> create, Func<TState, Tuple<TState, TOutput>> tryBody, Func<TState, Exception, Tuple<TState, TOutput>> catchBody, bool reset)
        {
            if (reset && hasState)
            {
                CompilationHelper.SafeDispose(state);
                hasState = false;
            }
            if (!hasState)
            {
                state = create();
                hasState = true;
            }
            Tuple<TState, TOutput> result;
            try
            {
                result = tryBody(state);
            }
            catch (Exception e)
            {
                result = catchBody(state, e);
            }
            state = result.Item1;
            return result.Item2;
        }

        public void Dispose()
        {
            if (hasState)
                CompilationHelper.SafeDispose(state);
            hasState = false;
        }
    }
}

namespace VL.Lib.Control.Delegation
{
    public static class TypeSwitches
    {
        /// <summary>The function's result if the input is a TInput, else the default.</summary>
        public static TOutput TypeSwitch<TInput, TOutput>(object input, Func<TInput, TOutput> function, TOutput defaultValue) =>
            input is TInput t ? function(t) : defaultValue;
    }
}
