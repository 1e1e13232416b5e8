namespace GalleRex.Elvivia.FileConverter.App
{
  /// <summary>
  /// ConvertFileType
  /// </summary>
  public enum ConvertFileType
  {
    /// <summary>
    /// None
    /// </summary>
    None,

    /// <summary>
    /// UNICODE
    /// </summary>
    UNICODE,

    /// <summary>
    /// CSV
    /// </summary>
    CSV
  }
}
