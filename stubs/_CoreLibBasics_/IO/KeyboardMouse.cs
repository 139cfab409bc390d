// Stand-in for VL's CoreLib keyboard and mouse nodes (generated namespaces _CoreLibBasics_.IO.Keyboard*
// and _CoreLibBasics_.IO.Mouse*): KeyboardState (the keys held down), KeyMatch (whether a named key
// combination is held), MouseState (position, buttons, wheel of a mouse) and the default devices.
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Windows.Forms;
using VL.Core;
using VL.Lib.IO;
using Xenko.Core.Mathematics;

namespace _CoreLibBasics_.IO.Keyboard
{
    /// <summary>The keys a keyboard holds down.</summary>
    public sealed class KeyboardState_SviFlITr1s2OCewyeeGcuS : VLObject, IDisposable
    {
        KeyboardState_SviFlITr1s2OCewyeeGcuS(NodeContext context) : base(context, NewIdentity()) { }
        public static KeyboardState_SviFlITr1s2OCewyeeGcuS Create(NodeContext Node_Context) => new KeyboardState_SviFlITr1s2OCewyeeGcuS(Node_Context);
        public static KeyboardState_SviFlITr1s2OCewyeeGcuS CreateDefault() => new KeyboardState_SviFlITr1s2OCewyeeGcuS(NodeContext.Default);

        public KeyboardState_SviFlITr1s2OCewyeeGcuS Update(IKeyboard Keyboard_In, out ImmutableHashSet<Keys> PressedKeys_Out)
        {
            PressedKeys_Out = Keyboard_In?.PressedKeys ?? ImmutableHashSet<Keys>.Empty;
            return this;
        }

        public void Dispose() { }
    }

    /// <summary>
    /// Whether every key of a combination is held, the combination written as key names joined by
    /// '+' or ',' ("D3", "Shift", "Control+S"). Shift, Control and Alt match either side's key.
    /// </summary>
    public sealed class KeyMatch_S3DNPY0BHLMPwGqMsNq2IZ : VLObject, IDisposable
    {
        string lastKeyName;
        Keys[] keys = new Keys[0];

        KeyMatch_S3DNPY0BHLMPwGqMsNq2IZ(NodeContext context) : base(context, NewIdentity()) { }
        public static KeyMatch_S3DNPY0BHLMPwGqMsNq2IZ Create(NodeContext Node_Context) => new KeyMatch_S3DNPY0BHLMPwGqMsNq2IZ(Node_Context);
        public static KeyMatch_S3DNPY0BHLMPwGqMsNq2IZ CreateDefault() => new KeyMatch_S3DNPY0BHLMPwGqMsNq2IZ(NodeContext.Default);

        public KeyMatch_S3DNPY0BHLMPwGqMsNq2IZ Update(ImmutableHashSet<Keys> PressedKeys_In, string KeyName_In, out bool IsPressed_Out)
        {
            if (KeyName_In != lastKeyName)
            {
                lastKeyName = KeyName_In;
                keys = (KeyName_In ?? "").Split('+', ',')
                    .Select(k => k.Trim())
                    .Where(k => k.Length > 0)
                    .Select(k => Enum.TryParse(k, true, out Keys key) ? key : Keys.None)
                    .ToArray();
            }
            var pressed = PressedKeys_In ?? ImmutableHashSet<Keys>.Empty;
            IsPressed_Out = keys.Length > 0 && keys.All(k => k != Keys.None && IsHeld(pressed, k));
            return this;
        }

        static bool IsHeld(ImmutableHashSet<Keys> pressed, Keys key)
        {
            switch (key)
            {
                case Keys.Shift:
                case Keys.ShiftKey:
                    return pressed.Contains(Keys.ShiftKey) || pressed.Contains(Keys.LShiftKey) || pressed.Contains(Keys.RShiftKey);
                case Keys.Control:
                case Keys.ControlKey:
                    return pressed.Contains(Keys.ControlKey) || pressed.Contains(Keys.LControlKey) || pressed.Contains(Keys.RControlKey);
                case Keys.Alt:
                case Keys.Menu:
                    return pressed.Contains(Keys.Menu) || pressed.Contains(Keys.LMenu) || pressed.Contains(Keys.RMenu);
                default:
                    return pressed.Contains(key);
            }
        }

