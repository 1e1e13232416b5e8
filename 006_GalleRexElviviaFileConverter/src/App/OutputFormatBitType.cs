namespace GalleRex.Elvivia.FileConverter.App
{
  /// <summary>
  /// OutputFormatBitType
  /// </summary>
  public enum OutputFormatBitType
  {
    /// <summary>
    /// None
    /// </summary>
    None = 0,

    /// <summary>
    /// Default
    /// </summary>
    Default,

    /// <summary>
    /// Specify
    /// </summary>
    Specify
  }
}
