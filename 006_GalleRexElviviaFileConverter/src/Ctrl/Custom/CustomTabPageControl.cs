using System.Windows.Forms;

namespace GalleRex.Elvivia.FileConverter.Ctrl.Custom
{
    /// <summary>
    /// タブページに載せるコントロール。CtrlUtil はこの中のコントロールを辿りません。
    /// </summary>
    public class CustomTabPageControl : UserControl
    {
    }
}
