// Stand-in for VL.Skia's Console: a layer that draws nothing and turns the notifications it gets,
// where it sits in the layer tree, into a Mouse (positions in that place's units), a Keyboard and a
// stream of all notifications. Drawn, it tells its Mouse the window's client area, which the window
// knows from the start (not only once a mouse event came).
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using VL.Lib.IO;
using VL.Lib.IO.Notifications;
using Xenko.Core.Mathematics;

namespace VL.Skia
{
    public sealed class Console : ILayer, IDisposable
    {
        readonly Subject<INotification> notifications = new Subject<INotification>();

        public Mouse Mouse { get; } = new Mouse();
        public Keyboard Keyboard { get; } = new Keyboard();
        public IObservable<INotification> Notifications => notifications.AsObservable();

        public void Render(CallerInfo caller) => Mouse.ClientArea = new Vector2(caller.ViewportBounds.Width, caller.ViewportBounds.Height);

        public bool Notify(INotification notification, CallerInfo caller)
        {
            switch (notification)
            {
                case MouseNotification mouse:
                    var local = mouse.WithPosition(caller.ToLocal(mouse.Position), mouse.ClientArea);
                    Mouse.Push(local);
                    notifications.OnNext(local);
                    break;
                case KeyNotification key:
                    Keyboard.Push(key);
                    notifications.OnNext(key);
                    break;
                default:
                    notifications.OnNext(notification);
                    break;
            }
            return false;
        }

        public void Dispose() => notifications.OnCompleted();
    }
}
