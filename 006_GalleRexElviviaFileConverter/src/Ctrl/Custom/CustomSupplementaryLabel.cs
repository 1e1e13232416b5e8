using System.Windows.Forms;

namespace GalleRex.Elvivia.FileConverter.Ctrl.Custom
{
    /// <summary>
    /// 独自Labelコントロール(補足説明)
    /// </summary>
    public class CustomSupplementaryLabel : Label
    {
    }
}
