// Stand-in for OpenTK.GLControl (a control that owns an OpenGL context; not served): a plain
// control without a context. Presenting a frame repaints the control.
namespace OpenTK
{
    using System.Windows.Forms;

    public class GLControl : UserControl
    {
        public void SwapBuffers()
        {
            Invalidate();
        }
    }
}
