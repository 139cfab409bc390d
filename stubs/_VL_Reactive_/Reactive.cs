// Stand-in for the generated VL.Reactive library (_VL_Reactive_): factory operations of the
// VL.Lib.Reactive nodes, the Merge node and default values for observables and event patterns.
using System;
using System.Reactive;
using System.Reactive.Linq;
using VL.Core;
using VL.Lib.Reactive;

namespace _VL_Reactive_.Reactive
{
    /// <summary>One observable of both inputs' values; changed when an input observable is replaced.</summary>
    public class Merge_LnnZZkStd9UPhJSxj0GRf7<T> : VLObject
    {
        IObservable<T> input, input2, output;

        Merge_LnnZZkStd9UPhJSxj0GRf7(NodeContext context) : base(context, NewIdentity()) { }

        public static Merge_LnnZZkStd9UPhJSxj0GRf7<T> Create<TWitness>(NodeContext nodeContext) => new Merge_LnnZZkStd9UPhJSxj0GRf7<T>(nodeContext);
        public static Merge_LnnZZkStd9UPhJSxj0GRf7<T> CreateDefault<TWitness>() => new Merge_LnnZZkStd9UPhJSxj0GRf7<T>(NodeContext.Default);

        public Merge_LnnZZkStd9UPhJSxj0GRf7<T> Update<TWitness>(IObservable<T> input, IObservable<T> input2, ref IObservable<T> result, ref bool changed)
        {
            changed = output == null || !ReferenceEquals(input, this.input) || !ReferenceEquals(input2, this.input2);
            if (changed)
            {
                this.input = input;
                this.input2 = input2;
                output = System.Reactive.Linq.Observable.Merge(input ?? System.Reactive.Linq.Observable.Never<T>(), input2 ?? System.Reactive.Linq.Observable.Never<T>());
            }
            result = output;
            return this;
        }
    }
}

namespace _VL_Reactive_.Reactive.Advanced
{
    /// <summary>Makes ToObservableSwitch nodes.</summary>
    public class ToObservable_Switch_Factory_C<T>
    {
        public static ToObservable_Switch_Factory_C<T> CreateDefault<TWitness>() => new ToObservable_Switch_Factory_C<T>();

        public ToObservableSwitch<T> Create() => new ToObservableSwitch<T>();
    }
}

namespace _VL_Reactive_.Reactive.AsyncTask
{
    public static class _Operations_
    {
        public static AsyncTask<T> Create<T>(NodeContext nodeContext) => new AsyncTask<T>();
    }
}

namespace _VL_Reactive_.Reactive.EventPattern2
{
    public static class _Operations_
    {
        /// <summary>An event pattern without sender whose args come from the witness (if it makes them).</summary>
        public static EventPattern<TEventArgs> __CreateDefault__<TWitness, TEventArgs>()
        {
            var args = default(TEventArgs);
            if (default(TWitness) is _CoreLibBasics_.Primitive.Advanced.Adaptive.IAdaptiveCreateDefault<TEventArgs> witness)
                witness.CreateDefault(out args);
            return new EventPattern<TEventArgs>(null, args);
        }
    }
}

namespace _VL_Reactive_.Reactive.ForEach
{
    public static class _Operations_
    {
        public static ForEach<TState, TIn, TOut> Create<TState, TIn, TOut>(NodeContext nodeContext) => new ForEach<TState, TIn, TOut>();
    }
}

namespace _VL_Reactive_.Reactive.Observable.Advanced
{
    public static class _Operations_
    {
        /// <summary>An observable that never pushes anything.</summary>
        public static IObservable<T> CreateDefault<T>() => System.Reactive.Linq.Observable.Never<T>();
    }
}

namespace _VL_Reactive_.Reactive.Sampler
{
    public static class _Operations_
    {
        public static Sampler<T> CreateDefault<T>() => new Sampler<T>();
    }
}

namespace _VL_Reactive_.Reactive.ToObservable
{
    public static class _Operations_
    {
        public static ToObservable<T> Create<T>(NodeContext nodeContext) => new ToObservable<T>();
    }
}

namespace _VL_Reactive_.Reactive
{
    /// <summary>
    /// Runs the function on the thread pool each time start is set; the results come out of one
    /// observable (the same one every frame), which hands the last one to a late subscriber.
    /// </summary>
    public class Start_Cx5E5ey1sbWOrINWIDrTDF<T> : VLObject, IDisposable
    {
        readonly System.Reactive.Subjects.ReplaySubject<T> results = new System.Reactive.Subjects.ReplaySubject<T>(1);

        Start_Cx5E5ey1sbWOrINWIDrTDF(NodeContext context) : base(context, NewIdentity()) { }

        public static Start_Cx5E5ey1sbWOrINWIDrTDF<T> Create(NodeContext nodeContext) => new Start_Cx5E5ey1sbWOrINWIDrTDF<T>(nodeContext);
        public static Start_Cx5E5ey1sbWOrINWIDrTDF<T> CreateDefault<TWitness>() => new Start_Cx5E5ey1sbWOrINWIDrTDF<T>(NodeContext.Default);

        public Start_Cx5E5ey1sbWOrINWIDrTDF<T> Update<TWitness>(Func<T> function, bool start, out IObservable<T> result)
        {
            if (start && function != null)
                System.Threading.Tasks.Task.Run(() =>
                {
                    try
                    {
                        results.OnNext(function());
                    }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine(e);
                    }
                });
            result = results;
            return this;
        }

        public void Dispose() => results.OnCompleted();
    }
}
