/*
 * Builds the file-conversion error message from fixed resource text.
 */
using GalleRex.Elvivia.FileConverter.App;
using GalleRex.Elvivia.FileConverter.Properties;

namespace GalleRex.Elvivia.FileConverter.Msg
{
    public class FileCnvConvertFileError : AppError
    {
        public FileCnvConvertFileError()
        {
            MessageText = Resources.FileCnvConvertFileErrorMessage;
        }
    }
}
