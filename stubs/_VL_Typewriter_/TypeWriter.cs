// Stand-in for VL's Typewriter library (_VL_Typewriter_.Text.TypeWriter): a text field's editing
// state driven by a keyboard. Typed characters are inserted at the caret (replacing the selection),
// Backspace/Delete remove, Left/Right/Home/End move the caret (with Shift they extend the selection).
// Initialize puts Initial Text in and the caret at its end.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VL.Core;
using VL.Lib.Collections;
using VL.Lib.IO;
using VL.Lib.IO.Notifications;

namespace _VL_Typewriter_.Text
{
    public class TypeWriter_NUPCosTPNomM4zQ9iUdmPs : VLObject, IDisposable
    {
        readonly StringBuilder text = new StringBuilder();
        readonly Queue<KeyNotification> pending = new Queue<KeyNotification>();
        IKeyboard keyboard;
        IDisposable subscription;
        int caret;   // where typing goes
        int anchor;  // other end of the selection (== caret: no selection)
        bool shift;

        public TypeWriter_NUPCosTPNomM4zQ9iUdmPs(NodeContext context, uint identity) : base(context, identity)
        {
        }

        public static TypeWriter_NUPCosTPNomM4zQ9iUdmPs Create(NodeContext context) =>
            new TypeWriter_NUPCosTPNomM4zQ9iUdmPs(context, NewIdentity());

        public static TypeWriter_NUPCosTPNomM4zQ9iUdmPs CreateDefault() => Create(NodeContext.Default);

        /// <summary>
        /// Takes the keys typed since the last call. Outputs: the text buffer, the text, both ends of the
        /// selection (equal when nothing is selected), the caret index, the caret's line, the text before
        /// the caret, the selected text and the lines.
        /// </summary>
        public TypeWriter_NUPCosTPNomM4zQ9iUdmPs Update(IKeyboard Keyboard_In, string Initial_Text_In, bool Enabled_In, bool Initialize_In,
            out StringBuilder Text_Builder_Out, out string Text_Out, out int Selection_Start_Out, out int Selection_End_Out,
            out int Caret_Index_Out, out int Caret_Line_Out, out string Text_Before_Caret_Out, out string Selection_Out, out Spread<string> Lines_Out)
        {
            if (!ReferenceEquals(Keyboard_In, keyboard))
            {
                subscription?.Dispose();
                keyboard = Keyboard_In;
                subscription = Keyboard_In?.Notifications.Subscribe(n => { lock (pending) pending.Enqueue(n); });
            }

            if (Initialize_In)
            {
                text.Clear().Append(Initial_Text_In ?? "");
                caret = anchor = text.Length;
            }

            KeyNotification[] keys;
            lock (pending)
            {
                keys = pending.ToArray();
                pending.Clear();
            }
            if (Enabled_In)
                foreach (var k in keys)
                    Apply(k);

            var s = text.ToString();
            var start = Math.Min(caret, anchor);
            var end = Math.Max(caret, anchor);
            Text_Builder_Out = text;
            Text_Out = s;
            Selection_Start_Out = start;
            Selection_End_Out = end;
            Caret_Index_Out = caret;
            Caret_Line_Out = s.Take(caret).Count(c => c == '\n');
            Text_Before_Caret_Out = s.Substring(0, caret);
            Selection_Out = s.Substring(start, end - start);
            Lines_Out = s.Split('\n').ToSpread();
            return this;
        }

        void Apply(KeyNotification k)
        {
            switch (k.Kind)
            {
                case KeyNotificationKind.KeyPress:
                    if (!char.IsControl(k.KeyChar))
                        Insert(k.KeyChar.ToString());
                    break;
                case KeyNotificationKind.KeyUp:
                    if (k.KeyCode == Keys.ShiftKey || k.KeyCode == Keys.LShiftKey || k.KeyCode == Keys.RShiftKey)
                        shift = false;
                    break;
                case KeyNotificationKind.KeyDown:
                    switch (k.KeyCode)
                    {
                        case Keys.ShiftKey: case Keys.LShiftKey: case Keys.RShiftKey: shift = true; break;
                        case Keys.Back:
                            if (caret == anchor && caret > 0) anchor = caret - 1;
                            DeleteSelection();
                            break;
                        case Keys.Delete:
                            if (caret == anchor && caret < text.Length) anchor = caret + 1;
                            DeleteSelection();
                            break;
                        case Keys.Left: MoveCaret(caret - 1); break;
                        case Keys.Right: MoveCaret(caret + 1); break;
                        case Keys.Home: MoveCaret(0); break;
                        case Keys.End: MoveCaret(text.Length); break;
                    }
                    break;
            }
        }

        void MoveCaret(int to)
        {
            caret = Math.Max(0, Math.Min(text.Length, to));
            if (!shift)
                anchor = caret;
        }

        void DeleteSelection()
        {
            var start = Math.Min(caret, anchor);
            text.Remove(start, Math.Max(caret, anchor) - start);
            caret = anchor = start;
        }

        void Insert(string s)
        {
            DeleteSelection();
            text.Insert(caret, s);
            caret = anchor = caret + s.Length;
        }

        public void Dispose()
        {
            subscription?.Dispose();
            subscription = null;
            keyboard = null;
        }
    }
}
