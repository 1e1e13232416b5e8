/*
 * An application error whose message text is the resource string for an output-format check
 * failure.
 */
using GalleRex.Elvivia.FileConverter.App;
using GalleRex.Elvivia.FileConverter.Properties;

namespace GalleRex.Elvivia.FileConverter.Msg
{
  public class OutputFormatCheckError : AppError
  {
    public OutputFormatCheckError()
    {
      MessageText = Resources.OutputFormatCheckErrorMessage;
    }
  }
}
