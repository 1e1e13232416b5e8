/*
 * Builds the conversion-complete notice from a fixed resource text, with AppInformation's OK
 * button and information icon.
 */
using GalleRex.Elvivia.FileConverter.App;
using GalleRex.Elvivia.FileConverter.Properties;

namespace GalleRex.Elvivia.FileConverter.Msg
{
    public class FileCnvCompleteInformation : AppInformation
    {
        public FileCnvCompleteInformation()
        {
            MessageText = Resources.FileCnvCompleteInformationMessage;
        }
    }
}
