// Stand-in for VL.Lib.IO's input devices (IMouse, IKeyboard, Mouse, Keyboard) and
// VL.Lib.IO.Notifications (the mouse and key notifications that the renderer window sends to its
// layers). A Mouse/Keyboard is fed notifications (by the renderer or by a Console layer), keeps
// the device state that the Mouse/Keyboard nodes read and passes each notification on to its
// subscribers.
using System;
using System.Collections.Immutable;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Windows.Forms;
using VL.Lib.IO.Notifications;
using Xenko.Core.Mathematics;

namespace VL.Lib.IO.Notifications
{
    /// <summary>Something that happened on an input device, sent by a renderer window.</summary>
    public interface INotification
    {
        /// <summary>The window (or other source) the notification comes from.</summary>
        object Sender { get; }
    }

    public enum MouseNotificationKind { MouseDown, MouseUp, MouseMove, MouseWheel }

    public sealed class MouseNotification : INotification
    {
        public MouseNotification(MouseNotificationKind kind, Vector2 position, Vector2 clientArea, MouseButtons buttons, int wheelDelta, object sender)
        {
            Kind = kind;
            Position = position;
            ClientArea = clientArea;
            Buttons = buttons;
            WheelDelta = wheelDelta;
            Sender = sender;
        }

        public MouseNotificationKind Kind { get; }
        /// <summary>Where the mouse is: in window pixels as sent by the renderer, in a space's units once mapped.</summary>
        public Vector2 Position { get; }
        /// <summary>Size of the window's client area in window pixels, also once Position is mapped.</summary>
        public Vector2 ClientArea { get; }
        /// <summary>The button that went down or up (MouseDown/MouseUp); the pressed buttons otherwise.</summary>
        public MouseButtons Buttons { get; }
        /// <summary>Wheel rotation of a MouseWheel notification (120 per notch).</summary>
        public int WheelDelta { get; }
        public object Sender { get; }

        /// <summary>The same notification with the position in other units.</summary>
        public MouseNotification WithPosition(Vector2 position, Vector2 clientArea) =>
            new MouseNotification(Kind, position, clientArea, Buttons, WheelDelta, Sender);
    }

    public enum KeyNotificationKind { KeyDown, KeyUp, KeyPress }

    public sealed class KeyNotification : INotification
    {
        public KeyNotification(KeyNotificationKind kind, Keys keyCode, char keyChar, object sender)
        {
            Kind = kind;
            KeyCode = keyCode;
            KeyChar = keyChar;
            Sender = sender;
        }

        public KeyNotificationKind Kind { get; }
        /// <summary>The key (KeyDown/KeyUp), Keys.None for KeyPress.</summary>
        public Keys KeyCode { get; }
        /// <summary>The typed character (KeyPress), '\0' otherwise.</summary>
        public char KeyChar { get; }
        public object Sender { get; }
    }
}

namespace VL.Lib.IO
{
    /// <summary>A mouse: its notifications and its current state.</summary>
    public interface IMouse
    {
        IObservable<MouseNotification> Notifications { get; }
        Vector2 Position { get; }
        Vector2 ClientArea { get; }
        MouseButtons PressedButtons { get; }
        /// <summary>Wheel notches turned since the device was created (120 raw units = 1 notch).</summary>
        int Wheel { get; }
    }

    /// <summary>A keyboard: its notifications and the keys held down.</summary>
    public interface IKeyboard
    {
        IObservable<KeyNotification> Notifications { get; }
        ImmutableHashSet<Keys> PressedKeys { get; }
    }

    public sealed class Mouse : IMouse
    {
        /// <summary>A mouse that never moves (what nodes see before a window gave them one).</summary>
        public static readonly Mouse Empty = new Mouse();

        readonly Subject<MouseNotification> subject = new Subject<MouseNotification>();
        int wheelRaw;

        public IObservable<MouseNotification> Notifications => subject.AsObservable();
        public Vector2 Position { get; private set; }
        public Vector2 ClientArea { get; internal set; }
        public MouseButtons PressedButtons { get; private set; }
        public int Wheel => wheelRaw / 120;

        /// <summary>Takes in a notification: updates the state, then tells the subscribers.</summary>
        public void Push(MouseNotification n)
        {
            Position = n.Position;
            ClientArea = n.ClientArea;
            switch (n.Kind)
            {
                case MouseNotificationKind.MouseDown: PressedButtons |= n.Buttons; break;
                case MouseNotificationKind.MouseUp: PressedButtons &= ~n.Buttons; break;
                case MouseNotificationKind.MouseWheel: wheelRaw += n.WheelDelta; break;
            }
            subject.OnNext(n);
        }
    }

    public sealed class Keyboard : IKeyboard
    {
        /// <summary>A keyboard with no key down (what nodes see before a window gave them one).</summary>
        public static readonly Keyboard Empty = new Keyboard();

        readonly Subject<KeyNotification> subject = new Subject<KeyNotification>();

        public IObservable<KeyNotification> Notifications => subject.AsObservable();
        public ImmutableHashSet<Keys> PressedKeys { get; private set; } = ImmutableHashSet<Keys>.Empty;

        public void Push(KeyNotification n)
        {
            if (n.Kind == KeyNotificationKind.KeyDown)
                PressedKeys = PressedKeys.Add(n.KeyCode);
            else if (n.Kind == KeyNotificationKind.KeyUp)
                PressedKeys = PressedKeys.Remove(n.KeyCode);
            subject.OnNext(n);
        }

        /// <summary>Lets go of every key (the window lost focus and will not see the key-ups).</summary>
        public void ReleaseAll()
        {
            foreach (var key in PressedKeys)
                Push(new KeyNotification(KeyNotificationKind.KeyUp, key, '\0', null));
        }
    }
}
