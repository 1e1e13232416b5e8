namespace GalleRex.Elvivia.FileConverter.App
{
  /// <summary>
  /// BinLoggingFileType
  /// </summary>
  public enum BinLoggingFileType
  {
    /// <summary>
    /// None
    /// </summary>
    None,

    /// <summary>
    /// DataLogging
    /// </summary>
    Data,

    /// <summary>
    /// EventLogging
    /// </summary>
    Event
  }

  /// <summary>
  /// BinLoggingFileVersionType
  /// </summary>
  public enum BinLoggingFileVersionType
  {
    /// <summary>
    /// None
    /// </summary>
    None,

    /// <summary>
    /// Version1
    /// </summary>
    Version1,

    /// <summary>
    /// Version2
    /// </summary>
    Version2
  }
}