        public void Dispose() { }
    }
}

namespace _CoreLibBasics_.IO.Keyboard.KeyboardDevice.Advanced
{
    public static class _Operations_
    {
        /// <summary>A keyboard with no key down.</summary>
        public static IKeyboard CreateDefault() => global::VL.Lib.IO.Keyboard.Empty;
    }
}

namespace _CoreLibBasics_.IO.Mouse
{
    /// <summary>
    /// The state of a mouse: position, where the left button last went down, how far it moved since
    /// the last Update, the three buttons, the wheel (this Update's notches as a vector and the total
    /// notches), the client area and the mouse itself.
    /// </summary>
    public sealed class MouseState_H8nQUStSPY0PHLzPVNFw47 : VLObject, IDisposable
    {
        IMouse lastMouse;
        Vector2 lastPosition, leftDownPosition;
        bool leftWasPressed;
        int lastWheel;

        MouseState_H8nQUStSPY0PHLzPVNFw47(NodeContext context) : base(context, NewIdentity()) { }
        public static MouseState_H8nQUStSPY0PHLzPVNFw47 Create(NodeContext Node_Context) => new MouseState_H8nQUStSPY0PHLzPVNFw47(Node_Context);
        public static MouseState_H8nQUStSPY0PHLzPVNFw47 CreateDefault() => new MouseState_H8nQUStSPY0PHLzPVNFw47(NodeContext.Default);

        public MouseState_H8nQUStSPY0PHLzPVNFw47 Update(IMouse Mouse_In, out Vector2 Position_Out, out Vector2 LeftDownPosition_Out, out Vector2 Delta_Out,
            out bool LeftPressed_Out, out bool MiddlePressed_Out, out bool RightPressed_Out, out Vector2 WheelDelta_Out, out int Wheel_Out, out Vector2 ClientArea_Out, out object Mouse_Out)
        {
            var mouse = Mouse_In ?? global::VL.Lib.IO.Mouse.Empty;
            if (!ReferenceEquals(mouse, lastMouse))
            {
                // Another device: no movement or wheel turn is reported for the switch itself.
                lastMouse = mouse;
                lastPosition = mouse.Position;
                lastWheel = mouse.Wheel;
            }
            var buttons = mouse.PressedButtons;
            Position_Out = mouse.Position;
            LeftPressed_Out = (buttons & MouseButtons.Left) != 0;
            MiddlePressed_Out = (buttons & MouseButtons.Middle) != 0;
            RightPressed_Out = (buttons & MouseButtons.Right) != 0;
            if (LeftPressed_Out && !leftWasPressed)
                leftDownPosition = mouse.Position;
            leftWasPressed = LeftPressed_Out;
            LeftDownPosition_Out = leftDownPosition;
            Delta_Out = new Vector2(mouse.Position.X - lastPosition.X, mouse.Position.Y - lastPosition.Y);
            WheelDelta_Out = new Vector2(0f, mouse.Wheel - lastWheel);
            Wheel_Out = mouse.Wheel;
            ClientArea_Out = mouse.ClientArea;
            Mouse_Out = mouse;
            lastPosition = mouse.Position;
            lastWheel = mouse.Wheel;
            return this;
        }

        public void Dispose() { }
    }
}

namespace _CoreLibBasics_.IO.Mouse.MouseDevice.Advanced
{
    public static class _Operations_
    {
        /// <summary>A mouse that never moves.</summary>
        public static IMouse CreateDefault() => global::VL.Lib.IO.Mouse.Empty;
    }
}
