using GalleRex.Elvivia.FileConverter.App;
using GalleRex.Elvivia.FileConverter.Properties;
using System;
using System.Windows.Forms;

namespace GalleRex.Elvivia.FileConverter.Msg
{
  /// <summary>
  /// FileCnv Convert Overwrite Confirm
  /// </summary>
  public class FileCnvConvertOverwriteConfirm : AppConfirm
  {
    /// <summary>
    /// Instances are created by this constructor.
    /// </summary>
    public FileCnvConvertOverwriteConfirm()
    {
      MessageText = Resources.FileCnvConvertOverwriteConfirmMessage;
      // The second button is the default, so pressing Enter does not confirm overwriting the
      // output file.
      MessageBoxDefaultButton = MessageBoxDefaultButton.Button2;
    }
  }
}
