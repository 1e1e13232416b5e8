using GalleRex.Elvivia.FileConverter.Properties;
using System.Globalization;

namespace GalleRex.Elvivia.FileConverter.Msg
{
  /// <summary>
  /// PasteTextMaxLengthError
  /// </summary>
  public class PasteTextMaxLengthError : PasteError
  {
    /// <summary>
    /// Instances are created by this constructor.
    /// </summary>
    /// <param name="row">row(zero origin)</param>
    /// <param name="col">col(zero origin)</param>
    /// <param name="colName">colName</param>
    /// <param name="maxLength">maxLength</param>
    public PasteTextMaxLengthError(int row, int col, string colName, int maxLength)
      : base(row, col)
    {
      // Both the text and the number are formatted with the invariant culture, so the limit shows
      // the same digits whatever the user's locale.
      MessageText = string.Format(CultureInfo.InvariantCulture, Resources.PasteTextMaxLengthErrorMessageFormat, colName, maxLength.ToString(CultureInfo.InvariantCulture));
    }
  }
}
