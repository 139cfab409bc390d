// Stand-in for VL.Lib.Reactive: the frame-side ends of observables (HoldLatest, Sampler), the
// ToObservable source, the reactive ForEach region and AsyncTask (work run off the frame loop).
// System.Reactive does the work.
using System;
using System.Collections.Generic;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using VL.Core;
using VL.Lib.Collections;

namespace VL.Lib.Reactive
{
    /// <summary>Holds the latest value of an observable for the frame loop.</summary>
    public class HoldLatest<T> : IDisposable
    {
        readonly T initial;
        readonly object gate = new object();
        IObservable<T> source;
        IDisposable subscription;
        T value;
        bool hasNewData;

        public HoldLatest(T initialValue)
        {
            initial = initialValue;
            value = initialValue;
        }

        /// <summary>Follows the given observable (resubscribes when it changes); reset goes back to the initial value.</summary>
        public void Update(IObservable<T> source, bool reset)
        {
            if (!ReferenceEquals(source, this.source))
            {
                subscription?.Dispose();
                subscription = null;
                this.source = source;
                if (source != null)
                    subscription = source.Subscribe(v =>
                    {
                        lock (gate)
                        {
                            value = v;
                            hasNewData = true;
                        }
                    });
            }
            if (reset)
                lock (gate)
                {
                    value = initial;
                    hasNewData = false;
                }
        }

        /// <summary>The latest value, and whether it arrived since the last call.</summary>
        public void GetData(out T value, out bool onData)
        {
            lock (gate)
            {
                value = this.value;
                onData = hasNewData;
                hasNewData = false;
            }
        }

        public void Dispose()
        {
            subscription?.Dispose();
            subscription = null;
            source = null;
        }
    }

    /// <summary>Collects what an observable pushed between two frames.</summary>
    public class Sampler<T> : IDisposable
    {
        readonly object gate = new object();
        List<T> received = new List<T>();
        IObservable<T> source;
        IDisposable subscription;

        /// <summary>The values received since the last call (oldest first); onData if there were any.</summary>
        public Sampler<T> Sample(IObservable<T> source, out Spread<T> values, out bool onData)
        {
            if (!ReferenceEquals(source, this.source))
            {
                subscription?.Dispose();
                subscription = null;
                this.source = source;
                if (source != null)
                    subscription = source.Subscribe(v =>
                    {
                        lock (gate)
                            received.Add(v);
                    });
            }
            List<T> taken;
            lock (gate)
            {
                taken = received;
                received = new List<T>();
            }
            values = taken.ToSpread();
            onData = taken.Count > 0;
            return this;
        }

        public void Dispose()
        {
            subscription?.Dispose();
            subscription = null;
            source = null;
        }
    }

    /// <summary>An observable that the frame loop pushes values into.</summary>
    public class ToObservableBase<T, TObservable> : IDisposable
    {
        readonly Subject<T> subject = new Subject<T>();

        /// <summary>Pushes the value when send is true; returns the observable.</summary>
        public IObservable<T> Update(T value, bool send)
        {
            if (send)
                subject.OnNext(value);
            return subject;
        }

        public void Dispose() => subject.OnCompleted();
    }

    public class ToObservable<T> : ToObservableBase<T, T>
    {
    }

    /// <summary>A ToObservable whose observable can be switched; only named by the callers.</summary>
    public class ToObservableSwitch<T> : ToObservableBase<T, T>
    {
    }

    /// <summary>
    /// Runs a stateful body for every value of an observable, whether or not anyone listens to
    /// the output: the node subscribes to the source itself, makes the state at the first value
    /// and hands it from one value to the next. A new source or reset starts over with a new state. The
    /// body's results are pushed to the output observable (the same one every frame).
    /// </summary>
    public class ForEach<TState, TIn, TOut> : IDisposable
    {
        readonly Subject<TOut> output = new Subject<TOut>();
        readonly object gate = new object();
        IObservable<TIn> source;
        IDisposable subscription;
        Func<TState> create;
        Func<TState, TIn, Tuple<TState, TOut>> body;
        TState state;
        bool hasState;

        public IObservable<TOut> Update(IObservable<TIn> source, bool reset, Func<TState> create, Func<TState, TIn, Tuple<TState, TOut>> body)
        {
            lock (gate)
            {
                this.create = create;
                this.body = body;
            }
            if (subscription == null || reset || !ReferenceEquals(source, this.source))
            {
                Stop();
                this.source = source;
                if (source != null)
                    subscription = source.Subscribe(OnItem);
            }
            return output;
        }

        void OnItem(TIn item)
        {
            TOut result;
            lock (gate)
            {
                if (!hasState)
                {
                    state = create();
                    hasState = true;
                }
                var r = body(state, item);
                state = r.Item1;
                result = r.Item2;
            }
            output.OnNext(result);
        }

        void Stop()
        {
            subscription?.Dispose();
            subscription = null;
            lock (gate)
            {
                if (hasState)
                    CompilationHelper.SafeDispose(state);
                state = default(TState);
                hasState = false;
            }
        }

        public void Dispose()
        {
            Stop();
            source = null;
        }
    }

    /// <summary>
    /// Runs a body on the thread pool when started (not while a run is going on). The state is made
    /// once and handed from run to run; each run's result is pushed to the returned observable.
    /// </summary>
    public class AsyncTask<T> : IDisposable
    {
        readonly Subject<T> results = new Subject<T>();
        object state;
        bool hasState;
        Task running;
        CancellationTokenSource cancellation;

        /// <summary>inProgress is true while a run is going on.</summary>
        public IObservable<T> Update<TState>(Func<TState> create, Func<TState, CancellationToken, Tuple<TState, T>> body, bool start, bool cancel, ref bool inProgress)
        {
            if (cancel)
                cancellation?.Cancel();
            if (start && (running == null || running.IsCompleted))
            {
                if (!hasState)
                {
                    state = create();
                    hasState = true;
                }
                var current = (TState)state;
                cancellation = new CancellationTokenSource();
                var token = cancellation.Token;
                running = Task.Run(() =>
                {
                    try
                    {
                        var result = body(current, token);
                        state = result.Item1;
                        results.OnNext(result.Item2);
                    }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine(e);
                    }
                });
            }
            inProgress = running != null && !running.IsCompleted;
            return results;
        }

        public void Dispose()
        {
            cancellation?.Cancel();
            if (hasState)
                CompilationHelper.SafeDispose(state);
        }
    }
}
