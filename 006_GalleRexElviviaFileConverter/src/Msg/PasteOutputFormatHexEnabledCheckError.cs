using GalleRex.Elvivia.FileConverter.Properties;

namespace GalleRex.Elvivia.FileConverter.Msg
{
  /// <summary>
  /// PasteOutputFormatHexEnabledCheckError
  /// </summary>
  public class PasteOutputFormatHexEnabledCheckError : PasteError
  {
    /// <summary>
    /// Instances are created by this constructor.
    /// </summary>
    /// <param name="row">row(zero origin)</param>
    /// <param name="col">col(zero origin)</param>
    public PasteOutputFormatHexEnabledCheckError(int row, int col) : base(row, col)
    {
      // This is a fixed resource message; the row and column are zero-based and are kept by the
      // base class.
      MessageText = Resources.PasteOutputFormatHexEnabledCheckErrorMessage;
    }
  }
}
