using GalleRex.Elvivia.FileConverter.Properties;

namespace GalleRex.Elvivia.FileConverter.Msg
{
  /// <summary>
  /// PasteOutputFormatCheckError
  /// </summary>
  public class PasteOutputFormatCheckError : PasteError
  {
    /// <summary>
    /// Instances are created by this constructor.
    /// </summary>
    /// <param name="row">row(zero origin)</param>
    /// <param name="col">col(zero origin)</param>
    public PasteOutputFormatCheckError(int row, int col) : base(row, col)
    {
      // The row and column go to PasteError, and the message is a fixed resource text that does
      // not mention the cell.
      MessageText = Resources.PasteOutputFormatCheckErrorMessage;
    }
  }
}
