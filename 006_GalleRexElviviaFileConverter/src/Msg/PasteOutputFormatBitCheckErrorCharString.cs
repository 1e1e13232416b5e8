using GalleRex.Elvivia.FileConverter.Properties;

namespace GalleRex.Elvivia.FileConverter.Msg
{
  /// <summary>
  /// PasteOutputFormatBitCheckErrorCharString
  /// </summary>
  public class PasteOutputFormatBitCheckErrorCharString : PasteError
  {
    /// <summary>
    /// Instances are created by this constructor.
    /// </summary>
    /// <param name="row">row(zero origin)</param>
    /// <param name="col">col(zero origin)</param>
    public PasteOutputFormatBitCheckErrorCharString(int row, int col) : base(row, col)
    {
      // The message is a fixed resource text; the zero-based cell position is stored by
      // PasteError.
      MessageText = Resources.PasteOutputFormatBitCheckErrorCharString;
    }
  }
}
