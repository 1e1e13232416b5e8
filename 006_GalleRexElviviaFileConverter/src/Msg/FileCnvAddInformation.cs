using GalleRex.Elvivia.FileConverter.App;
using GalleRex.Elvivia.FileConverter.Properties;

namespace GalleRex.Elvivia.FileConverter.Msg
{
  /// <summary>
  /// FileCnv Add Information
  /// </summary>
  public class FileCnvAddInformation : AppInformation
  {
    /// <summary>
    /// Instances are created by this constructor.
    /// </summary>
    public FileCnvAddInformation()
    {
      // This information message has fixed resource text and takes no arguments.
      MessageText = Resources.FileCnvAddInformationMessage;
    }
  }
}
