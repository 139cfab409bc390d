// Stand-in for OpenTK's GLControl (from the OpenTK.GLControl package): the WinForms control that
// shows a renderer's picture. There is no OpenGL here; VSync is kept and the control repaints
// without flicker.
using System.Windows.Forms;

namespace OpenTK
{
    public class GLControl : Control
    {
        public GLControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.Opaque, true);
        }

        /// <summary>Whether buffer swaps wait for the screen's vertical retrace.</summary>
        public bool VSync { get; set; }
    }
}
