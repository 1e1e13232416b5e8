/*
 * Builds the cancellation notice, with the OK button and information icon set by AppInformation.
 */
using System.Globalization;
using GalleRex.Elvivia.FileConverter.App;
using GalleRex.Elvivia.FileConverter.Properties;

namespace GalleRex.Elvivia.FileConverter.Msg
{
    public class FileCnvCancelInformation : AppInformation
    {
        public FileCnvCancelInformation(int settingNum)
        {
            // The setting number is zero-padded to three digits; for example, 7 becomes "007".
            MessageText =
                string.Format(Resources.FileCnvCancelInformationMessage, string.Format(CultureInfo.InvariantCulture, "{0:d3}", settingNum));
        }
    }
}
