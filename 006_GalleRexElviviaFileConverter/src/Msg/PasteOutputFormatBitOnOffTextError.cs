using GalleRex.Elvivia.FileConverter.Properties;

namespace GalleRex.Elvivia.FileConverter.Msg
{
  /// <summary>
  /// PasteOutputFormatBitOnOffTextError
  /// </summary>
  public class PasteOutputFormatBitOnOffTextError : PasteError
  {
    /// <summary>
    /// Instances are created by this constructor.
    /// </summary>
    /// <param name="row">row(zero origin)</param>
    /// <param name="col">col(zero origin)</param>
    public PasteOutputFormatBitOnOffTextError(int row, int col) : base(row, col)
    {
      // The message text is fixed and carries no cell values; the zero-based position is kept by
      // the base class.
      MessageText = Resources.PasteOutputFormatBitOnOffTextErrorMessage;
    }
  }
}
