/*
 * Builds the error message that says conversion data is required, using fixed resource text.
 */
using GalleRex.Elvivia.FileConverter.App;
using GalleRex.Elvivia.FileConverter.Properties;

namespace GalleRex.Elvivia.FileConverter.Msg
{
    public class FileCnvConvertDataRequiredError : AppError
    {
        public FileCnvConvertDataRequiredError()
        {
            MessageText = Resources.FileCnvConvertDataRequiredErrorMessage;
        }
    }
}
