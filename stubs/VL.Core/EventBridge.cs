// Stand-in for VL.Core.EventBridge: turns a .NET event of an object, named by a string, into an
// observable (System.Reactive's Observable.FromEventPattern does the work).
using System;
using System.Reactive;
using System.Reactive.Linq;

namespace VL.Core
{
    public static class EventBridge
    {
        public static IObservable<EventPattern<object>> FromEventPattern(object source, string eventName) =>
            Observable.FromEventPattern(source, eventName);

        public static IObservable<EventPattern<TEventArgs>> FromEventPattern<TEventArgs>(object source, string eventName) =>
            Observable.FromEventPattern<TEventArgs>(source, eventName);
    }
}
