/*
 * Builds an error whose message names two conflicting numbers: each number is formatted with the
 * invariant culture, and the results are placed into a resource format string stored in the
 * inherited MessageText.
 */
using System;
using GalleRex.Elvivia.FileConverter.App;
using System.Windows.Forms;
using GalleRex.Elvivia.FileConverter.Properties;
using System.Globalization;

namespace GalleRex.Elvivia.FileConverter.Msg
{
  /// <summary>
  /// FileCnv Convert CheckDuplicate Error
  /// </summary>
  public class FileCnvConvertCheckDuplicateError : AppError
  {
    /// <summary>
    /// Instances are created by this constructor.
    /// </summary>
    public FileCnvConvertCheckDuplicateError(string number1, string number2)
    {
      string st1 = string.Format(CultureInfo.InvariantCulture, "{0:d3}", number1);
      string st2 = string.Format(CultureInfo.InvariantCulture, "{0:d3}", number2);

      // st1 fills placeholder 0 and st2 fills placeholder 1 of the resource format, so the order
      // of the two arguments decides where each number appears in the message.
      MessageText = string.Format(CultureInfo.InvariantCulture, Resources.FileCnvConvertCheckDuplicateErrorMessageFormat, st1, st2);//#33782
    }
  }
}
