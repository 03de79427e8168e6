// Stand-in for OpenTK.GLControl (OpenTK's Windows Forms control that owns an OpenGL context).
// The package is not served here; this plain control lets the code that derives from it run.
// It creates no OpenGL context, so the GL calls a subclass makes have nothing to draw on.
using System.Windows.Forms;

namespace OpenTK
{
    public class GLControl : UserControl
    {
        /// <summary>With no context there is nothing to render, so the control is never idle for it.</summary>
        public bool IsIdle => false;

        public void MakeCurrent()
        {
        }

        public void SwapBuffers()
        {
        }
    }
}
